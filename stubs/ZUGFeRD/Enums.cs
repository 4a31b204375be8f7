// Replaces ZUGFeRD-csharp (s2industries.ZUGFeRD), which is not served.
// Code lists used by the add-in and the exporter tool. Where the add-in casts ints into an enum,
// the member order follows the official code list so that those casts land on the intended code.

namespace s2industries.ZUGFeRD
{
    /// <summary>
    /// Only version 2.3 exists in this stub, whereas the library also offers Version1 and
    /// Version20, so code that reads or writes the older versions has no member to name here.
    /// </summary>
    public enum ZUGFeRDVersion { Version23 = 23 }

    public enum ZUGFeRDFormats { CII, UBL }

    /// <summary>Profiles; the add-in's own profile enum is cast into these values.</summary>
    public enum Profile { Minimum = 1, BasicWL = 2, Basic = 3, Comfort = 4, Extended = 5, XRechnung = 6 }

    /// <summary>UNTDID 1001 document name codes.</summary>
    public enum InvoiceType
    {
        Unknown = 0, PartialInvoice = 326, Invoice = 380, CreditNote = 381, DebitNote = 383, Correction = 384,
        PrepaymentInvoice = 386, SelfBilledInvoice = 389, PartialConstructionInvoice = 875,
        PartialFinalConstructionInvoice = 876, FinalConstructionInvoice = 877
    }

    /// <summary>UNTDID 4461 payment means codes.</summary>
    public enum PaymentMeansTypeCodes
    {
        Unknown = 0, NotDefined = 1, InCash = 10, Cheque = 20, CreditTransfer = 30, DebitTransfer = 31,
        PaymentToBankAccount = 42, BankCard = 48, DirectDebit = 49, StandingAgreement = 57,
        SEPACreditTransfer = 58, SEPADirectDebit = 59, ClearingBetweenPartners = 97
    }

    /// <summary>UNTDID 5305, alphabetical: (TaxCategoryCodes)19 is S, 5 AE, 11 G, 20 Z.</summary>
    public enum TaxCategoryCodes { A, AA, AB, AC, AD, AE, B, C, D, E, F, G, H, I, J, K, L, M, O, S, Z }

    public enum TaxTypes { VAT }

    /// <summary>
    /// UNTDID 7161, alphabetical: (ChargeReasonCodes)97 is CG, 122 FC, 148 PC.
    /// AB is the fallback for an unknown reason; it stands for no code and is written without a reason code.
    /// </summary>
    public enum ChargeReasonCodes
    {
        AA, AAA, AAC, AAD, AAE, AAF, AAH, AAI, AAS, AAT, AAV, AAY, AAZ, ABA, ABB, ABC, ABD, ABF, ABK, ABL, ABN, ABR, ABS, ABT, ABU,
        ACF, ACG, ACH, ACI, ACJ, ACK, ACL, ACM, ACS, ADC, ADE, ADJ, ADK, ADL, ADM, ADN, ADO, ADP, ADQ, ADR, ADT, ADW, ADY, ADZ,
        AEA, AEB, AEC, AED, AEF, AEH, AEI, AEJ, AEK, AEL, AEM, AEN, AEO, AEP, AES, AET, AEU, AEV, AEW, AEX, AEY, AEZ, AJ, AU,
        CA, CAB, CAD, CAE, CAF, CAI, CAJ, CAK, CAL, CAM, CAN, CAO, CAP, CAQ, CAR, CAS, CAT, CAU, CAV, CAW, CAX, CAY, CAZ, CD, CG, CS, CT,
        DAB, DAC, DAD, DAF, DAG, DAH, DAI, DAJ, DAK, DAL, DAM, DAN, DAO, DAP, DAQ, DL, EG, EP, ER, FAA, FAB, FAC, FC, FH, FI, GAA, HAA, HD, HH,
        IAA, IAB, ID, IF, IR, IS, KO, L1, LA, LAA, LAB, LF, MAE, MI, ML, NAA, OA, PA, PAA, PC, PL, RAB, RAC, RAD, RAF, RE, RF, RH, RV,
        SA, SAA, SAD, SAE, SAI, SG, SH, SM, SU, TAB, TAC, TT, TV, V1, V2, WH, XAA, YY, ZZZ,
        AB = 1000
    }

    /// <summary>
    /// UNTDID 5189 in numeric order: (AllowanceReasonCodes)0 is 41, 12 is 88, 13 is 95, 14 is 100.
    /// FC is the fallback for an unknown reason; it stands for no code and is written without a reason code.
    /// </summary>
    public enum AllowanceReasonCodes
    {
        BonusForWorksAheadOfSchedule, OtherBonus, ManufacturersConsumerDiscount, DueToMilitaryStatus, DueToWorkAccident,
        SpecialAgreement, ProductionErrorDiscount, NewOutletDiscount, SampleDiscount, EndOfRangeDiscount, IncotermDiscount,
        PointOfSalesThresholdAllowance, MaterialSurchargeDeduction, Discount, SpecialRebate, FixedLongTerm, Temporary,
        Standard, YearlyTurnover,
        FC = 1000
    }

    public enum TaxExemptionReasonCodes
    {
        VATEX_EU_79_C, VATEX_EU_132, VATEX_EU_132_1F, VATEX_EU_143, VATEX_EU_143_1_E, VATEX_EU_148, VATEX_EU_151,
        VATEX_EU_196, VATEX_EU_309, VATEX_EU_AE, VATEX_EU_D, VATEX_EU_F, VATEX_EU_G, VATEX_EU_I, VATEX_EU_IC, VATEX_EU_O, VATEX_EU_J
    }

    /// <summary>UNTDID 4451 text subject codes.</summary>
    public enum SubjectCodes { AAB, AAI, AAK, ABL, ACY, CUS, PMD, PMT, REG, SUR, TXD }

    /// <summary>ISO 6523 ICD schemes; the number is the code (written with four digits).</summary>
    public enum GlobalIDSchemeIdentifiers { GLN = 88, Leitweg_ID = 204 }

    /// <summary>Electronic address schemes: Leitweg-ID (0204), e-mail (EM), VAT number (VA, written as EAS 9930).</summary>
    public enum ElectronicAddressSchemeIdentifiers { Leitweg_ID, EmailAddress, VA }

    public enum TaxRegistrationSchemeID { FC, VA }

    /// <summary>UNTDID 1001 codes of additional referenced documents.</summary>
    public enum AdditionalReferencedDocumentTypeCode { ExterneAuftragsreferenz = 50, ReferenzZumVorgang = 130 }

    /// <summary>UN/ECE Recommendation 20 and 21 unit codes.</summary>
    public enum QuantityCodes
    {
        H87, C62, NAR, PR, SET, LS, MTK, MTQ, MTR, CMT, MMT, KMT, LTR, KGM, TNE, GRM, HAR, HUR, MIN, SEC, DAY, WEE, MON, ANN, P1, KWH,
        XBX, XCT, XPX, XPK, XPA, XRO, XSA, XBE, XTN, XBO, XJY, XTU, XBJ, XBA, XDR, XCR, XBG
    }

    /// <summary>ISO 3166-1 alpha-2.</summary>
    public enum CountryCodes
    {
        AD, AE, AF, AG, AI, AL, AM, AO, AQ, AR, AS, AT, AU, AW, AX, AZ, BA, BB, BD, BE, BF, BG, BH, BI, BJ, BL, BM, BN, BO, BQ, BR, BS, BT, BV, BW, BY, BZ,
        CA, CC, CD, CF, CG, CH, CI, CK, CL, CM, CN, CO, CR, CU, CV, CW, CX, CY, CZ, DE, DJ, DK, DM, DO, DZ, EC, EE, EG, EH, ER, ES, ET, FI, FJ, FK, FM, FO, FR,
        GA, GB, GD, GE, GF, GG, GH, GI, GL, GM, GN, GP, GQ, GR, GS, GT, GU, GW, GY, HK, HM, HN, HR, HT, HU, ID, IE, IL, IM, IN, IO, IQ, IR, IS, IT, JE, JM, JO, JP,
        KE, KG, KH, KI, KM, KN, KP, KR, KW, KY, KZ, LA, LB, LC, LI, LK, LR, LS, LT, LU, LV, LY, MA, MC, MD, ME, MF, MG, MH, MK, ML, MM, MN, MO, MP, MQ, MR, MS,
        MT, MU, MV, MW, MX, MY, MZ, NA, NC, NE, NF, NG, NI, NL, NO, NP, NR, NU, NZ, OM, PA, PE, PF, PG, PH, PK, PL, PM, PN, PR, PS, PT, PW, PY, QA, RE, RO, RS,
        RU, RW, SA, SB, SC, SD, SE, SG, SH, SI, SJ, SK, SL, SM, SN, SO, SR, SS, ST, SV, SX, SY, SZ, TC, TD, TF, TG, TH, TJ, TK, TL, TM, TN, TO, TR, TT, TV, TW,
        TZ, UA, UG, UM, US, UY, UZ, VA, VC, VE, VG, VI, VN, VU, WF, WS, YE, YT, ZA, ZM, ZW, XI
    }

    /// <summary>ISO 4217.</summary>
    public enum CurrencyCodes
    {
        AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BOV, BRL, BSD, BTN, BWP, BYN, BZD, CAD, CDF, CHE, CHF,
        CHW, CLF, CLP, CNY, COP, COU, CRC, CUP, CVE, CZK, DJF, DKK, DOP, DZD, EGP, ERN, ETB, EUR, FJD, FKP, GBP, GEL, GHS, GIP, GMD, GNF, GTQ, GYD, HKD, HNL,
        HTG, HUF, IDR, ILS, INR, IQD, IRR, ISK, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD, KYD, KZT, LAK, LBP, LKR, LRD, LSL, LYD, MAD, MDL, MGA, MKD,
        MMK, MNT, MOP, MRU, MUR, MVR, MWK, MXN, MXV, MYR, MZN, NAD, NGN, NIO, NOK, NPR, NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RSD, RUB, RWF,
        SAR, SBD, SCR, SDG, SEK, SGD, SHP, SLE, SOS, SRD, SSP, STN, SVC, SYP, SZL, THB, TJS, TMT, TND, TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD, USN, UYI, UYU,
        UYW, UZS, VED, VES, VND, VUV, WST, XAF, XAG, XAU, XBA, XBB, XBC, XBD, XCD, XDR, XOF, XPD, XPF, XPT, XSU, XTS, XUA, YER, ZAR, ZMW, ZWG
    }

    /// <summary>Official code of each enum member as written to the XML, and back.</summary>
    internal static class Codes
    {
        private static readonly int[] AllowanceCodes = { 41, 42, 60, 62, 63, 64, 65, 66, 67, 68, 70, 71, 88, 95, 100, 102, 103, 104, 105 };
        private static readonly Dictionary<Type, Dictionary<string, object>> Reverse = new();

        /// <summary>The code list value, or null for members that stand for no code (fallbacks).</summary>
        public static string Code<T>(T value) where T : struct, Enum
        {
            switch (value)
            {
                case InvoiceType or PaymentMeansTypeCodes or AdditionalReferencedDocumentTypeCode:
                    return Convert.ToInt32(value).ToString();
                case GlobalIDSchemeIdentifiers g:
                    return ((int)g).ToString("D4");
                case ElectronicAddressSchemeIdentifiers e:
                    return e switch { ElectronicAddressSchemeIdentifiers.Leitweg_ID => "0204", ElectronicAddressSchemeIdentifiers.EmailAddress => "EM", _ => "9930" };
                case AllowanceReasonCodes a:
                    return a == AllowanceReasonCodes.FC ? null : AllowanceCodes[(int)a].ToString();
                case ChargeReasonCodes c:
                    return c == ChargeReasonCodes.AB ? null : c.ToString();
                case TaxExemptionReasonCodes x:
                    return x.ToString().Replace("_1_", "_1").Replace('_', '-');
                default:
                    return value.ToString();
            }
        }

        public static string Code<T>(T? value) where T : struct, Enum => value.HasValue ? Code(value.Value) : null;

        /// <summary>The member whose code is <paramref name="code"/>, or null.</summary>
        public static T? Parse<T>(string code) where T : struct, Enum
        {
            if (string.IsNullOrEmpty(code)) return null;
            Dictionary<string, object> map;
            lock (Reverse)
            {
                if (!Reverse.TryGetValue(typeof(T), out map))
                {
                    map = new Dictionary<string, object>();
                    foreach (T v in Enum.GetValues<T>())
                    {
                        string c = Code(v);
                        if (c != null) map.TryAdd(c, v);
                    }
                    Reverse[typeof(T)] = map;
                }
            }
            return map.TryGetValue(code, out object r) ? (T)r : null;
        }
    }
}
