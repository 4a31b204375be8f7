/*
 * Backs a workflow status panel that reads and drives the invoice wizard state held in the shared
 * InvoiceDataService data. Two stage values are used: InvoiceStage selects the status texts, red
 * highlighting, button label and button action, while CurrentStage selects the picture and header.
 * Stage changes raised by the service are marshalled onto the UI dispatcher and announced as a
 * change of every property; the button handler and the setter do the same after they act. Dispose
 * detaches the service event that the constructor attached.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WorkflowStatusViewModel : ObservableObject, IDisposable
    {
        private readonly InvoiceDataService _invoiceDataService;
        private readonly Dispatcher _uiDispatcher;
        private readonly string _wbID;

        public ICommand NewCommand { get; }
        public ICommand GenerativCommand { get; }

        public WorkflowStatusViewModel(InvoiceDataService invoiceDataService, string wbID)
        {
            // Prefers the application's dispatcher. With no WPF Application, the dispatcher of the
            // constructing thread is used, so the object should be built on the UI thread.
            _uiDispatcher = System.Windows.Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            _wbID = wbID;

            NewCommand = new RelayCommand(ResetWizard);
            GenerativCommand = new RelayCommand(ChooseButtonAction);
            _invoiceDataService = invoiceDataService;
            // A null service throws here. Once attached, the service event holds a reference to
            // this object until Dispose removes the handler.
            _invoiceDataService.StageChanged += OnServiceStageChanged;
        }

        private void OnServiceStageChanged(object? sender, EventArgs e)
        {
            // Invoke is synchronous, so the thread raising StageChanged waits until the UI thread
            // has refreshed. The empty property name makes every binding re-read.
            _uiDispatcher.Invoke(() =>
            {
                OnPropertyChanged(string.Empty);
            });
        }

        public string CurrentStageText
        {
            get {
                // Each read also writes the chosen text into the shared InvoiceStageText; unknown
                // stages fall back to the Stage0 text.
                switch (_invoiceDataService._InvoiceData.InvoiceStage)
                {
                    case CurrentInvoiceStage.Stage0:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage0_Text;
                    case CurrentInvoiceStage.Stage1:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage1_Text;

                    case CurrentInvoiceStage.Stage2:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage2_Text;

                    case CurrentInvoiceStage.Stage3:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage3_Text;

                    case CurrentInvoiceStage.Stage4:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage4_Text;

                    case CurrentInvoiceStage.Stage5:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage5_Text;
                    case CurrentInvoiceStage.Stage6:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage6_Text;
                    case CurrentInvoiceStage.Stage7:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage7_Text;
                    default:
                        return _invoiceDataService._InvoiceData.InvoiceStageText = WorkflowTexts.Stage0_Text;
                }
            }
        }

        public string CurrentStageSubText
        {
            get
            {
                // Only stages 0 to 3 and 6 have a subtext; every other stage stores and returns an
                // empty string.
                switch (_invoiceDataService._InvoiceData.InvoiceStage)
                {
                    case CurrentInvoiceStage.Stage0:
                        return _invoiceDataService._InvoiceData.InvoiceStageSubText = WorkflowTexts.Stage0_SubText;
                    case CurrentInvoiceStage.Stage1:
                        return _invoiceDataService._InvoiceData.InvoiceStageSubText = WorkflowTexts.Stage1_SubText;

                    case CurrentInvoiceStage.Stage2:
                        return _invoiceDataService._InvoiceData.InvoiceStageSubText = WorkflowTexts.Stage2_SubText;

                    case CurrentInvoiceStage.Stage3:
                        return _invoiceDataService._InvoiceData.InvoiceStageSubText = WorkflowTexts.Stage3_SubText;

                    case CurrentInvoiceStage.Stage6:
                        return _invoiceDataService._InvoiceData.InvoiceStageSubText = WorkflowTexts.Stage6_SubText;

                    default: return _invoiceDataService._InvoiceData.InvoiceStageSubText = string.Empty;
                }
            }
        }

        public bool IsRedText{
            get
            {
                // Stages 0 and 6 are shown in red.
                if(_invoiceDataService._InvoiceData.InvoiceStage== CurrentInvoiceStage.Stage0
                    || _invoiceDataService._InvoiceData.InvoiceStage == CurrentInvoiceStage.Stage6)
                {
                    return true;
                }
                return false;
            }
        }

        public WorkflowStage CurrentStage
        {
            get => _invoiceDataService._InvoiceData.CurrentStage;
            set
            {
                // Writes straight into the shared data and refreshes all bindings of this view
                // model.
                _invoiceDataService._InvoiceData.CurrentStage = value;
                OnPropertyChanged(string.Empty);
            }
        }

        public ImageSource StageImage
        {
            get
            {
                // Only four workflow stages have their own picture; None and any other value show
                // the stage 1 picture. A new BitmapImage is created on every read.
                string imageUri = CurrentStage switch
                {
                    WorkflowStage.Stage1_ProfileSelection => "/ZugferdAddIn;component/Resources/Workflow/wagon_stage1.png",
                    WorkflowStage.Stage2_LVImported => "/ZugferdAddIn;component/Resources/Workflow/wagon_stage2.png",
                    WorkflowStage.Stage3_CompanyDataEntered => "/ZugferdAddIn;component/Resources/Workflow/wagon_stage3.png",
                    WorkflowStage.Stage4_InvoiceDataEntered => "/ZugferdAddIn;component/Resources/Workflow/wagon_stage4.png",
                    _ => "/ZugferdAddIn;component/Resources/Workflow/wagon_stage1.png"
                };

                return new BitmapImage(new Uri(imageUri, UriKind.RelativeOrAbsolute));
            }
        }

        public string StageText
        {
            get
            {
                // Any stage outside the four listed, including None, gets the stage 0 header.
                return CurrentStage switch
                {
                    WorkflowStage.Stage1_ProfileSelection => WorkflowTexts.WorkflowStage1_Header,
                    WorkflowStage.Stage2_LVImported => WorkflowTexts.WorkflowStage2_Header,
                    WorkflowStage.Stage3_CompanyDataEntered => WorkflowTexts.WorkflowStage3_Header,
                    WorkflowStage.Stage4_InvoiceDataEntered => WorkflowTexts.WorkflowStage4_Header,
                    _ => WorkflowTexts.WorkflowStage0_Header,
                };
            }
        }

        private void ResetWizard(object? parameter)
        {
            // Resets both stage values to their starting point, which turns the button label back
            // into Start.
            _invoiceDataService.UpdateStage(WorkflowStage.None,CurrentInvoiceStage.Stage0);
        }

        public string ButtonLabel
        {
            get 
            {
                // Stage 0 uses the literal "Start" rather than a resource text. Stages 2 and 4
                // append the open tag to the label of the settings dialog the button opens.
                switch(_invoiceDataService._InvoiceData.InvoiceStage)
                {
                    case CurrentInvoiceStage.Stage0: return "Start" ;
                    case CurrentInvoiceStage.Stage1: return RibbonTexts.BtnNew_Label;
                    case CurrentInvoiceStage.Stage2: return RibbonTexts.BtnCompanySettings_Label + WorkflowTexts.Btn_OpenTag;
                    case CurrentInvoiceStage.Stage3: return WorkflowTexts.Btn_Continue_Label;
                    case CurrentInvoiceStage.Stage4: return RibbonTexts.BtnInvoiceSettings_Label + WorkflowTexts.Btn_OpenTag;
                    case CurrentInvoiceStage.Stage5: return RibbonTexts.BtnCreateInvoice_Label;
                    case CurrentInvoiceStage.Stage6: return RibbonTexts.BtnCheck_Label;
                    case CurrentInvoiceStage.Stage7: return RibbonTexts.BtnExport_Label;
                    default: return "Start";
                }
            }
        }

        private void ChooseButtonAction(object? parameter)
        {
            // The Excel main window handle is passed to the dialogs opened below.
            var windowHandle = ExcelDna.Integration.ExcelDnaUtil.WindowHandle;

            switch (_invoiceDataService._InvoiceData.InvoiceStage)
            {
                case CurrentInvoiceStage.Stage0:
                    // Stage 0 first moves to profile selection and invoice stage 1 and then starts
                    // the new invoice, so a Start click ends in the same call as a stage 1 click.
                    _invoiceDataService.UpdateStage(WorkflowStage.Stage1_ProfileSelection, CurrentInvoiceStage.Stage1);
                    ZUGFerdUI.Instance?.CreateNewInvoice(_wbID, windowHandle);
                      
                    break;
               
                case CurrentInvoiceStage.Stage1:
                    ZUGFerdUI.Instance?.CreateNewInvoice(_wbID, windowHandle);
                    break;

                case CurrentInvoiceStage.Stage2:
                    // Stages 2, 4, 5 and 6 dereference ZUGFerdUI.Instance directly and throw if it
                    // is null, while stages 0, 1 and 7 skip the call in that case.
                    ZUGFerdUI.Instance!.OpenCompanySettings(_wbID, windowHandle);
                    break;

                case CurrentInvoiceStage.Stage3:
                    NextStep();                   
                    break;
             
                case CurrentInvoiceStage.Stage4:
                    ZUGFerdUI.Instance!.OpenInvoiceSettings(this._wbID, windowHandle);
                    break;

                case CurrentInvoiceStage.Stage5:
                    ZUGFerdUI.Instance!.OnCreateInvoice(this._wbID);
                    
                    break;
                case CurrentInvoiceStage.Stage6:
                    ZUGFerdUI.Instance!.DoToggleClick(this._wbID,windowHandle, false);
                    break;

                case CurrentInvoiceStage.Stage7:
                    ZUGFerdUI.Instance?.OnExport(this._wbID);
                    break;
            }
            // Refreshes every binding after the action, so the label and texts match any stage the
            // action set.
            OnPropertyChanged(string.Empty);
        }

        private void NextStep()
        {
            // Invoice stage 3 jumps directly to stage 4, while the workflow stage is set to
            // Stage2_LVImported.
            _invoiceDataService.UpdateStage(WorkflowStage.Stage2_LVImported,CurrentInvoiceStage.Stage4);
            OnPropertyChanged(string.Empty);
        }

        public void Dispose()
        {
            // Removing the handler lets the service drop its reference to this view model.
            if (_invoiceDataService != null)
            {
                _invoiceDataService.StageChanged -= OnServiceStageChanged;
            }
        }
    }
}
