/*
 * Releases COM references held by the add-in: one helper drops a single wrapper reference and
 * swallows any error, and the other forces two rounds of garbage collection and finalizers.
 */
using System.Runtime.InteropServices;

namespace ZugferdAddIn
{
    public static class CleanUp
    {
        public static void ReleaseCOMObject(object comObject)
        {
            if (comObject == null) { return; }
            try
            {
                if (Marshal.IsComObject(comObject))
                {
                    // Decrements the runtime-callable wrapper's reference count once. Errors from
                    // an already-detached wrapper are ignored by the empty catch.
                    Marshal.ReleaseComObject(comObject);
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
            // The second round collects objects whose finalizers ran during the first round.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
