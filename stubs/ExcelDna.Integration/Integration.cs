// Stand-in for Excel-DNA (ExcelDna.Integration): the part of the host's add-in API that the add-in calls.
// Excel-DNA and Excel are host programs that are not rebuilt; a host program (or a test) plays Excel-DNA's
// part by setting ExcelDnaUtil.Application and calling the add-in's AutoOpen.
using System;

namespace ExcelDna.Integration
{
    /// <summary>Implemented by the add-in; the host calls AutoOpen after loading and AutoClose before unloading.</summary>
    public interface IExcelAddIn
    {
        void AutoOpen();
        void AutoClose();
    }

    public delegate void ExcelAction();

    public static class ExcelDnaUtil
    {
        /// <summary>The Excel Application object; set by the host part.</summary>
        public static object Application { get; set; }

        /// <summary>Handle of Excel's main window.</summary>
        public static IntPtr WindowHandle { get; set; }

        /// <summary>Full path of the loaded add-in (.xll).</summary>
        public static string XllPath { get; set; } = typeof(ExcelDnaUtil).Assembly.Location;

        /// <summary>Excel's version number, e.g. 16.0.</summary>
        public static double ExcelVersion { get; set; } = 16.0;
    }

    public static class ExcelAsyncUtil
    {
        /// <summary>Excel-DNA runs the action later in a macro context; here it runs at once.</summary>
        public static void QueueAsMacro(ExcelAction action) => action?.Invoke();
    }
}
