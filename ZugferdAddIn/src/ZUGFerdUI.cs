/*
 * Excel-DNA ribbon for an invoice add-in. GetCustomUI serves the ribbon XML, Office calls the
 * get…/On… callbacks, and the handlers open WPF windows whose services come from a scoped provider
 * picked by a per-workbook ID from WorkbookScopeManager. Modal dialogs take a scope reference with
 * GetProviderAndAddReference and release it in finally. The modeless side and check windows keep
 * their reference until they really close. The Closing handlers only hide these windows unless
 * their Tag is "ClosingByExcel", which the workbook-close handler and CreateNewInvoice set before
 * calling Close. Ribbon state (enabled, pressed, dropdown index, labels) is re-queried after
 * RefreshRibbon or Invalidate, and export and the check window first require valid position
 * numbers on the invoice sheet.
 */
using ExcelDna.Integration;
using ExcelDna.Integration.CustomUI;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using ZugferdAddIn.UI;
using ZugferdAddIn.UI.View;
using ZugferdAddIn.UI.ViewModel;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.Properties;
using System.Runtime.InteropServices;
using Window = System.Windows.Window;
using Application = Microsoft.Office.Interop.Excel.Application;
using Range = Microsoft.Office.Interop.Excel.Range;


namespace ZugferdAddIn;

/// <summary>
/// Exposed to COM under a fixed GUID as the Excel-DNA ribbon. The constructor stores the instance
/// in the static Instance property, so code outside the ribbon can reach these handlers.
/// </summary>
[ComVisible(true)]
[Guid("26446BF9-BF27-422D-8F73-19B99DF938DE")]
public class ZUGFerdUI : ExcelRibbon
{
    #region --- Private Fields ---
    /// <summary>
    /// Privates Feld: eine Liste welche die verschiedenen Exportformate enthält: XRechnung und Rechnung
    /// </summary>
    private List<string> _exportList;

    /// <summary>
    /// Privates Feld: der ausgewählte Export-Index
    /// </summary>
    private int _selectedExportIndex = 1;

    /// <summary>
    /// Öffentliches Feld: das _app ist die aktuelle Excel-Instanz
    /// </summary>
    public Application _app;

    /// <summary>
    /// Privates Feld: Profilauswahl-Fenster
    /// </summary>
    internal Window _profileSelectionWindow;


    /// <summary>
    /// Privates Feld: Sichtbarkeitsstatus nach der Profilauswahl
    /// </summary>
    private bool _getVisibility = false;

    /// <summary>
    /// Kept between clicks so that OnLicenseButtonClick can tag and really close the previous
    /// window before it builds a new one.
    /// </summary>
    internal Window licenseWindow;
    /// <summary>
    /// Created once and reused, because its Closing handler hides the window instead of closing it.
    /// </summary>
    internal Window _aboutWindow;


    /// <summary>
    /// Created lazily on the first help click without a window argument, so there is only one help
    /// pane rather than one per Excel window.
    /// </summary>
    private CustomTaskPane _helpTaskPane;

    /// <summary>
    /// Pro Workbook ein eigenes SideWindow
    /// </summary>
    private Dictionary<string, Window> _sideWindows = new Dictionary<string, Window>();

    /// <summary>
    /// Privates Feld: Prüfprotokoll-Fenster pro Workbook
    /// </summary>
    private Dictionary<string, Window> _checkWindows = new Dictionary<string, Window>();

    /// <summary>
    /// Privates Feld: Unser eigenes Dictionary, das Fenster-Handle (Hwnd) --> TaskPane
    /// </summary>
    private Dictionary<object, CustomTaskPane> _taskPanes = new Dictionary<object, CustomTaskPane>();
    #endregion

    #region --- Public Properties ---
    /// <summary>
    /// Gets the current RibbonGui, if loaded ...
    /// </summary>
    public static IRibbonUI RibbonGui { get; private set; }

    /// <summary>
    /// Gets whether the Ribbon is currently loaded ...
    /// </summary>
    public static bool IsLoaded => RibbonGui != null;


    /// <summary>
    /// Gets the current instance of the ribbon ...
    /// </summary>
    public static ZUGFerdUI Instance { get; private set; }

    /// <summary>
    /// Sichtbarkeitsstatus nach der Profilauswahl
    /// </summary>
    public bool GetVisibility
    {
        get { return _getVisibility; }
        set { _getVisibility = value; }
    }
    #endregion

    #region --- Konstruktor ---
    /// <summary>
    /// Runs when Excel-DNA creates the ribbon. The dropdown callbacks and the export handlers index
    /// into _exportList, so its order defines what each dropdown index means.
    /// </summary>
    public ZUGFerdUI()
    {
        Instance = this;
        _exportList = GeneralData.ExportOptions;
    }
    #endregion

    #region --- Excel-Ereignisse ---
    /// <summary>
    /// onLoad-Callback des Ribbons: merkt sich Ribbon und Excel-Instanz und abonniert die Excel-Ereignisse.
    /// </summary>
    public void OnRibbonLoad(IRibbonUI ribbon)
    {
        // Once this is set, IsLoaded is true and RefreshRibbon reaches Office. Before onLoad every
        // RibbonGui?. call does nothing.
        RibbonGui = ribbon;
        // _app is assigned only here. Most handlers below dereference it, and the three events
        // subscribed next keep ribbon state in step with the active workbook.
        _app = (Application)ExcelDnaUtil.Application;
        _app.WorkbookActivate += Workbook_WorkbookActivate;
        _app.SheetActivate += Sheet_SheetActivate;
        _app.WorkbookBeforeClose += Workbook_WorkbookBeforeClose;
    }

    /// <summary>
    /// Schließt Seiten- und Prüffenster der Arbeitsmappe, die geschlossen wird.
    /// </summary>
    public void Workbook_WorkbookBeforeClose(Workbook wb, ref bool cancel)
    {
        // If an earlier handler has already cancelled the close, the workbook stays open and its
        // windows are left alone.
        if (cancel)
            return;

        // The same ID that was used as the dictionary key when the side and check windows were
        // stored. Both dictionaries are searched with it.
        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(wb);
        foreach (Dictionary<string, Window> windows in new[] { _sideWindows, _checkWindows })
        {
            // Remove with out returns the window and drops its entry in one step. The window's own
            // Closing handler then finds no entry left to remove, but it still releases the scope
            // reference.
            if (windows.Remove(wbID, out Window window))
            {
                // The tag tells the Closing handlers from ShowSideWindow and DoToggleClick to let
                // the close go through. Without it, Close would be cancelled and the window only
                // hidden.
                window.Tag = "ClosingByExcel";
                window.Close();
            }
        }
    }

    /// <summary>
    /// A different active workbook changes the scoped data that the enabled and pressed callbacks
    /// read, so every control is re-queried.
    /// </summary>
    public void Workbook_WorkbookActivate(object wb)
    {
        RefreshRibbon();
    }

    /// <summary>
    /// Switching sheets can add or remove the invoice data sheet from view, which GetUIEnabled
    /// depends on.
    /// </summary>
    public void Sheet_SheetActivate(object sheet)
    {
        RefreshRibbon();
    }
    #endregion

    #region --- Ribbon Hilfsfunktionen ---
    /// <summary>
    /// Liefert den IServiceProvider der Arbeitsmappe, aus der das Ribbon-Control aufgerufen wurde.
    /// </summary>
    private IServiceProvider GetScopedProvider(IRibbonControl control)
    {
        // Ribbon callbacks carry the Excel window they were invoked from. With no workbook open
        // there is no such window, and null makes the callers disable their control.
        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return null;

        if (context.Parent is not Workbook workbook)
            return null;

        // The window's Parent is its workbook. Its ID selects the scope without adding a
        // reference, because callers use it only for short reads.
        return WorkbookScopeManager.GetProvider(WorkbookScopeManager.GetOrSetWorkbookId(workbook));
    }

    private void RefreshRibbon()
    {
        // Invalidate makes Office call every get-callback again. The null-conditional keeps this
        // harmless before onLoad.
        RibbonGui?.Invalidate();
    }

    /// <summary>
    /// Enabled only when an active workbook contains the invoice data sheet and a license exists.
    /// Looking up a missing sheet name in Sheets raises a COM error, and the empty catch turns that
    /// into false.
    /// </summary>
    public bool GetUIEnabled(IRibbonControl control)
    {
        try
        {
            Workbook workbook = _app.ActiveWorkbook;
            if (workbook == null)
                return false;

            // Nur aktiv, wenn das Rechnungsdaten-Blatt existiert
            if (workbook.Sheets[InvoiceDataSheet.SheetName] != null)
                return License.IsLicensed;
        }
        catch
        {
        }
        return false;
    }

    public bool GetLicenseEnabled(IRibbonControl control)
    {
        return License.IsLicensed;
    }

    /// <summary>
    /// IsCheckValid is set when DoToggleClick shows the check window, so export stays disabled
    /// until the check window has been opened for this workbook.
    /// </summary>
    public bool GetExportGroupEnabled(IRibbonControl control)
    {
        IServiceProvider scopedProvider = GetScopedProvider(control);
        if (scopedProvider == null)
            return false;

        return scopedProvider.GetRequiredService<InvoiceDataService>()._InvoiceData.IsCheckValid && License.IsLicensed;
    }

    /// <summary>
    /// IsInvoiceCreated is written by OnCreateInvoice. It is false when the user declined to create
    /// the invoice sheet.
    /// </summary>
    public bool GetInvoiceGroupEnabled(IRibbonControl control)
    {
        IServiceProvider scopedProvider = GetScopedProvider(control);
        if (scopedProvider == null)
            return false;

        return scopedProvider.GetRequiredService<InvoiceDataService>()._InvoiceData.IsInvoiceCreated && License.IsLicensed;
    }

    /// <summary>
    /// The resource name must match the embedded Ribbon.xml path. RibbonID is ignored, so every
    /// ribbon ID gets the same XML. If the resource is missing, loading fails with a localized
    /// message.
    /// </summary>
    public override string GetCustomUI(string RibbonID)
    {
        string resourceName = "ZugferdAddIn.UI.Ribbon.xml";
        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        if (stream == null)
            throw new Exception("Ressource " + resourceName + " " + MessageTexts.UI_OnCreateInvoice_RessourceNotFound);

        using (StreamReader reader = new StreamReader(stream))
        {
            return reader.ReadToEnd();
        }
    }

    /// <summary>
    /// The image key is the Tag attribute of the control in the ribbon XML. A missing key, or a
    /// resource that is not a bitmap, returns null.
    /// </summary>
    public System.Drawing.Bitmap OnLoadImage(IRibbonControl control)
    {
        string imageName = control.Tag;
        return ResourceImages.ResourceManager.GetObject(imageName) as System.Drawing.Bitmap;
    }

    /// <summary>
    /// Count and labels both come from _exportList, so Office's item index maps directly to a list
    /// position.
    /// </summary>
    public int GetItemCount(IRibbonControl control)
    {
        return _exportList.Count;
    }

    /// <summary>
    /// Office passes indexes from 0 up to GetItemCount minus one.
    /// </summary>
    public string GetItemLabel(IRibbonControl control, int index)
    {
        return _exportList[index];
    }

    /// <summary>
    /// The selection follows the workbook's saved export profile: XRechnung maps to the position of
    /// ExportOptions[0], any other profile to ExportOptions[1], and no workbook context gives 0.
    /// Every call also overwrites the shared _selectedExportIndex that the export handlers read.
    /// </summary>
    public int GetSelectedDropdownIndex(IRibbonControl control)
    {
        IServiceProvider scopedProvider = GetScopedProvider(control);
        if (scopedProvider == null)
            return _selectedExportIndex = 0;

        GeneralSettingsService settings = scopedProvider.GetRequiredService<GeneralSettingsService>();
        if (settings._GeneralSettingsData.SelectedExportProfil == ExportProfileType.XRechnung)
            return _selectedExportIndex = _exportList.IndexOf(GeneralData.ExportOptions[0]);

        return _selectedExportIndex = _exportList.IndexOf(GeneralData.ExportOptions[1]);
    }

    /// <summary>
    /// Only the shared index changes; the workbook's settings are not written. After the next
    /// ribbon invalidation, GetSelectedDropdownIndex resets the index from the saved profile.
    /// </summary>
    public void OnDropDownChanged(IRibbonControl control, string selectedId, int selectedIndex)
    {
        _selectedExportIndex = selectedIndex;
    }

    /// <summary>
    /// Holt den Ribbon-Text aus den Ressourcen; fehlt er, wird der Schlüssel in Klammern angezeigt.
    /// </summary>
    private string GetResourceText(string controlId, string suffix)
    {
        // Example: control id "BtnCheck" with suffix "Label" looks up "BtnCheck_Label". If that
        // resource is missing, the ribbon shows "[BtnCheck_Label]".
        string key = controlId + "_" + suffix;
        return RibbonTexts.ResourceManager.GetString(key) ?? "[" + key + "]";
    }

    public string GetLabel(IRibbonControl control)
    {
        return GetResourceText(control.Id, "Label");
    }

    public string GetScreentip(IRibbonControl control)
    {
        return GetResourceText(control.Id, "Screentip");
    }

    public string GetSupertip(IRibbonControl control)
    {
        return GetResourceText(control.Id, "Supertip");
    }
    #endregion

    #region --- Neue Rechnung ---
    /// <summary>
    /// Without a window context no workbook is open, so one is added and its active window becomes
    /// the context. That window's handle later owns the profile dialog.
    /// </summary>
    public void OnNewClick(IRibbonControl control)
    {
        Microsoft.Office.Interop.Excel.Window context = control.Context as Microsoft.Office.Interop.Excel.Window;
        if (context == null)
        {
            // Keine Arbeitsmappe offen --> neue anlegen
            _app.Workbooks.Add(Type.Missing);
            context = _app.ActiveWindow;
            if (context == null)
                return;
        }

        // The ID is created on first use, so a freshly added workbook gets one here.
        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        // Hwnd is an int. It is wrapped so that WindowInteropHelper can set it as the owner of the
        // WPF dialog.
        IntPtr ownerHwnd = new(context.Hwnd);
        CreateNewInvoice(wbID, ownerHwnd);
    }

    /// <summary>
    /// Holds a scope reference while the modal profile dialog is open. Only an accepted dialog
    /// rebuilds the workbook, in this order: close the old side window for good, clear the sheets,
    /// reset all data services, apply default settings, create the invoice data sheet, advance the
    /// stage and save. The finally block refreshes the ribbon and releases a reference whether the
    /// dialog was accepted, cancelled or failed.
    /// </summary>
    public void CreateNewInvoice(string wbID, IntPtr ownerHwnd)
    {
        IServiceProvider scopedProvider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
        try
        {
            // The dialog comes from this workbook's scope, so its view model shares the
            // InvoiceDataService resolved below. Setting the owner keeps the dialog above the
            // Excel window.
            _profileSelectionWindow = scopedProvider.GetRequiredService<WindowProfileSelection>();
            _profileSelectionWindow.ShowInTaskbar = false;
            new WindowInteropHelper(_profileSelectionWindow).Owner = ownerHwnd;
            // Reset to false here and set to true only after a new invoice has been fully set up.
            GetVisibility = false;

            InvoiceDataService invoiceService = scopedProvider.GetRequiredService<InvoiceDataService>();
            // The stage is set to profile selection before the saved data is loaded and before the
            // dialog opens.
            invoiceService.UpdateStage(WorkflowStage.Stage1_ProfileSelection, CurrentInvoiceStage.Stage1);
            invoiceService.LoadInvoiceData();

            _profileSelectionWindow.ShowDialog();

            // DialogResult is a nullable bool. Cancelling or closing the dialog leaves it false or
            // null, and the workbook is left untouched.
            if (_profileSelectionWindow.DialogResult == true)
            {
                // Vorhandenes SideWindow dieser Arbeitsmappe endgültig schließen
                if (_app.ActiveWorkbook != null && _sideWindows.ContainsKey(wbID))
                {
                    // Tagging lets the side window's Closing handler remove it and release its
                    // scope reference, instead of hiding it.
                    _sideWindows[wbID].Tag = "ClosingByExcel";
                    _sideWindows[wbID].Close();
                    _sideWindows.Remove(wbID);
                }

                // DeleteAllSheets works on the active workbook, not on the workbook behind wbID,
                // so that workbook has to be the active one at this point.
                DeleteAllSheets();

                scopedProvider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
                // All services come from the same workbook scope, so the resets below reach the
                // same data objects that the windows of this workbook use.
                AdditionalChargesDataService chargesService = scopedProvider.GetRequiredService<AdditionalChargesDataService>();
                AdvancedPaymentDataService paymentService = scopedProvider.GetRequiredService<AdvancedPaymentDataService>();
                ImportManagerService importService = scopedProvider.GetRequiredService<ImportManagerService>();
                InvoiceDataService newInvoiceService = scopedProvider.GetRequiredService<InvoiceDataService>();

                // Alle Daten zurücksetzen
                newInvoiceService._InvoiceData.ResetInvoiceData();
                chargesService._AdditionalChargesData.ResetAdditionalCharges();
                paymentService._AdvancedPaymentData.ResetAdvancedPaymentData();
                importService._ImportManager.ResetImports();

                // Standardwerte der allgemeinen Einstellungen übernehmen, sofern sie verwendet werden sollen
                GeneralSettings settings = scopedProvider.GetRequiredService<GeneralSettingsService>()._GeneralSettingsData;
                InvoiceData newInvoiceData = newInvoiceService._InvoiceData;
                // Each default is copied only when its Use flag is set. Skonto days and percentage
                // are turned into strings with ToString because the invoice fields are strings.
                if (settings.UseStandardCurrency)
                    newInvoiceData.VATAccountingCurrencyCode = settings.StandardCurrency;
                if (settings.UseStandardCountryCode)
                    newInvoiceData.BuyerCountryCode = settings.StandardCountryCode;
                if (settings.UseStandardPaymentMeansTypeCode)
                    newInvoiceData.PaymentMeansTypeCode = settings.StandardPaymentMeansTypeCode;
                if (settings.UseStandardSkontoDays)
                    newInvoiceData.PaymentTermsDays = settings.StandardSkontoDays.ToString();
                if (settings.UseStandardSkontoPercentage)
                    newInvoiceData.PaymentTermsPercent = settings.StandardSkontoPercentage.ToString();

                // The sheet is created after the reset so it starts from the default values. The
                // stage moves to Stage2 and the data is saved.
                InvoiceDataSheet.CreateInvoiceDataSheet();
                newInvoiceService.UpdateStage(WorkflowStage.Stage1_ProfileSelection, CurrentInvoiceStage.Stage2);
                newInvoiceService.SaveInvoiceData();
                GetVisibility = true;
            }
        }
        finally
        {
            // Runs on every path, including a cancelled dialog, so the ribbon reflects the new
            // GetVisibility and invoice state.
            RefreshRibbon();
            WorkbookScopeManager.ReleaseReference(wbID);
        }
    }

    /// <summary>
    /// Löscht alle Blätter außer dem ersten, leert dieses und benennt es in "Start" um.
    /// </summary>
    private void DeleteAllSheets()
    {
        // Every COM object touched is kept in a local, so the finally block can release each one
        // even after a failure partway through.
        Application app = null;
        Workbooks workbooks = null;
        Workbook workbook = null;
        Sheets sheets = null;
        Worksheet sheetToDelete = null;
        Worksheet firstSheet = null;
        Range cells = null;
        bool displayAlerts = false;

        try
        {
            app = (Application)ExcelDnaUtil.Application;
            if (app == null)
                return;

            // Screen updates are paused during the rebuild. DisplayAlerts is saved and turned off
            // so that Delete does not ask the user to confirm each sheet.
            app.ScreenUpdating = false;
            displayAlerts = app.DisplayAlerts;
            app.DisplayAlerts = false;

            workbooks = app.Workbooks;
            workbook = app.ActiveWorkbook;
            // Falls back to a new workbook when none is active.
            if (workbook == null)
                workbook = workbooks.Add(Type.Missing);

            sheets = workbook.Sheets;
            // The count is read once, before any deletion changes it.
            int sheetCount = sheets.Count;

            // Sheets are 1-based and sheet 1 is kept. It is made visible because Excel requires at
            // least one visible sheet to remain after the others are gone.
            firstSheet = (Worksheet)sheets[1];
            firstSheet.Visible = XlSheetVisibility.xlSheetVisible;

            // Von hinten nach vorne löschen, das erste Blatt bleibt
            for (int index = sheetCount; index > 1; index--)
            {
                // Deleting from the highest index down keeps the lower indexes valid. With 4
                // sheets the loop deletes 4, 3 and 2 and leaves sheet 1.
                sheetToDelete = (Worksheet)sheets[index];
                sheetToDelete.Delete();
                if (sheetToDelete != null)
                    CleanUp.ReleaseCOMObject(sheetToDelete);
                // Cleared after each release so the finally block does not release the same object
                // a second time.
                sheetToDelete = null;
            }

            cells = firstSheet.Cells;
            // Clear removes both contents and formatting from every cell of the kept sheet.
            cells.Clear();

            if (firstSheet.Name != "Start")
                firstSheet.Name = "Start";
        }
        finally
        {
            // Restores the saved alert setting and turns screen updating back on even when a
            // deletion throws.
            if (app != null)
            {
                app.DisplayAlerts = displayAlerts;
                app.ScreenUpdating = true;
            }
            if (cells != null)
                CleanUp.ReleaseCOMObject(cells);
            if (firstSheet != null)
                CleanUp.ReleaseCOMObject(firstSheet);
            if (sheetToDelete != null)
                CleanUp.ReleaseCOMObject(sheetToDelete);
            if (sheets != null)
                CleanUp.ReleaseCOMObject(sheets);
            if (workbooks != null)
                CleanUp.ReleaseCOMObject(workbooks);
        }
    }

    /// <summary>
    /// Closes the active workbook without saving, with alerts off so no save prompt appears, then
    /// adds a new blank workbook. The finally block restores the previous DisplayAlerts value.
    /// </summary>
    private void CloseAndCreateWorkbook()
    {
        bool displayAlerts = _app.DisplayAlerts;
        _app.DisplayAlerts = false;
        try
        {
            Workbook activeWorkbook = _app.ActiveWorkbook;
            if (activeWorkbook != null)
            {
                activeWorkbook.Close(false, Type.Missing, Type.Missing);
                CleanUp.ReleaseCOMObject(activeWorkbook);
            }
            _app.Workbooks.Add(Type.Missing);
        }
        finally
        {
            _app.DisplayAlerts = displayAlerts;
        }
    }
    #endregion

    #region --- SideWindow ---
    /// <summary>
    /// Pressed shows the workbook's side window, creating it if needed. Unpressed only hides it, so
    /// the window and its scope reference stay alive.
    /// </summary>
    public void OnTogglePane(IRibbonControl control, bool pressed)
    {
        if (_app.ActiveWorkbook == null)
            return;

        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        IntPtr ownerHwnd = new(context.Hwnd);

        if (pressed)
        {
            ShowSideWindow(control, wbID, ownerHwnd);
            return;
        }

        if (_sideWindows.TryGetValue(wbID, out var existing) && existing.IsVisible)
            existing.Hide();
    }

    /// <summary>
    /// A scope reference is added only when the window is first created, because that window holds
    /// the reference until it really closes. Later calls just look the provider up.
    /// </summary>
    public void ShowSideWindow(IRibbonControl control, string wbID, IntPtr ownerHwnd)
    {
        // Das Seitenfenster hält eine Referenz auf den Scope der Mappe, bis es endgültig geschlossen wird
        IServiceProvider scopedProvider = _sideWindows.ContainsKey(wbID)
            ? WorkbookScopeManager.GetProvider(wbID)
            : WorkbookScopeManager.GetProviderAndAddReference(wbID);
        // The returned service is discarded; the call only makes sure the service exists in the
        // scope before the side view is resolved.
        scopedProvider.GetRequiredService<ImportManagerService>();

        if (!_sideWindows.ContainsKey(wbID))
        {
            SideView newSideWindow = scopedProvider.GetRequiredService<SideView>();
            newSideWindow.WindowStyle = WindowStyle.ToolWindow;
            newSideWindow.Topmost = false;
            newSideWindow.ShowInTaskbar = false;
            new WindowInteropHelper(newSideWindow).Owner = ownerHwnd;

            // The id is copied into a local so the Closing handler can invalidate this toggle
            // button after the callback's control object is gone.
            string controlId = control.Id;
            // A user close is cancelled and turned into a hide, and focus goes back to Excel. A
            // tagged close removes the entry and releases the scope reference. In both cases the
            // toggle is re-queried through QueueAsMacro, so the ribbon call runs once Excel is
            // ready for it.
            newSideWindow.Closing += (s, e) =>
            {
                // Nur verbergen, außer Excel schließt das Fenster
                if (newSideWindow.Tag?.ToString() != "ClosingByExcel")
                {
                    e.Cancel = true;
                    newSideWindow.Hide();
                    NativeMethods.SetForegroundWindow(ownerHwnd);
                }
                else
                {
                    _sideWindows.Remove(wbID);
                    WorkbookScopeManager.ReleaseReference(wbID);
                }

                ExcelAsyncUtil.QueueAsMacro(() =>
                {
                    RibbonGui?.InvalidateControl(controlId);
                });
            };

            // Stored under the workbook ID, so each workbook has at most one side window.
            _sideWindows[wbID] = newSideWindow;
        }

        Window sideWindow = _sideWindows[wbID];
        // Show is modeless. Invalidating right after lets GetPressed see IsVisible as true.
        sideWindow.Show();
        RibbonGui?.Invalidate();
        sideWindow.Activate();
        sideWindow.Focus();
    }

    /// <summary>
    /// Reads the active workbook rather than the control context. The button shows pressed only
    /// while that workbook's side window exists and is visible.
    /// </summary>
    public bool GetPressed(IRibbonControl control)
    {
        if (_app == null || _app.ActiveWorkbook == null)
            return false;

        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(_app.ActiveWorkbook);
        return _sideWindows.TryGetValue(wbID, out var window) && window.IsVisible;
    }
    #endregion

    #region --- Einstellungen und Dialoge ---
    public void OnInvoiceSettingsClick(IRibbonControl control)
    {
        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        // The workbook behind the clicked window selects which scope the dialog uses.
        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        IntPtr ownerHwnd = new(context.Hwnd);
        OpenInvoiceSettings(wbID, ownerHwnd);
    }

    /// <summary>
    /// The invoice data is loaded before the dialog is resolved, so its view model starts from the
    /// saved values. The scope reference is held only while the modal dialog is open.
    /// </summary>
    public void OpenInvoiceSettings(string wbID, IntPtr ownerHwnd)
    {
        if (_app.ActiveWorkbook == null)
            return;

        IServiceProvider scopedProvider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
        try
        {
            scopedProvider.GetRequiredService<InvoiceDataService>().LoadInvoiceData();
            WindowInvoiceSettings settingsWindow = scopedProvider.GetRequiredService<WindowInvoiceSettings>();
            settingsWindow.ShowInTaskbar = false;
            new WindowInteropHelper(settingsWindow).Owner = ownerHwnd;
            settingsWindow.ShowDialog();
        }
        finally
        {
            WorkbookScopeManager.ReleaseReference(wbID);
        }
    }

    public void OnCompanySettingsClick(IRibbonControl control)
    {
        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        // The workbook behind the clicked window selects which scope the company dialog uses.
        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        IntPtr ownerHwnd = new(context.Hwnd);
        OpenCompanySettings(wbID, ownerHwnd);
    }

    /// <summary>
    /// Same pattern as OpenInvoiceSettings, but with company data. Without an active workbook
    /// nothing opens.
    /// </summary>
    public void OpenCompanySettings(string wbID, IntPtr ownerHwnd)
    {
        if (_app.ActiveWorkbook == null)
            return;

        IServiceProvider scopedProvider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
        try
        {
            scopedProvider.GetRequiredService<CompanyDataService>().LoadCompanyData();
            WindowCompanyData companyWindow = scopedProvider.GetRequiredService<WindowCompanyData>();
            companyWindow.ShowInTaskbar = false;
            new WindowInteropHelper(companyWindow).Owner = ownerHwnd;
            companyWindow.ShowDialog();
        }
        finally
        {
            WorkbookScopeManager.ReleaseReference(wbID);
        }
    }

    public void OnCreateInvoiceClick(IRibbonControl control)
    {
        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        // Creation is tied to the workbook of the clicked window.
        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        OnCreateInvoice(wbID);
    }

    /// <summary>
    /// Asks the user before creating an invoice from an incomplete import. The outcome is recorded
    /// in IsInvoiceCreated, the stage is advanced and the data saved, and the reference is released
    /// after the save.
    /// </summary>
    public void OnCreateInvoice(string wbID)
    {
        IServiceProvider scopedProvider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
        InvoiceDataService invoiceService = scopedProvider.GetRequiredService<InvoiceDataService>();
        ImportManagerService importService = scopedProvider.GetRequiredService<ImportManagerService>();
        importService.LoadImportManagerData();
        ImportManager importManager = importService._ImportManager;

        bool invoiceCreated = false;
        bool askUser = true;
        string message = string.Empty;

        // Je nach importierten Dateien nachfragen, ob trotzdem eine Rechnung erstellt werden soll
        if (!importManager.Is83FileImported && !importManager.Is86FileImported && importManager.Is84FileImported)
            message = MessageTexts.UI_OnCreateInvoice_DA84;
        else if (importManager.Is83FileImported && !importManager.Is84FileImported && !importManager.Is86FileImported)
            message = MessageTexts.UI_OnCreateInvoice_DA83;
        else if (importManager.Is86FileImported || (importManager.Is83FileImported && importManager.Is84FileImported))
            askUser = false;
        else
            message = MessageTexts.UI_OnCreateInvoice_None;

        if (askUser)
        {
            // Answering No leaves invoiceCreated false. The data is still saved with that value,
            // which keeps the invoice group disabled.
            if (MessageBox.Show(message, MessageTexts.UI_OnCreateInvoice_Label,
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                invoiceCreated = true;
                InvoiceSheet.CreateInvoiceSheet();
                InvoiceSheet.FillInvoiceSheet();
            }
        }
        else
        {
            invoiceCreated = true;
            InvoiceSheet.CreateInvoiceSheet();
            InvoiceSheet.FillInvoiceSheet();
        }

        // Written on both answers, so declining clears a previously set flag.
        invoiceService._InvoiceData.IsInvoiceCreated = invoiceCreated;
        invoiceService.UpdateStage(WorkflowStage.Stage3_CompanyDataEntered, CurrentInvoiceStage.Stage6);
        invoiceService.SaveInvoiceData();
        RefreshRibbon();
        WorkbookScopeManager.ReleaseReference(wbID);
    }

    /// <summary>
    /// Opens the additional charges dialog after loading that data from the clicked workbook's
    /// scope. The reference is held while the dialog is modal.
    /// </summary>
    public void OnAdditionalChargeClick(IRibbonControl control)
    {
        if (_app.ActiveWorkbook == null)
            return;

        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        IntPtr ownerHwnd = new(context.Hwnd);
        IServiceProvider scopedProvider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
        try
        {
            scopedProvider.GetRequiredService<AdditionalChargesDataService>().LoadAdditionalChargesData();
            WindowAdditionalCharges chargesWindow = scopedProvider.GetRequiredService<WindowAdditionalCharges>();
            chargesWindow.ShowInTaskbar = false;
            new WindowInteropHelper(chargesWindow).Owner = ownerHwnd;
            chargesWindow.ShowDialog();
        }
        finally
        {
            WorkbookScopeManager.ReleaseReference(wbID);
        }
    }

    /// <summary>
    /// Same pattern for advance payments. Nothing opens without an active workbook or a window
    /// context.
    /// </summary>
    public void OnAbschlagClick(IRibbonControl control)
    {
        if (_app.ActiveWorkbook == null)
            return;

        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        IntPtr ownerHwnd = new(context.Hwnd);
        IServiceProvider scopedProvider = WorkbookScopeManager.GetProviderAndAddReference(wbID);
        try
        {
            scopedProvider.GetRequiredService<AdvancedPaymentDataService>().LoadAdvancedPaymentData();
            WindowAdvancedPayment paymentWindow = scopedProvider.GetRequiredService<WindowAdvancedPayment>();
            paymentWindow.ShowInTaskbar = false;
            new WindowInteropHelper(paymentWindow).Owner = ownerHwnd;
            paymentWindow.ShowDialog();
        }
        finally
        {
            WorkbookScopeManager.ReleaseReference(wbID);
        }
    }
    #endregion

    #region --- Ribbon Fenster/Taskpane Sichtbarkeit ---

    /// <summary>
    /// Handles the Onclick action of the Toggle Popup Button...
    /// </summary>
    /// <param name="control"> the control object calling this callback ...</param>
    /// <param name="pressed"> the toggled state of the toggle button ...</param>
    public void OnTogglePaneCheck(IRibbonControl control, bool pressed)
    {
        // Pressed goes through ShowCheckWindow, which checks the position numbers first. Unpressed
        // only hides the check window, which keeps its scope reference.
        if (_app.ActiveWorkbook == null)
            return;

        // Aktuellen Kontext bestimmen
        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        // Eindeutige ID für die Arbeitsmappe immer holen
        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        IntPtr ownerHwnd = new(context.Hwnd);
        
        if (pressed)
{
        ShowCheckWindow(control, wbID, ownerHwnd);
}
else
{
    // Verstecken!
    if (_checkWindows.TryGetValue(wbID, out var existing) && existing.IsVisible)
    {
        existing.Hide();
    }
}
    }

            /// <summary>
        /// WICHTIG: Der Ribbon-Button fragt nach, ob er GEDRÜCKT ist
        /// </summary>
        public bool GetPressedCheck(IRibbonControl control)
        {
            // Like GetPressed, this uses the active workbook's check window. A window that was
            // never created counts as not pressed.
            if (_app == null || _app.ActiveWorkbook == null)
                return false;

            var workbook = _app.ActiveWorkbook;
            string wbID = WorkbookScopeManager.GetOrSetWorkbookId(workbook);

            if (_checkWindows.TryGetValue(wbID, out var window))
            {
                // Der Button ist gedrückt, wenn das Fenster sichtbar ist
                return window.IsVisible;
            }
            
            return false;
        }


/// <summary>
/// Zeigt das Prüfprotokoll-Fenster (WindowCheck) für die aktuelle Arbeitsmappe an.
/// Wrapper für den Ribbon-Button-Handler.
/// </summary>
/// <param name="control">
/// Der Ribbon-Kontext, über den das Prüfprotokoll-Fenster aufgerufen wurde.
/// Nicht verwendet, aber im Ribbon-Handler-Signatur-Format enthalten.
/// </param>
/// <param name="wbID">ID der aktuellen Arbeitsmappe.</param>
public void ShowCheckWindow(IRibbonControl control, string wbID, IntPtr ownerHwnd)
{
    // The position numbers are validated here, so DoToggleClick is called with fromRibbon set to
    // true and does not repeat the check. On failure only the error message appears, and no window
    // is created.
    if (POSNumbersPresent())
    {
        DoToggleClick(wbID, ownerHwnd, true);
    } else {
        MessageBox.Show(MessageTexts.UI_MissingPOS_Text,
                    MessageTexts.UI_MissingPOS_Title, MessageBoxButton.OK, MessageBoxImage.Error);
        return;
    }
}

    /// <summary>
    /// WindowCheck sichtbar machen und entsprechende Daten laden.
    /// Die Buttons bleiben wie gehabt, die Logik liegt im ViewModel.
    /// </summary>
    public void DoToggleClick(string wbID, IntPtr ownerHwnd, bool fromRibbon)
    {
        // Works as a toggle: a visible check window is hidden, otherwise it is shown. It is
        // created on first use with the same hide-or-close handling as the side window, but it
        // stays topmost.
        if (_app.ActiveWorkbook == null)
            return;

        // Aktivierung des Prüfprotokoll-Fensters nur mit POS möglich
        if (!fromRibbon)    // Nicht aus Ribbon aufgerufen --> (kommt aus Wizard)!
        {
            if (!POSNumbersPresent())    // Abbruch, da keine POS vorhanden
            {
                MessageBox.Show(MessageTexts.UI_MissingPOS_Text,
                    MessageTexts.UI_MissingPOS_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            }

        // Must match the id of the check toggle in the ribbon XML, because only that control is
        // invalidated when the window closes.
        string checkToggleButtonId = "BtnCheck";

        // IServiceProvider holen, passend zu dieser Workbook-Instanz; das Fenster hält eine Referenz, bis es endgültig geschlossen wird
        IServiceProvider scopedProvider = _checkWindows.ContainsKey(wbID)
            ? WorkbookScopeManager.GetProvider(wbID)
            : WorkbookScopeManager.GetProviderAndAddReference(wbID);
        // Resolved before the window exists, so IsCheckValid can be set in the show branch below.
        InvoiceDataService invoiceService = scopedProvider.GetRequiredService<InvoiceDataService>();

        // Prüfen ob das Fenster existiert oder noch geöffnet werden muss
        if (!_checkWindows.ContainsKey(wbID))
        {
            // Resolved from the workbook's scope, so the window's view model works on this
            // workbook's data.
            WindowCheck newCheckWindow = scopedProvider.GetRequiredService<WindowCheck>();  // Injektion

            // Werkzeugfenster, nicht in der Taskleiste
            newCheckWindow.WindowStyle = WindowStyle.ToolWindow;

            // Steuerung vom Fenster als Child im Excel-Fenster
            newCheckWindow.Topmost = true;
            // Unlike the side window, this one stays on top of other windows while it is shown.
            newCheckWindow.ShowInTaskbar = false;
            new WindowInteropHelper(newCheckWindow).Owner = ownerHwnd;

            // Definition, was beim Schließen geschehen soll
            newCheckWindow.Closing += (s, e) =>
            {
                // Nur das Fenster verbergen, da später sichtbar werden soll!
                if (newCheckWindow.Tag?.ToString() != "ClosingByExcel")
                {
                    // Cancelling keeps the window object and its view model for the next toggle.
                    e.Cancel = true;
                    newCheckWindow.Hide();

                    // Fokus zurück auf Excel
                    NativeMethods.SetForegroundWindow(ownerHwnd);
                }

                // Prüfprotokoll-Fenster aus Dictionary entfernen, da nun geschlossen
                else
                {
                    // Reached only for tagged closes. Both the dictionary entry and the scope
                    // reference taken at creation go away.
                    _checkWindows.Remove(wbID);
                    WorkbookScopeManager.ReleaseReference(wbID);
                }

                // Ribbon-Button aktualisieren
                ExcelAsyncUtil.QueueAsMacro(() =>
                {
                    // Deferred through QueueAsMacro, so the button's pressed state is re-queried
                    // once Excel can take the call.
                    RibbonGui?.InvalidateControl(checkToggleButtonId);
                });
            };

            // Fenster merken
            _checkWindows[wbID] = newCheckWindow;
        }

        // After the block above an entry for wbID always exists.
        Window checkWindow = _checkWindows[wbID];

        // Prüfen ob das Fenster sichtbar ist
        if (checkWindow != null && checkWindow.IsVisible)
        {
            // Hiding does not reset IsCheckValid, so export stays enabled once the window has been
            // shown.
            checkWindow?.Hide();
        }
        else
        {
            // Werte setzen und Buttons ändern
            invoiceService._InvoiceData.IsCheckValid = true;
            // Showing the window is what enables the export group through GetExportGroupEnabled.
            // Invalidating makes Office re-query that state.
            RibbonGui?.Invalidate(); // GetVisibleAction invalidieren

            // Fenster anzeigen lassen
            checkWindow.Show();
            // Activate and Focus bring the shown window to the front, ahead of the Excel window.
            checkWindow.Activate();
            checkWindow.Focus();
        }

        // Dropdown-Menü ActionPopup aktualisieren
        if (RibbonGui is not null)
        {
            // A second full invalidation after the show or hide, so the pressed state and the
            // export group reflect the final visibility.
            RefreshRibbon();
        }

        // Daten im Fenster (VM) laden
        if (checkWindow.DataContext is WindowCheckViewModel vm)
        {
            // The view model's ShowCommand is queued to run after this callback returns, on both
            // the show and the hide branch, whenever the DataContext is a WindowCheckViewModel.
            ExcelAsyncUtil.QueueAsMacro(() =>
            {
                vm.ShowCommand.Execute(null);   // siehe WindowCheckViewModel.cs
            });
        }
    }

    #endregion

    #region --- Export ---
    /// <summary>
    /// Looks the scope up without adding a reference. The format comes from the shared dropdown
    /// index, the user picks a file, and ExportInvoice is called with false as its third argument.
    /// Cancelling the dialog gives null, and nothing is exported.
    /// </summary>
    public void OnExport(string wbID)
    {
        if (POSNumbersPresent())
        {
            IServiceProvider scopedProvider = WorkbookScopeManager.GetProvider(wbID);
            InvoiceDataService invoiceService = scopedProvider.GetRequiredService<InvoiceDataService>();
            CompanyDataService companyService = scopedProvider.GetRequiredService<CompanyDataService>();
            AdditionalChargesDataService chargesService = scopedProvider.GetRequiredService<AdditionalChargesDataService>();
            AdvancedPaymentDataService paymentService = scopedProvider.GetRequiredService<AdvancedPaymentDataService>();
            GeneralSettingsService settingsService = scopedProvider.GetRequiredService<GeneralSettingsService>();

            // Example: index 0 selects ExportOptions[0], which ShowSaveDialog pairs with the .xml
            // filter. Any other option gets .pdf.
            string exportOption = _exportList[_selectedExportIndex];
            ExportData exportData = new ExportData(companyService._CompanyData, invoiceService._InvoiceData,
                settingsService._GeneralSettingsData, chargesService._AdditionalChargesData, paymentService._AdvancedPaymentData);

            string filePath = ShowSaveDialog(exportOption, settingsService._GeneralSettingsData.StandardSavePath);
            if (!string.IsNullOrWhiteSpace(filePath))
                exportData.ExportInvoice(exportOption, filePath, false, _app, wbID);
        }
        else
        {
            MessageBox.Show(MessageTexts.UI_MissingPOS_Text,
                MessageTexts.UI_MissingPOS_Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    /// <summary>
    /// Export is tied to the workbook of the clicked window. The _app and ActiveWorkbook checks
    /// return early when Excel has no workbook.
    /// </summary>
    public void OnExportClick(IRibbonControl control)
    {
        if (_app == null)
            return;

        if (_app.ActiveWorkbook == null)
            return;

        if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
            return;

        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        OnExport(wbID);
    }

    /// <summary>
    /// Same flow as OnExport, but the scope comes from GetScopedProvider and ExportInvoice receives
    /// true as its third argument.
    /// </summary>
    public void OnExportAndOpen(IRibbonControl control)
    {
        if (_app == null)
            return;

        if (_app.ActiveWorkbook == null)
            return;

        if (POSNumbersPresent())
        {
            if (_app.ActiveWorkbook == null)
                return;

            if (control.Context is not Microsoft.Office.Interop.Excel.Window context)
                return;

            string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
            IServiceProvider scopedProvider = GetScopedProvider(control);
            InvoiceDataService invoiceService = scopedProvider.GetRequiredService<InvoiceDataService>();
            CompanyDataService companyService = scopedProvider.GetRequiredService<CompanyDataService>();
            AdditionalChargesDataService chargesService = scopedProvider.GetRequiredService<AdditionalChargesDataService>();
            AdvancedPaymentDataService paymentService = scopedProvider.GetRequiredService<AdvancedPaymentDataService>();
            GeneralSettingsService settingsService = scopedProvider.GetRequiredService<GeneralSettingsService>();

            string exportOption = _exportList[_selectedExportIndex];
            ExportData exportData = new ExportData(companyService._CompanyData, invoiceService._InvoiceData,
                settingsService._GeneralSettingsData, chargesService._AdditionalChargesData, paymentService._AdvancedPaymentData);

            string filePath = ShowSaveDialog(exportOption, settingsService._GeneralSettingsData.StandardSavePath);
            if (!string.IsNullOrWhiteSpace(filePath))
                exportData.ExportInvoice(exportOption, filePath, true, _app, wbID);
        }
        else
        {
            MessageBox.Show(MessageTexts.UI_MissingPOS_Text,
                MessageTexts.UI_MissingPOS_Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    /// <summary>
    /// Zeigt den Speichern-Dialog passend zum Exportformat (XML oder PDF).
    /// </summary>
    public static string ShowSaveDialog(string exportOption, string initialPath)
    {
        // An empty or blank standard save path falls back to the user's desktop folder.
        if (string.IsNullOrWhiteSpace(initialPath))
            initialPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        string filter;
        string defaultExt;
        // Only an exact match with ExportOptions[0] gives XML. Every other option string gets the
        // PDF filter and extension.
        if (exportOption == GeneralData.ExportOptions[0])
        {
            defaultExt = ".xml";
            filter = "X-Rechnung (.xml)|*.xml";
        }
        else
        {
            defaultExt = ".pdf";
            filter = "PDF-Dateien (.pdf)|*.pdf";
        }

        // An empty FileName makes the user type a name. DefaultExt is appended when the typed name
        // has no extension.
        SaveFileDialog dialog = new SaveFileDialog
        {
            FileName = string.Empty,
            DefaultExt = defaultExt,
            Filter = filter,
            InitialDirectory = initialPath
        };

        // ShowDialog returns a nullable bool. Only an OK click gives true, and cancelling returns
        // null to the caller.
        if (dialog.ShowDialog() == true)
            return dialog.FileName;

        return null;
    }
    #endregion

    #region --- Allgemeine Einstellungen, Lizenz, Info, Hilfe, Assistent ---
    /// <summary>
    /// Like OnNewClick, it adds a workbook when none is open, so the general settings always have a
    /// workbook scope to live in.
    /// </summary>
    public void OnSettingsClick(IRibbonControl control)
    {
        if (_app == null)
            return;

        Microsoft.Office.Interop.Excel.Window context = control.Context as Microsoft.Office.Interop.Excel.Window;
        if (context == null)
        {
            _app.Workbooks.Add(Type.Missing);
            context = _app.ActiveWindow;
            if (context == null)
                return;
        }

        string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
        IntPtr ownerHwnd = new(context.Hwnd);
        OpenSettingsWindow(wbID, ownerHwnd);
    }

    /// <summary>
    /// The general settings window is resolved from the workbook scope and shown modally, owned by
    /// the Excel window. The reference is released in finally after the dialog closes.
    /// </summary>
    public void OpenSettingsWindow(string wbID, IntPtr ownerHwnd)
    {
        try
        {
            WindowGeneralSettings settingsWindow = WorkbookScopeManager.GetProviderAndAddReference(wbID)
                .GetRequiredService<WindowGeneralSettings>();
            settingsWindow.ShowInTaskbar = false;
            new WindowInteropHelper(settingsWindow).Owner = ownerHwnd;
            settingsWindow.ShowDialog();
        }
        finally
        {
            WorkbookScopeManager.ReleaseReference(wbID);
        }
    }

    /// <summary>
    /// The license button is shown only while no license is active.
    /// </summary>
    public bool GetLicenseVisible(IRibbonControl control)
    {
        return !License.IsLicensed;
    }

    /// <summary>
    /// Returns true when a license is active.
    /// </summary>
    public bool HideRibbonGroups(IRibbonControl control)
    {
        return License.IsLicensed;
    }

    /// <summary>
    /// Every click builds a fresh view model and window. The previous window is tagged so its
    /// Closing handler lets it really close instead of hiding it.
    /// </summary>
    public void OnLicenseButtonClick(IRibbonControl control)
    {
        // Das zuvor nur verborgene Fenster endgültig schließen, bevor ein neues entsteht
        if (licenseWindow != null)
        {
            licenseWindow.Tag = "ClosingByExcel";
            licenseWindow.Close();
        }

        WindowLicenseViewModel viewModel = new WindowLicenseViewModel();
        licenseWindow = new WindowLicense(viewModel);
        // Owned by Excel's main window instead of a workbook window, because the license applies
        // to the add-in as a whole.
        new WindowInteropHelper(licenseWindow).Owner = ExcelDnaUtil.WindowHandle;
        // The ribbon is refreshed on every close attempt, because license-dependent callbacks may
        // now return different values. Untagged closes are turned into hides.
        licenseWindow.Closing += (s, e) =>
        {
            RefreshRibbon();
            if (licenseWindow.Tag?.ToString() != "ClosingByExcel")
            {
                e.Cancel = true;
                licenseWindow.Hide();
            }
        };
        licenseWindow.ShowDialog();
    }

    public void OnAboutClick(IRibbonControl control)
    {
        // The window is built only on the first click. Its Closing handler turns closes into
        // hides, so the same window can be shown modally again later.
        if (_aboutWindow == null)
        {
            WindowAboutViewModel viewModel = new WindowAboutViewModel();
            _aboutWindow = new WindowAbout(viewModel);
            _aboutWindow.Closing += (s, e) =>
            {
                if (_aboutWindow.Tag?.ToString() != "ClosingByExcel")
                {
                    e.Cancel = true;
                    _aboutWindow.Hide();
                }
            };
        }

        // The owner is set again before each modal show, always to Excel's main window.
        new WindowInteropHelper(_aboutWindow).Owner = ExcelDnaUtil.WindowHandle;
        _aboutWindow.ShowDialog();
    }

    public void OnHelpButtonClicked(IRibbonControl control)
    {
        // Width and docking are set only when the pane is created. Later clicks just flip its
        // visibility.
        if (_helpTaskPane == null)
        {
            _helpTaskPane = CustomTaskPaneFactory.CreateCustomTaskPane(typeof(HelpTaskPaneControl), "So helfet mir!");
            _helpTaskPane.Width = 500;
            _helpTaskPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
        }

        // Each click toggles the visibility of the shared pane.
        _helpTaskPane.Visible = !_helpTaskPane.Visible;
    }

    /// <summary>
    /// One wizard pane per Excel window, keyed by window handle, because a pane created with a
    /// window argument belongs to that window. Each pane is given its workbook ID once, at
    /// creation, and later clicks toggle its visibility.
    /// </summary>
    public void OnWizardButtonClick(IRibbonControl control)
    {
        if (_app == null)
            return;

        Microsoft.Office.Interop.Excel.Window context = control.Context as Microsoft.Office.Interop.Excel.Window;
        if (context == null)
        {
            _app.Workbooks.Add(Type.Missing);
            context = _app.ActiveWindow;
        }

        // The int handle is boxed into the object key of _taskPanes, so lookups compare handle
        // values.
        int hwnd = context.Hwnd;
        if (!_taskPanes.ContainsKey(hwnd))
        {
            CustomTaskPane newPane = CustomTaskPaneFactory.CreateCustomTaskPane(typeof(WorkflowTaskPaneControl),
                WorkflowTexts.Window_Title, context);
            newPane.Width = 500;
            newPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;

            string wbID = WorkbookScopeManager.GetOrSetWorkbookId(context.Parent as Workbook);
            ((WorkflowTaskPaneControl)newPane.ContentControl).InitializeWpf(wbID);
            _taskPanes.Add(hwnd, newPane);
        }

        CustomTaskPane taskPane = _taskPanes[hwnd];
        taskPane.Visible = !taskPane.Visible;
    }
    #endregion

    #region --- POS-Prüfung ---
    /// <summary>
    /// Prüft, ob auf dem Rechnungsblatt alle Positionsnummern ab der Startzeile vorhanden und eindeutig sind.
    /// </summary>
    private bool POSNumbersPresent()
    {
        // Turns a cell value into trimmed text; null, or a value whose ToString gives null,
        // becomes an empty string.
        static string GetStr(object val) => val?.ToString()?.Trim() ?? string.Empty;

        bool allPresent = true;

        if (_app == null)
            return false;

        Workbook workbook = _app.ActiveWorkbook;
        if (workbook == null)
            return false;

        Worksheet posSheet = null;
        // Sheet names are compared case-insensitively. If no sheet matches, the check fails right
        // away.
        foreach (Worksheet sheet in workbook.Worksheets)
        {
            if (sheet.Name.Equals(FillExportInvoiceData.SheetName, StringComparison.OrdinalIgnoreCase))
            {
                posSheet = sheet;
                break;
            }
        }

        if (posSheet == null)
            return false;

        int startRow = InvoiceSheet.StartPOSRow;
        Range cells = null;
        Range lastCell = null;
        Range posRange = null;

        // Registered before the COM calls and revoked in finally, so it covers exactly this block.
        MessageFilter.Register();
        try
        {
            cells = posSheet.Cells;
            // Searching for "*" backwards from A1 by rows wraps around to the last non-empty cell
            // in any column. Its row is the last used row of the sheet.
            lastCell = cells.Find("*", posSheet.Cells[1, 1], SearchOrder: XlSearchOrder.xlByRows, SearchDirection: XlSearchDirection.xlPrevious);

            // Example: start row 10 and last content in row 14 check A10:A14. If nothing lies at
            // or below the start row, there are no positions and the result is false.
            if (lastCell != null && lastCell.Row >= startRow)
            {
                int lastRow = lastCell.Row;
                posRange = posSheet.Range["A" + startRow, "A" + lastRow];
                // A multi-cell range returns a 1-based object[,] from Value2, while a single cell
                // returns a scalar, so both shapes are handled. One cell happens when the start
                // row is also the last row.
                object values = posRange.Value2;

                var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var duplicates = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                if (values is object[,] matrix)
                {
                    int rowCount = matrix.GetLength(0);
                    for (int row = 1; row <= rowCount; row++)
                    {
                        // The first blank cell stops the loop with false. For example, A10="1" and
                        // A11 empty fail even if rows below are filled.
                        string posNumber = GetStr(matrix[row, 1]);
                        if (string.IsNullOrWhiteSpace(posNumber))
                        {
                            allPresent = false;
                            break;
                        }
                        // Set membership is compared after trimming and without case, so "1 " and
                        // "1" count as the same number.
                        if (!seen.Add(posNumber))
                            duplicates.Add(posNumber);
                    }
                }
                else if (values != null)
                {
                    // The single-cell case: one non-blank value passes.
                    string posNumber = GetStr(values);
                    if (string.IsNullOrWhiteSpace(posNumber))
                        allPresent = false;
                    else
                        seen.Add(posNumber);
                }
                else
                {
                    allPresent = false;
                }

                // Doppelte Positionsnummern sind nicht erlaubt
                if (duplicates.Count > 0)
                    allPresent = false;
            }
            else
            {
                allPresent = false;
            }
        }
        catch (Exception)
        {
            // Any COM or conversion error reports false. The finally block still revokes the
            // filter and releases the ranges.
            return false;
        }
        finally
        {
            MessageFilter.Revoke();
            if (posRange != null)
                CleanUp.ReleaseCOMObject(posRange);
            if (lastCell != null)
                CleanUp.ReleaseCOMObject(lastCell);
            if (cells != null)
                CleanUp.ReleaseCOMObject(cells);
            // After the explicit releases, a forced collection and a wait for finalizers let any
            // remaining runtime wrappers be finalized.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        return allPresent;
    }
    #endregion
}
