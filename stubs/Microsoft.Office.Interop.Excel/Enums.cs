// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): the enums and event delegates the
// add-in names, with Excel's values. Excel is a host program that is not rebuilt.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlSearchDirection { xlNext = 1, xlPrevious = 2 }
    public enum XlSearchOrder { xlByRows = 1, xlByColumns = 2 }
    public enum XlLookAt { xlWhole = 1, xlPart = 2 }
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135, xlCalculationSemiautomatic = 2 }
    public enum XlSummaryRow { xlSummaryAbove = 0, xlSummaryBelow = 1 }
    public enum XlDVType { xlValidateList = 3 }
    public enum XlDVAlertStyle { xlValidAlertStop = 1 }
    public enum XlFormatConditionOperator { xlBetween = 1 }
    public enum XlVAlign { xlVAlignBottom = -4107, xlVAlignCenter = -4108, xlVAlignDistributed = -4117, xlVAlignJustify = -4130, xlVAlignTop = -4160 }

    /// <summary>The values Excel returns through Value2 for error cells (Int32).</summary>
    public enum XlCVError { xlErrDiv0 = -2146826281, xlErrNA = -2146826246, xlErrName = -2146826259, xlErrNull = -2146826288, xlErrNum = -2146826252, xlErrRef = -2146826265, xlErrValue = -2146826273 }

    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
    public delegate void AppEvents_SheetActivateEventHandler(object Sh);

    internal static class XlError
    {
        /// <summary>Excel's COM error for a refused call (0x800A03EC).</summary>
        public static COMException Refused(string message) => new COMException(message, unchecked((int)0x800A03EC));
        /// <summary>DISP_E_BADINDEX, thrown by collections for an unknown index or name.</summary>
        public static COMException BadIndex(object index) => new COMException($"Invalid index '{index}'.", unchecked((int)0x8002000B));
        public static bool IsMissing(object o) => o == null || o is System.Reflection.Missing;
    }
}
