using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Microsoft.Extensions.DependencyInjection;
using ZugferdAddIn.UI.View;
using ZugferdAddIn.UI.ViewModel;

namespace ZugferdAddIn.UI
{
    /// <summary>
    /// Content of the wizard task pane: hosts the WPF WorkflowStatusControl for one workbook.
    /// Created by Excel-DNA's CustomTaskPaneFactory, then initialised with <see cref="InitializeWpf"/>.
    /// </summary>
    [ComVisible(true)]
    [Guid("C6DBC8D5-EBB4-45CB-861F-8A456C9C584A")]
    [ProgId("ZugferdAddIn.UI.WorkflowTaskPane")]
    public class WorkflowTaskPaneControl : UserControl
    {
        private ElementHost _host;
        private WorkflowStatusViewModel _viewModel;
        private string _wbID;

        /// <summary>
        /// Shows the workflow of workbook <paramref name="wbID"/>. The view model needs the workbook id,
        /// so it is created here and not by the DI container; it holds a reference on the workbook's scope
        /// until the control is disposed.
        /// </summary>
        public void InitializeWpf(string wbID)
        {
            // A second call does nothing, so a second workbook-scope reference is never added for
            // the same control.
            if (_viewModel != null)
            {
                return;
            }

            try
            {
                // The reference is taken first. _wbID is set right after it, so Dispose releases
                // the reference even if building the view model or the host throws.
                IServiceProvider provider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
                _wbID = wbID;
                _viewModel = new WorkflowStatusViewModel(provider.GetRequiredService<InvoiceDataService>(), wbID);
                _host = new ElementHost
                {
                    Dock = DockStyle.Fill,
                    Child = new WorkflowStatusControl { DataContext = _viewModel }
                };
                Controls.Add(_host);
            }
            catch (Exception e)
            {
                // On failure the pane stays empty. The exception is shown to the user and not
                // rethrown to Excel-DNA.
                MessageBox.Show(e.Message, "WPF Error");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view model is disposed first, which unsubscribes it from the service while
                // the workbook scope still exists. The reference is released only after that.
                _viewModel?.Dispose();
                _viewModel = null;

                if (_wbID != null)
                {
                    // This is the counterpart of GetProviderAndAddReference in InitializeWpf. It
                    // runs at most once per control, because _wbID is cleared right after.
                    WorkbookScopeManager.ReleaseReference(_wbID);
                    _wbID = null;
                }

                _host?.Dispose();
                _host = null;
            }

            base.Dispose(disposing);
        }
    }
}
