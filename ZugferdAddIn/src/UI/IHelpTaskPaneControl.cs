using System.Runtime.InteropServices;

namespace ZugferdAddIn.UI
{
    /// <summary>
    /// COM default interface of <see cref="HelpTaskPaneControl"/>. Excel only needs an IDispatch
    /// for the task pane content, so the interface has no members.
    /// </summary>
    [ComVisible(true)]
    [Guid("9B0E6A3C-1F4D-4C57-8E2A-5D3B7C61A0F4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHelpTaskPaneControl
    {
    }
}
