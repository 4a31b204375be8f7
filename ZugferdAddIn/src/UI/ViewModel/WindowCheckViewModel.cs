/*
 * Validates the invoice in the current Excel workbook and shows the outcome in the check window.
 * ExecuteShow awaits ValidateData, which first initializes the validator and then passes the Excel
 * Application and a fixed temporary XML path to IsValidInvoice. The result's acceptability,
 * warning flag and message drive the bound properties and the status text. Every property setter
 * raises change notification, even when the value is unchanged. OpenReport opens a report file at
 * a fixed path in the same temp folder with the shell's associated program, and does nothing if
 * that file does not exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.Validator;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace ZugferdAddIn.UI.ViewModel;

/// <summary>
///     WindowCheckViewModel.
/// </summary>
public class WindowCheckViewModel : ObservableObject
{
    private readonly Validator.Validator _validator;
    /// <summary>
    /// Holds the temp folder during construction and the full XML file path afterwards.
    /// </summary>
    private string _tempXMLPath;
    private string _tempReportPath;
    private string _resultMessage = string.Empty;
    private bool _hasErrors;
    private bool _hasWarnings;
    private string _statusText = string.Empty;
    private bool _isChecking;
    private bool _isLoading;

    public ICommand CancelCommand { get; }
    public ICommand ShowCommand { get; }
    public ICommand OpenReportCommand { get; }

    /// <summary>
    ///     WindowCheckViewModel.
    /// </summary>
    public WindowCheckViewModel(Validator.Validator validator)
    {
        CancelCommand = new RelayCommand(ExecuteCancel);
        ShowCommand = new RelayCommand(ExecuteShow);
        OpenReportCommand = new RelayCommand(OpenReport);

        _validator = validator;
        // The report path must be derived from the folder before _tempXMLPath is overwritten with
        // the file path. Otherwise the report would end up nested under tempValidator.xml. The
        // result is LocalApplicationData\<InstallFolderName>\temp\tempValidator-report.xml.
        _tempXMLPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            Main.InstallFolderName,
            "temp");

        _tempReportPath = Path.Combine(_tempXMLPath, "tempValidator-report.xml");
        _tempXMLPath = Path.Combine(_tempXMLPath, "tempValidator.xml");
    }

    public string ResultMessage
    {
        get => _resultMessage;
        set
        {
            _resultMessage = value;
            OnPropertyChanged(nameof(ResultMessage));
        }
    }

    public bool HasErrors
    {
        get => _hasErrors;
        set
        {
            _hasErrors = value;
            OnPropertyChanged(nameof(HasErrors));
        }
    }

    public bool HasWarnings
    {
        get => _hasWarnings;
        set
        {
            _hasWarnings = value;
            OnPropertyChanged(nameof(HasWarnings));
        }
    }

    public string StatusText
    {
        get => _statusText;
        set
        {
            _statusText = value;
            OnPropertyChanged(nameof(StatusText));
        }
    }

    public bool IsChecking
    {
        get => _isChecking;
        set
        {
            _isChecking = value;
            OnPropertyChanged(nameof(IsChecking));
        }
    }

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            _isLoading = value;
            OnPropertyChanged(nameof(IsLoading));
        }
    }

    /// <summary>
    /// Clears the previous result and raises the busy flags before the first await, so the window
    /// shows the loading state while the validator initializes.
    /// </summary>
    private async Task ValidateData()
    {
        ResultMessage = string.Empty;
        IsChecking = true;
        IsLoading = true;
        HasErrors = false;
        HasWarnings = false;
        StatusText = FormTexts.CheckWindow_ValidatorLoading;

        await _validator.InitializeValidator();

        // IsLoading covers only validator initialization; IsChecking stays true until the invoice
        // check returns.
        IsLoading = false;
        StatusText = FormTexts.CheckWindow_ValidatorChecking;

        ValidatorBridge.ValidationResult result;
        // Uses the add-in's stored Application when there is one, and otherwise the Excel instance
        // that Excel-DNA is hosted in.
        if (ZUGFerdUI.Instance._app != null)
        {
            result = await _validator.IsValidInvoice(ZUGFerdUI.Instance._app, _tempXMLPath);
        }
        else
        {
            var app = (Application)ExcelDnaUtil.Application;
            result = await _validator.IsValidInvoice(app, _tempXMLPath);
        }

        IsChecking = false;
        // Errors are the inverse of IsAcceptable, so a result can carry warnings and still have no
        // errors.
        HasErrors = !result.IsAcceptable;
        HasWarnings = result.HasWarnings;

        // The success text is used only when the message is blank and neither flag is set. A blank
        // message with a flag set shows the NoScheme text instead, which is also passed through
        // the translator.
        if (string.IsNullOrWhiteSpace(result.Message) && !HasErrors && !HasWarnings)
        {
            ResultMessage = FormTexts.CheckWindow_SuccessSubText;
        }
        else
        {
            var messageToTranslate = string.IsNullOrWhiteSpace(result.Message) ? FormTexts.CheckWindow_NoScheme : result.Message;
            ResultMessage = TranslateValidationMessage(messageToTranslate);
        }

        // Errors take priority over warnings when choosing the status text.
        if (HasErrors)
            StatusText = FormTexts.CheckWindow_Failed;
        else if (HasWarnings)
            StatusText = FormTexts.CheckWindow_Warning;
        else
            StatusText = FormTexts.CheckWindow_Success;
    }

    /// <summary>
    /// Because no caller awaits this async void handler, every exception is caught here. The catch
    /// also clears both busy flags so the window does not stay in the checking state.
    /// </summary>
    private async void ExecuteShow(object parameter)
    {
        try
        {
            await ValidateData();
        }
        catch (Exception ex)
        {
            IsChecking = false;
            IsLoading = false;
            HasErrors = true;
            ResultMessage = MessageTexts.Validator_ValidationResult_CriticalError + " " + ex.Message;
            StatusText = FormTexts.CheckWindow_Failed;
        }
    }

    private void OpenReport(object parameter)
    {
        // A missing report is ignored without any message.
        if (!File.Exists(_tempReportPath)) return;

        try
        {
            // UseShellExecute lets Windows choose the program associated with the file type. Any
            // failure to start it shows the no-browser warning.
            Process.Start(new ProcessStartInfo
            {
                FileName = _tempReportPath,
                UseShellExecute = true
            });
        }
        catch
        {
            MessageBox.Show(MessageTexts.WindowCheck_NoBrowser_Text, MessageTexts.WindowCheck_NoBrowser_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    private void ExecuteCancel(object parameter)
    {
        // Closes only when the command parameter is a Window; any other parameter does nothing.
        if (parameter is System.Windows.Window window)
            window.Close();
    }

    /// <summary>
    ///     Übersetzt Zeilen im Format "[RULE-ID] - Original-Fehlertext" falls Regel-ID bekannt ist.
    /// </summary>
    private string TranslateValidationMessage(string rawMessage)
    {
        if (string.IsNullOrWhiteSpace(rawMessage))
            return string.Empty;

        try
        {
            var sb = new StringBuilder();
            // Accepts CRLF, CR and LF line endings. StringSplitOptions.None keeps empty lines,
            // which the loop below reproduces as blank lines.
            var lines = rawMessage.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            // Captures a bracketed ID made of letters, digits and hyphens, an optional hyphen
            // separator, and the rest of the line. Text before the bracket is kept as a prefix.
            var regex = new Regex(@"\[([A-Za-z0-9\-]+)\]\s*-?\s*(.*)", RegexOptions.Compiled);

            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    sb.AppendLine();
                    continue;
                }

                // For example, "  [BR-CO-10] - Sum differs" yields the prefix "  ", the ID
                // "BR-CO-10" and the text "Sum differs". The line is then rewritten as "
                // [BR-CO-10] " followed by the translator's output, without the hyphen.
                var match = regex.Match(line);
                if (match.Success)
                {
                    var ruleId = match.Groups[1].Value.Trim();
                    var originalText = match.Groups[2].Value.Trim();
                    var prefix = line.Substring(0, match.Index);
                    var translated = ValidatorTranslator.GetGermanErrorMessage(ruleId, originalText);
                    sb.AppendLine($"{prefix}[{ruleId}] {translated}");
                }
                else
                {
                    sb.AppendLine(line);
                }
            }

            // TrimEnd removes the newline that AppendLine adds after the last line.
            return sb.ToString().TrimEnd();
        }
        catch (Exception)
        {
            // If anything fails, the untranslated message is shown instead of an error.
            return rawMessage;
        }
    }
}
