using System.Numerics;
using System.Text.RegularExpressions;

namespace ZugferdAddIn;

/// <summary>
/// Prüfungen der Eingabefelder; jede Methode liefert true, wenn der (bereits bereinigte) Wert ungültig ist.
/// </summary>
public static class ValidationMethods
{
    // IBAN-Längen je Land (SWIFT IBAN-Register)
    private static readonly Dictionary<string, int> IbanLengths =
        ("AD24 AE23 AL28 AT20 AZ28 BA20 BE16 BG22 BH22 BI27 BR29 BY28 CH21 CR22 CY28 CZ24 DE22 DJ27 DK18 DO28 EE20 EG29 ES24 " +
         "FI18 FK18 FO18 FR27 GB22 GE22 GI23 GL18 GR27 GT28 HN28 HR21 HU28 IE22 IL23 IQ23 IS26 IT27 JO30 KW30 KZ20 LB28 LC32 " +
         "LI21 LT20 LU20 LV21 LY25 MC27 MD24 ME22 MK19 MN20 MR27 MT31 MU30 NI28 NL18 NO15 OM23 PK24 PL28 PS29 PT25 QA29 RO24 " +
         "RS22 RU33 SA24 SC31 SD18 SE24 SI19 SK24 SM27 SO23 ST25 SV28 TL23 TN24 TR26 UA29 VA22 VG24 XK20 YE30")
        .Split(' ').ToDictionary(e => e[..2], e => int.Parse(e[2..]));

    // Aufbau der USt-IdNr. je Land (ohne Länderkennung)
    private static readonly Dictionary<string, string> VatPatterns = new()
    {
        ["AT"] = @"U\d{8}", ["BE"] = @"[01]\d{9}", ["BG"] = @"\d{9,10}", ["CY"] = @"\d{8}[A-Z]", ["CZ"] = @"\d{8,10}",
        ["DE"] = @"\d{9}", ["DK"] = @"\d{8}", ["EE"] = @"\d{9}", ["EL"] = @"\d{9}", ["ES"] = @"[A-Z0-9]\d{7}[A-Z0-9]",
        ["FI"] = @"\d{8}", ["FR"] = @"[A-Z0-9]{2}\d{9}", ["HR"] = @"\d{11}", ["HU"] = @"\d{8}", ["IE"] = @"\d[A-Z0-9+*]\d{5}[A-Z]{1,2}",
        ["IT"] = @"\d{11}", ["LT"] = @"\d{9}|\d{12}", ["LU"] = @"\d{8}", ["LV"] = @"\d{11}", ["MT"] = @"\d{8}",
        ["NL"] = @"\d{9}B\d{2}", ["PL"] = @"\d{10}", ["PT"] = @"\d{9}", ["RO"] = @"\d{2,10}", ["SE"] = @"\d{10}01",
        ["SI"] = @"\d{8}", ["SK"] = @"\d{10}", ["XI"] = @"\d{9}|\d{12}|GD\d{3}|HA\d{3}", ["GB"] = @"\d{9}|\d{12}|GD\d{3}|HA\d{3}",
        ["CH"] = @"E\d{9}(MWST|TVA|IVA)?", ["NO"] = @"\d{9}(MVA)?"
    };

    /// <summary>IBAN: Länge je Land und Prüfsumme (Modulo 97).</summary>
    public static bool IsIBANInvalid(string iban)
    {
        if (string.IsNullOrWhiteSpace(iban) || !Regex.IsMatch(iban, @"^[A-Z]{2}\d{2}[A-Z0-9]+$"))
            return true;
        if (!IbanLengths.TryGetValue(iban[..2], out int length) || iban.Length != length)
            return true;
        // Moves the country code and check digits to the end before taking mod 97. Example:
        // DE89370400440532013000 becomes 370400440532013000DE89, then 370400440532013000131489,
        // and mod 97 of that is 1, so it is valid.
        return Mod97(iban[4..] + iban[..4]) != 1;
    }

    /// <summary>BIC: 4 Buchstaben Institut, 2 Buchstaben Land, 2 Zeichen Ort, optional 3 Zeichen Filiale.</summary>
    public static bool IsBICInvalid(string bic)
    {
        // Accepts 8 or 11 characters. The first 6 must be letters.
        return string.IsNullOrWhiteSpace(bic) || !Regex.IsMatch(bic, @"^[A-Z]{6}[A-Z0-9]{2}([A-Z0-9]{3})?$");
    }

    /// <summary>USt-IdNr.: Länderkennung und Aufbau des jeweiligen Landes.</summary>
    public static bool IsVATIdentifierInvalid(string vatId)
    {
        // The two-letter prefix selects the pattern, so only the listed prefixes are accepted:
        // Greece is EL, not GR. No pattern matches fewer than 2 characters after the prefix, so
        // anything shorter than 4 is rejected early.
        if (string.IsNullOrWhiteSpace(vatId) || vatId.Length < 4)
            return true;
        // The pattern is wrapped in ^( )$ so that alternations such as \d{9}|\d{12} are anchored
        // as a whole and not just their first and last branch.
        return !VatPatterns.TryGetValue(vatId[..2], out string pattern) || !Regex.IsMatch(vatId[2..], "^(" + pattern + ")$");
    }

    /// <summary>Steuernummer: Schreibweise des Finanzamts (z.B. 143/123/45678) oder 10 bis 13 Ziffern.</summary>
    public static bool IsTaxNumberInvalid(string taxNumber)
    {
        // Slash and space may be mixed as separators, so "143 123/45678" also passes. The plain
        // form accepts 10 to 13 digits with no separators.
        return string.IsNullOrWhiteSpace(taxNumber) || !Regex.IsMatch(taxNumber, @"^(\d{2,3}[/ ]\d{3,4}[/ ]\d{4,5}|\d{10,13})$");
    }

    /// <summary>E-Mail-Adresse: lokaler Teil, @ und Domäne mit Endung.</summary>
    public static bool IsMailAdressInvalid(string mailAdress)
    {
        return string.IsNullOrWhiteSpace(mailAdress) || !Regex.IsMatch(mailAdress, @"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)*\.[^@\s.\d]{2,}$");
    }

    /// <summary>Leitweg-ID: Grobadressierung, optionale Feinadressierung und Prüfziffer (ISO 7064, Modulo 97-10).</summary>
    public static bool IsLeitwegIDInvalid(string leitwegID)
    {
        if (string.IsNullOrWhiteSpace(leitwegID) || !Regex.IsMatch(leitwegID, @"^\d{2,12}(-[A-Z0-9]{1,30})?-\d{2}$"))
            return true;
        // Hyphens are dropped and the remaining string is checked in place, with no rotation as
        // for the IBAN. Example: 1A-12 becomes "1A12" and then the digits 11012.
        return Mod97(leitwegID.Replace("-", "")) != 1;
    }

    // Buchstaben werden wie bei der IBAN zu Zahlen (A = 10 ... Z = 35)
    private static int Mod97(string value)
    {
        // Callers pass only strings their regex has already checked, so only the digits 0–9 and
        // the letters A–Z reach this point. Each letter adds two digits.
        string digits = string.Concat(value.Select(c => char.IsLetter(c) ? (c - 'A' + 10).ToString() : c.ToString()));
        return (int)(BigInteger.Parse(digits) % 97);
    }
}
