/*
 * Holds the add-in's user preferences with their default values, plus methods that restore the
 * side window's placement and a few export defaults. GeneralSettingsService stores an instance as
 * JSON, so each public get/set property round-trips through that file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using ZugferdAddIn.UI;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn;

public class GeneralSettings : ObservableObject
{
    public ExportProfileType SelectedExportProfil { get; set; } = ExportProfileType.Comfort;
    public PaymentMeansTypeCode StandardPaymentMeansTypeCode { get; set; }
    public bool UseStandardVATCategory { get; set; }
    public bool UseStandardPaymentMeansTypeCode { get; set; }
    public bool UseStandardCurrency { get; set; }
    public bool UseStandardCountryCode { get; set; }
    public bool UseStandardSkontoDays { get; set; }
    public bool UseStandardSkontoPercentage { get; set; }
    public bool IsTemplateSelected { get; set; }

    public string StandardVATCategory { get; set; } = string.Empty;
    public string BusinessProcessNumber { get; set; } = "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0";
    public string StandardCurrency { get; set; } = string.Empty;
    public string StandardCountryCode { get; set; } = string.Empty;
    public int StandardSkontoDays { get; set; } = 7;
    public decimal StandardSkontoPercentage { get; set; } = 3;

    public List<string> XInvoiceProfile { get; } = new List<string> { "UBL", "CII" };
    public string SelectedXInvoiceProfile { get; set; } = "UBL";

    public string StandardSavePath { get; set; } = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
    public string UseStandardSavePath { get; set; } = string.Empty;

    public string InvoiceTemplate { get; set; } = "Standard";

    public bool IsDarkTheme { get; set; }

    public ObservableCollection<string> CompanyProfile { get; set; } = new ObservableCollection<string>();
    public string SelectedCompany { get; set; } = string.Empty;

    public Dictionary<string, string> InvoiceTemplateList { get; set; } = new Dictionary<string, string>
    {
        ["Standard"] = ""
    };

    /// <summary>
    /// Slots 0 to 3 hold x, y, width and height, as resetSideWindow computes them; null means no
    /// stored value, and resetSideWindow needs the list to keep four entries.
    /// </summary>
    public List<double?> SideWindowPosAndSize { get; set; } = new List<double?> { null, null, null, null };

    public void resetSideWindow()
    {
        // The top is placed 50 units below the work area's top edge.
        SideWindowPosAndSize[1] = SystemParameters.WorkArea.Top + 50;
        SideWindowPosAndSize[2] = 400;
        SideWindowPosAndSize[3] = 600;
        // Set last because it reads the width stored in slot 2: with a 1920-wide work area it
        // becomes 1920 - 400 = 1520.
        SideWindowPosAndSize[0] = SystemParameters.WorkArea.Width - SideWindowPosAndSize[2];
    }

    /// <summary>
    /// Restores only the XInvoice profile, business process number, save path and company list; all
    /// other settings keep their current values.
    /// </summary>
    public void reset()
    {
        SelectedXInvoiceProfile = "UBL";
        BusinessProcessNumber = "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0";
        StandardSavePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        CompanyProfile.Clear();
    }

}
