using System.Runtime.InteropServices;

namespace ZugferdAddIn
{
    public static class CleanUp
    {
        public static void ReleaseCOMObject(object _comObject)
        {
            if (_comObject == null) { return; }
            try
            {
                if (Marshal.IsComObject(_comObject))
                {
                    Marshal.ReleaseComObject(_comObject);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void SafeExit()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
