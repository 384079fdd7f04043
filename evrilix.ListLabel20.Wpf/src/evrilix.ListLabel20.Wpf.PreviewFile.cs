/*
 * Opens a preview storage file through a native library and exposes conversion, printing and
 * closing on the resulting handle. The native library differs by process bitness, so every call
 * first reads CurrentProcessType and then calls either the ...32 or the ...64 import. The
 * constructor opens the handle and throws if the open fails. ConvertTo and Print pass that handle
 * to the native side. Close releases the handle and zeroes it; Dispose and the finalizer both
 * reach Close through Dispose(bool).
 */
namespace evrilix.ListLabel20.Wpf
{
    using System;
    using System.Runtime.InteropServices;
    using System.IO;

    internal class PreviewFile :
    IDisposable
  {
        /// <summary>
        /// Set after the first Dispose(bool) call so later Dispose or finalizer calls skip Close.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// The handle is already released here, so the finalizer is suppressed to avoid a second
        /// pass.
        /// </summary>
        public void Dispose ()
    {
      Dispose (true);
      GC.SuppressFinalize (this);
    }

        /// <summary>
        /// Releases the native handle when the object is collected without Dispose having been
        /// called.
        /// </summary>
        ~PreviewFile ()
    {
      Dispose (false);
    }

        /// <summary>
        /// The disposing flag is not consulted, because the only resource is the unmanaged handle,
        /// which must be released on both paths.
        /// </summary>
        protected virtual void Dispose (bool disposing)
    {
      if (disposed == false)
      {
        Close ();
        disposed = true;
      }
    }

        /// <summary>
        /// Bitness of the current process; unknown means detection has not run yet.
        /// </summary>
        internal enum ProcessType
    {
      unknown = 0,
      pt32Bit = 1,
      pt64Bit = 2,
    }

    /// <summary>
    /// Native storage handle. Zero means the file is not open or has been closed, and Close relies
    /// on that.
    /// </summary>
    protected internal IntPtr fileHandle = IntPtr.Zero;

    /// <summary>
    /// Cached detection result, shared by all instances.
    /// </summary>
    static ProcessType currentProcessType = ProcessType.unknown;

    /// <summary>
    /// Detects bitness lazily from IntPtr.Size: 4 gives pt32Bit and 8 gives pt64Bit. Any other size
    /// throws PlatformNotSupportedException, and the cache stays unknown.
    /// </summary>
    internal static ProcessType CurrentProcessType
    {
      get
      {
        if (currentProcessType == ProcessType.unknown)
        {
          switch (IntPtr.Size)
          {
            case 4: 
              currentProcessType = ProcessType.pt32Bit;
              break;
            case 8:
              currentProcessType = ProcessType.pt64Bit;
              break;
            default:
              throw new PlatformNotSupportedException ("This platform is not supported by List & Label.");
          }
        }
        return currentProcessType;
      }
    }


    /// <summary>
    /// Blocks construction without a file, so every instance starts with an opened handle.
    /// </summary>
    private PreviewFile() { }

        /// <summary>
        /// Opens the file read-only with a null temp path. A zero handle raises an IOException that
        /// names the file.
        /// </summary>
        public PreviewFile (string filename)
    {
      if (CurrentProcessType == ProcessType.pt32Bit)
      {
        this.fileHandle = NativeMethods.LlStgsysStorageOpen32 (filename, null, true, true);
      }
      else
      {
        this.fileHandle = NativeMethods.LlStgsysStorageOpen64 (filename, null, true, true);
      }
      if (this.fileHandle == IntPtr.Zero)
      {
        throw new IOException (string.Format ("Could not open file {0}", filename));
      }
    }

    


    /// <summary>
    /// Chooses the native format from the target's extension. For example, "out.png" with page 3
    /// gives "PICTURE_PNG;Export.PageIndexRange=3-3". The match is case-sensitive, so ".PNG" falls
    /// to the default case. In that case the bare extension, such as "pdf", is passed unchanged as
    /// the format, with no page range.
    /// </summary>
    public void ConvertTo(string targetName, int page)
    {
      string output = Path.GetExtension(targetName);
      // GetExtension keeps the leading dot, so the dot is stripped here before the switch.
      output = output.TrimStart('.');
      bool needsPage = true;
      switch (output)
      {
        case "emf":
          output = "PICTURE_EMF";
          break;
        case "jpg":
          output = "PICTURE_JPEG";
          break;
        case "png":
          output = "PICTURE_PNG";
          break;
        // Multi-page TIFF holds every page, so no page range is appended.
        case "tif":
          output = "PICTURE_MULTITIFF";
          needsPage = false;
          break;
        default:
          needsPage = false;
          break;
      }

      if (needsPage)
      {
        // The same page fills both ends of the range, so exactly one page is exported.
        output += string.Format(";Export.PageIndexRange={0}-{0}",page);
      }

      if (CurrentProcessType == ProcessType.pt32Bit)
      {
        NativeMethods.LlStgsysConvert32(fileHandle, targetName, output);
      } else 
      {
        NativeMethods.LlStgsysConvert64(fileHandle, targetName, output);
      }
    } 

    /// <summary>
    /// Requests pages from index 1 to int.MaxValue, one copy, with null printer names, no message
    /// and no parent window.
    /// </summary>
    public void Print()
    {
      if (CurrentProcessType == ProcessType.pt32Bit)
      {
        NativeMethods.LlStgsysPrint32(fileHandle, null, null, 1, int.MaxValue, 1, 8, null, IntPtr.Zero);
      } else 
      {
        NativeMethods.LlStgsysPrint64(fileHandle, null, null, 1, int.MaxValue, 1, 8, null, IntPtr.Zero);
      }
    } 
      
     

    /// <summary>
    /// After the first call the handle is zero, so later calls do nothing.
    /// </summary>
    public void Close()
    {
      if (this.fileHandle != IntPtr.Zero)
      {
        if (CurrentProcessType == ProcessType.pt32Bit)
        {
          NativeMethods.LlStgsysStorageClose32(this.fileHandle);
        }
        else
        {
          NativeMethods.LlStgsysStorageClose64(this.fileHandle);
        }
        this.fileHandle = IntPtr.Zero;
      }
    }

      /// <summary>
      /// Each entry point is declared twice under the same export name. The ...32 members bind to
      /// cmls20.dll and the ...64 members to cxls20.dll. ExactSpelling stops the marshaler from
      /// probing other name variants, so string-taking functions name their W exports directly.
      /// </summary>
      static class NativeMethods
      {
        // HSTG LlStgsysStorageOpen (LPCTSTR lpszFilename, LPCTSTR pszTempPath, BOOL bReadOnly, BOOL bOneJobTranslation)
        [DllImport ("cmls20.dll", CharSet = CharSet.Unicode, EntryPoint = "LlStgsysStorageOpenW", ExactSpelling = true)]
        public static extern IntPtr LlStgsysStorageOpen32 (string lpszFilename, string pszTempPath, [MarshalAs (UnmanagedType.Bool)] bool bReadOnly, [MarshalAs (UnmanagedType.Bool)] bool bOneJobTranslation);

        // void LlStgsysStorageClose (HSTG hStg)
        [DllImport ("cmls20.dll", EntryPoint = "LlStgsysStorageClose", ExactSpelling = true)]
        public static extern void LlStgsysStorageClose32 (IntPtr hStg);

        // int LlStgsysConvert (HSTG hStg, LPCTSTR pszDestFilename, LPCTSTR pszFormat)
        [DllImport ("cmls20.dll", CharSet = CharSet.Unicode, EntryPoint = "LlStgsysConvertW", ExactSpelling = true)]
        public static extern int LlStgsysConvert32 (IntPtr hStg, string pszDestFilename, string pszFormat);

        // int LlStgsysPrint (HSTG hStg, LPCTSTR pszPrinterName1, LPCTSTR pszPrinterName2, int nStartPageIndex, int nEndPageIndex, int nCopies, int nFlags, LPCTSTR pszMessage, HWND hWndParent)
        [DllImport ("cmls20.dll", CharSet = CharSet.Unicode, EntryPoint = "LlStgsysPrintW", ExactSpelling = true)]
        public static extern int LlStgsysPrint32 (IntPtr hStg, string pszPrinterName1, string pszPrinterName2, int nStartPageIndex, int nEndPageIndex, int nCopies, int nFlags, string pszMessage, IntPtr hWndParent);

        // int LsSetDebug (int nEnable)
        [DllImport ("cmls20.dll", EntryPoint = "LsSetDebug", ExactSpelling = true, CharSet = CharSet.Unicode)]
        public static extern int LsSetDebug32 (int nEnable);

        /// <summary>
        /// UnmanagedType.Bool marshals each flag as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("cxls20.dll", CharSet = CharSet.Unicode, EntryPoint = "LlStgsysStorageOpenW", ExactSpelling = true)]
        public static extern IntPtr LlStgsysStorageOpen64(string lpszFilename, string pszTempPath, [MarshalAs(UnmanagedType.Bool)] bool bReadOnly, [MarshalAs(UnmanagedType.Bool)]bool bOneJobTranslation);

        // void LlStgsysStorageClose (HSTG hStg)
        [DllImport("cxls20.dll", EntryPoint = "LlStgsysStorageClose", ExactSpelling = true)]
        public static extern void LlStgsysStorageClose64(IntPtr hStg);

        // int LlStgsysConvert (HSTG hStg, LPCTSTR pszDestFilename, LPCTSTR pszFormat)
        [DllImport("cxls20.dll", CharSet = CharSet.Unicode, EntryPoint = "LlStgsysConvertW", ExactSpelling = true)]
        public static extern int LlStgsysConvert64(IntPtr hStg, string pszDestFilename, string pszFormat);

        // int LlStgsysPrint (HSTG hStg, LPCTSTR pszPrinterName1, LPCTSTR pszPrinterName2, int nStartPageIndex, int nEndPageIndex, int nCopies, int nFlags, LPCTSTR pszMessage, HWND hWndParent)
        [DllImport("cxls20.dll", CharSet = CharSet.Unicode, EntryPoint = "LlStgsysPrintW", ExactSpelling = true)]
        public static extern int LlStgsysPrint64(IntPtr hStg, string pszPrinterName1, string pszPrinterName2, int nStartPageIndex, int nEndPageIndex, int nCopies, int nFlags, string pszMessage, IntPtr hWndParent);



        // int LsSetDebug (int nEnable)
        [DllImport("cxls20.dll", EntryPoint = "LsSetDebug", ExactSpelling = true, CharSet = CharSet.Unicode)]
        public static extern int LsSetDebug64(int nEnable);
      }
    }
}
