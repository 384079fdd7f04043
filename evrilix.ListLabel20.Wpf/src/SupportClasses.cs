/*
 * Provides small WPF binding helpers: a display/extension pair, a rule that accepts zoom text only
 * if it ends in "%" and parses to a non-negative number, a converter between a zoom factor and
 * percentage text, and a multi-value converter that asks a ListLabelViewerControl for a page
 * thumbnail. The rule and the factor converter share the same trailing-"%" text format.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;


namespace evrilix.ListLabel20.Wpf
{
	internal class FilterEntry
	{
		private string display;
		private string extention;

		public string Display
		{
			get { return this.display; }
		}

		public string Extention
		{
			get { return this.extention; }
		}

		public FilterEntry(string display, string extension)
		{
			this.display = display;
			this.extention = extension;
		}
	}


	internal class ZoomValidationRule : ValidationRule
	{
		override public ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			string strValue = value.ToString();
			if (strValue.EndsWith("%"))
			{
				// The "%" suffix is required and stripped before parsing, e.g. "150%" becomes
				// "150".
				strValue = strValue.Substring(0, strValue.Length - 1);
			}
			else
			{
				return new ValidationResult(false, "Value is not a valid zoom value!");
			}
			double val = 0.0;
			try
			{
				val = Convert.ToDouble(strValue);
			}
			catch (FormatException)
			{
				return new ValidationResult(false, "Value is not a valid zoom value!");
			}
			// Zero passes; only negative values are rejected.
			if (val < 0.0)
				return new ValidationResult(false, "Value is not a valid zoom value!");
			return new ValidationResult(true, null);
		}
	}

	internal class FactorToPercentageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A factor of 1.2345 becomes 123.45, rounded to 123.4 (banker's rounding by default),
			// giving "123.4%".
			double val = (double)value * 100;
			return String.Format("{0}%", Math.Round(val, 1));
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			string strVal = value.ToString();
			// The last character is dropped without being checked, so "150%" gives "150" and a
			// factor of 1.5.
			strVal = strVal.Substring(0, strVal.Length - 1);
			double retVal = 0.0;
			try
			{
				retVal = System.Convert.ToDouble(strVal);
			}
			catch (FormatException)
			{
				// Text that does not parse falls back to a factor of 1, which is 100%.
				return 1;
			}
			return retVal / 100.0;
		}
	}

	internal class IntToThumbnailConverter : IMultiValueConverter
	{
		public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			ListLabelViewerControl parent = value[0] as ListLabelViewerControl;
			if (parent == null)
				return null;

			// The second bound value is unboxed directly as an int page number.
			int pageNo = (int)value[1];
			return parent.GetThumbnail(pageNo);
		}

		public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
