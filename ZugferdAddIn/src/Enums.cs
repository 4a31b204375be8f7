/*
 * Declares the enums shared across the add-in: the export profile, payment means and invoice type
 * codes, and the two stage counters of the invoice assistant. On the code enums each member's
 * numeric value is the code itself. The Description attributes hold German display labels, which
 * are read through System.ComponentModel.
 */
using System.ComponentModel;

namespace ZugferdAddIn;

/// <summary>Exportprofil; die Werte entsprechen s2industries.ZUGFeRD.Profile.</summary>
public enum ExportProfileType
{
    Minimum = 1,
    BasicWeblook = 2,
    Basic = 3,
    Comfort = 4,
    Extended = 5,
    XRechnung = 6
}

/// <summary>Zahlungsart nach UNTDID 4461.</summary>
public enum PaymentMeansTypeCode
{
    /// <summary>
    /// Casting a member to int gives the code directly. For example, SEPA_Überweisung gives 58; the
    /// label is kept separate from the member name.
    /// </summary>
    [Description("Barzahlung")] Barzahlung = 10,
    [Description("Scheck")] Scheck = 20,
    [Description("Überweisung")] Überweisung = 30,
    [Description("Belastungsbuchung")] Belastungsbuchung = 31,
    [Description("Zahlung auf Bankkonto")] Bankkonto = 42,
    [Description("Kartenzahlung")] Kartenzahlung = 48,
    [Description("Lastschrift")] Lastschrift = 49,
    [Description("SEPA-Überweisung")] SEPA_Überweisung = 58,
    [Description("SEPA-Lastschrift")] SEPA_direct_debit = 59
}

/// <summary>Rechnungsart nach UNTDID 1001.</summary>
public enum InvoiceTypeCode
{
    /// <summary>
    /// This is the only member, so 380 is the only invoice type this enum can express.
    /// </summary>
    [Description("Rechnung")] Rechnung = 380
}

/// <summary>Schritt des Assistenten (Waggonbild).</summary>
public enum WorkflowStage
{
    /// <summary>
    /// None is 0, the default value of an unset field.
    /// </summary>
    None = 0,
    Stage1_ProfileSelection = 1,
    Stage2_LVImported = 2,
    Stage3_CompanyDataEntered = 3,
    Stage4_InvoiceDataEntered = 4
}

/// <summary>Bearbeitungsstand der Rechnung (Statustext des Assistenten).</summary>
public enum CurrentInvoiceStage
{
    Stage0 = 0,
    Stage1 = 1,
    Stage2 = 2,
    Stage3 = 3,
    Stage4 = 4,
    Stage5 = 5,
    Stage6 = 6,
    Stage7 = 7
}
