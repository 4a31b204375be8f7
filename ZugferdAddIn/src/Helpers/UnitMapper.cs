/*
 * Maps free-text unit labels from the invoice sheet to the ZUGFeRD library's QuantityCodes enum.
 * It looks the label up in a fixed table of code names and parses the found name as an enum
 * member, or returns the caller's fallback.
 */
using s2industries.ZUGFeRD;

namespace ZugferdAddIn.Helpers;

/// <summary>
/// Ordnet die Einheiten des Rechnungsblatts (GeneralData.UnitCodeTypes, GAEB-Schreibweisen) den Codes nach UN/ECE Rec. 20 zu.
/// </summary>
public static class UnitMapper
{
    /// <summary>
    /// Lookup ignores case, so "STK" and "stk" both hit "Stk". Several spellings share one code;
    /// for example, "qm", "m2" and "m²" all give MTK.
    /// </summary>
    private static readonly Dictionary<string, string> Units = new(StringComparer.OrdinalIgnoreCase)
    {
        ["m²"] = "MTK", ["m2"] = "MTK", ["qm"] = "MTK", ["m³"] = "MTQ", ["m3"] = "MTQ", ["cbm"] = "MTQ",
        ["m"] = "MTR", ["lfm"] = "MTR", ["cm"] = "CMT", ["mm"] = "MMT", ["km"] = "KMT",
        ["l"] = "LTR", ["kg"] = "KGM", ["t"] = "TNE", ["g"] = "GRM",
        ["Stk"] = "H87", ["St"] = "H87", ["Stck"] = "H87", ["Stück"] = "H87", ["Paar"] = "PR",
        ["psch"] = "LS", ["pauschal"] = "LS", ["Anl"] = "C62",
        ["h"] = "HUR", ["Std"] = "HUR", ["Tag"] = "DAY", ["Woche"] = "WEE", ["Monat"] = "MON", ["Jahr"] = "ANN", ["%"] = "P1",
        ["Karton"] = "XCT", ["Box"] = "XBX", ["Palette"] = "XPX", ["Paket"] = "XPK", ["Packung"] = "XPA", ["Rolle"] = "XRO",
        ["Sack"] = "XSA", ["Set"] = "SET", ["Satz"] = "SET", ["Bund"] = "XBE", ["Stange"] = "XRD", ["Dose"] = "XTN",
        ["Flasche"] = "XBO", ["Kanister"] = "XJY", ["Tube"] = "XTU", ["Eimer"] = "XBJ", ["Fass"] = "XBA",
        ["Trommel"] = "XDR", ["Kiste"] = "XCR", ["Beutel"] = "XBG"
    };

    public static QuantityCodes GetQuantityCode(string unitText, QuantityCodes fallback)
    {
        // Null becomes empty, and surrounding spaces and trailing dots are stripped. So " Stk. "
        // is looked up as "Stk", while an empty or unknown label yields fallback.
        string unit = (unitText ?? string.Empty).Trim().TrimEnd('.');
        // Both steps must succeed: a table code that is not a QuantityCodes member name also
        // returns fallback.
        return Units.TryGetValue(unit, out string code) && Enum.TryParse(code, out QuantityCodes quantityCode)
            ? quantityCode
            : fallback;
    }
}
