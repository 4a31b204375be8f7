/*
 * Installs this COM message filter on the calling thread through CoRegisterMessageFilter,
 * discarding the previous filter, so that outgoing COM calls rejected by a busy server are
 * retried. Revoke removes it by registering null. Both should run on the thread that makes the COM
 * calls.
 */
using System.Runtime.InteropServices;

public class MessageFilter : IOleMessageFilter
{
    [DllImport("Ole32.dll")]
    private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

    public static void Register()
    {
        MessageFilter newFilter = new MessageFilter();
        CoRegisterMessageFilter(newFilter, out IOleMessageFilter oldFilter);
    }

    public static void Revoke()
    {
        CoRegisterMessageFilter(null, out IOleMessageFilter oldFilter);
    }

    int IOleMessageFilter.HandleInComingCall(int dwCallType, nint hTaskCaller, int dwTickCount, nint lpInterfaceInfo)
    {
        return 0;
    }

    int IOleMessageFilter.RetryRejectedCall(nint hTaskCallee, int dwTickCount, int dwRejectType)
    {
        // Reject type 2 is SERVERCALL_RETRYLATER. Returning 100 asks COM to retry after 100 ms,
        // and -1 cancels the call so that it fails.
        if (dwRejectType == 2)
        {
            return 100;
        }
        return -1;
    }

    int IOleMessageFilter.MessagePending(nint hTaskCallee, int dwTickCount, int dwPendingType)
    {
        // 2 is PENDINGMSG_WAITDEFPROCESS, which lets default message processing continue while a
        // call is outstanding.
        return 2;
    }
}
