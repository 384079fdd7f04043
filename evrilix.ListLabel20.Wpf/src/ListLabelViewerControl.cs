/*
 * A WPF control that holds at most one open preview file. Open closes the previous file first.
 * GetThumbnail has one page converted to a PNG in the temp folder and loads it into a bitmap, and
 * it returns null when no file is open or no image was written.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace evrilix.ListLabel20.Wpf
{
	/// <summary>
	/// Vorschau einer ListLabel-Vorschaudatei; die Seitenbilder holt sie über PreviewFile.ConvertTo
	/// </summary>
	public class ListLabelViewerControl : UserControl
	{
		private PreviewFile previewFile;

		public void Open(string filename)
		{
			Close();
			previewFile = new PreviewFile(filename);
		}

		public void Close()
		{
			if (previewFile != null)
			{
				previewFile.Close();
				previewFile = null;
			}
		}

		public ImageSource GetThumbnail(int pageNo)
		{
			if (previewFile == null)
				return null;
			// The file name depends only on the page number, so page 3 always goes to
			// llpreview_3.png, and each call for that page overwrites it.
			string target = Path.Combine(Path.GetTempPath(), string.Format("llpreview_{0}.png", pageNo));
			previewFile.ConvertTo(target, pageNo);
			if (!File.Exists(target))
				return null;
			BitmapImage image = new BitmapImage();
			image.BeginInit();
			// OnLoad reads the whole image during EndInit, so the temp file is not kept open by
			// the returned bitmap.
			image.CacheOption = BitmapCacheOption.OnLoad;
			image.UriSource = new Uri(target);
			image.EndInit();
			return image;
		}
	}
}
