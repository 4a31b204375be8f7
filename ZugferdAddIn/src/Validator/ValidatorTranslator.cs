/*
 * Maps KoSIT validator rule identifiers to German message texts held in a static dictionary. The
 * dictionary is filled once, when the class is first used. GetGermanErrorMessage looks up a rule
 * id and returns the German text, or the caller's own English text when the id has no entry. The
 * keys mix rule families: the BR-DEC entries state a two-decimal limit for particular amounts,
 * BR-CO and BR-FXEXT entries describe sum and cross-field checks, and BR-DE and PEPPOL ids sit
 * next to the plain BR numbers. Keys must stay unique, because a duplicate in the collection
 * initializer throws during type initialization and makes the whole class unusable.
 */
using System.Collections.Generic;

namespace ZugferdAddIn.Validator
{
    /// <summary>
    /// translates the English error messages of the KoSIT validator into German.
    /// </summary>
    public static class ValidatorTranslator
    {
        // Dictionary for PEPPOL and EN 16931 Rules
        private static readonly Dictionary<string, string> ErrorMessagesDe = new()
        {
            // Core/Format Rules
            { "PEPPOL-EN16931-R008", "Das Dokument darf keine leeren XML-Elemente enthalten." },
            { "PEPPOL-EN16931-F001", "Das Datumsformat ist ungültig. Ein Datum muss dem vorgeschriebenen Format entsprechen." },

            // Business Rules
            { "BR-45", "Jede Umsatzsteueraufschlüsselung (BG-23) muss einen zu versteuernden Betrag (Basisbetrag / BT-116) haben." },
            { "BR-46", "Jede Umsatzsteueraufschlüsselung (BG-23) muss einen Steuerbetrag (BT-117) haben." },
            { "BR-47", "Jede Umsatzsteueraufschlüsselung (BG-23) muss durch einen Steuerkategorie-Code (BT-118) definiert sein (z.B. S, Z, E)." },
            { "BR-48", "Jede Umsatzsteueraufschlüsselung (BG-23) muss einen prozentualen Steuersatz (BT-119) aufweisen (außer die Rechnung ist nicht steuerbar)." },

            { "BR-CO-03", "Das Datum der Steuerfälligkeit (BT-7) und der Code für das Datum der Steuerfälligkeit (BT-8) schließen sich gegenseitig aus. Es darf nur eines von beiden angegeben werden." },

            { "BR-DEC-19", "Die maximal zulässige Anzahl an Nachkommastellen für den zu versteuernden Betrag der Umsatzsteuerkategorie (BT-116) ist 2." },
            { "BR-DEC-20", "Die maximal zulässige Anzahl an Nachkommastellen für den Steuerbetrag der Umsatzsteuerkategorie (BT-117) ist 2." },
            { "BR-DEC-01", "Die maximal zulässige Anzahl an Nachkommastellen für den Abschlagsbetrag auf Dokumentenebene (BT-92) ist 2." },
            { "BR-DEC-02", "Die maximal zulässige Anzahl an Nachkommastellen für den Grundbetrag des Abschlags auf Dokumentenebene (BT-93) ist 2." },
            { "BR-DEC-05", "Die maximal zulässige Anzahl an Nachkommastellen für den Zuschlagsbetrag auf Dokumentenebene (BT-99) ist 2." },
            { "BR-DEC-06", "Die maximal zulässige Anzahl an Nachkommastellen für den Grundbetrag des Zuschlags auf Dokumentenebene (BT-100) ist 2." },

            { "BR-Z-09", "Der Steuerbetrag (BT-117) für die Kategorie 'Zero rated' (Nullsatz, Code Z) muss zwingend 0 (Null) sein." },
            { "BR-Z-10", "Eine Umsatzsteueraufschlüsselung mit dem Code 'Zero rated' (Code Z) darf keinen Steuerbefreiungsgrund (weder Text noch Code) enthalten." },

            { "BR-S-10", "Eine Umsatzsteueraufschlüsselung mit dem Code 'Standard rate' (Code S) darf keinen Steuerbefreiungsgrund (weder Text noch Code) enthalten." },

            { "BR-29", "Wenn sowohl das Start- als auch das Enddatum des Rechnungszeitraums angegeben sind, muss das Enddatum (BT-74) größer oder gleich dem Startdatum (BT-73) sein." },
            { "BR-CO-19", "Wenn ein Rechnungszeitraum (BG-14) angegeben wird, muss mindestens das Startdatum (BT-73) oder das Enddatum (BT-74) ausgefüllt sein (oder beides)." },

            { "BR-30", "Wenn für eine einzelne Rechnungsposition ein Zeitraum angegeben ist, muss das Positions-Enddatum (BT-135) größer oder gleich dem Positions-Startdatum (BT-134) sein." },

            { "BR-31", "Jeder Abschlag auf Dokumentenebene (BG-20) muss einen Abschlagsbetrag (BT-92) haben." },
            { "BR-32", "Jeder Abschlag auf Dokumentenebene (BG-20) muss einen Steuerkategorie-Code (BT-95) enthalten." },
            { "BR-33", "Jeder Abschlag auf Dokumentenebene (BG-20) muss einen Grund (Text oder Code) haben." },
            { "BR-CO-05", "Der Code für den Abschlagsgrund (BT-98) und der Text für den Abschlagsgrund (BT-97) müssen dieselbe Art von Abschlag bezeichnen." },
            { "BR-CO-20", "Wenn eine Gruppe für den Rechnungszeitraum auf Positionsebene (BG-26) angelegt wird, muss darin zwingend mindestens das Startdatum (BT-134) ODER das Enddatum (BT-135) ausgefüllt sein." },
            { "BR-CO-21", "Jeder Abschlag auf Dokumentenebene (BG-20) muss einen Abschlagsgrund (Text / BT-97) oder einen Abschlagsgrund-Code (BT-98) oder beides enthalten." },

            { "BR-36", "Jeder Zuschlag auf Dokumentenebene (BG-21) muss einen Zuschlagsbetrag (BT-99) haben." },
            { "BR-37", "Jeder Zuschlag auf Dokumentenebene (BG-21) muss einen Steuerkategorie-Code (BT-102) enthalten." },
            { "BR-38", "Jeder Zuschlag auf Dokumentenebene (BG-21) muss einen Grund (Text oder Code) haben." },
            { "BR-CO-06", "Der Code für den Zuschlagsgrund (BT-105) und der Text für den Zuschlagsgrund (BT-104) müssen dieselbe Art von Zuschlag bezeichnen." },
            { "BR-CO-22", "Jeder Zuschlag auf Dokumentenebene (BG-21) muss einen Zuschlagsgrund (Text / BT-104) oder einen Zuschlagsgrund-Code (BT-105) oder beides enthalten." },

            { "BR-54", "Jede Produkteigenschaft (Item attribute / BG-32) muss einen Namen (BT-160) und einen Wert (BT-161) enthalten." },

            { "BR-FXEXT-Z-08", "Die Summenberechnung für die Steuerkategorie 'Zero Rated' schlägt fehl. Der berechnete Betrag weicht außerhalb der Toleranzgrenze vom angegebenen Betrag ab." },
            { "BR-FXEXT-S-08", "Die Summenberechnung für den Basisbetrag der Steuerkategorie 'Standard' weicht außerhalb der erlaubten Toleranzgrenze (0.01) von den Einzelpositionen ab." },
            { "BR-FXEXT-S-09", "Der berechnete Steuerbetrag für die Kategorie 'Standard' weicht außerhalb der Toleranzgrenze vom theoretischen Wert (Basisbetrag * Steuersatz / 100) ab." },

            { "BR-FXEXT-04", "Es wurde ein ungültiger Code für ein Artikel-Attribut verwendet. Es dürfen nur Werte aus der Codeliste UNTDED 6313 + Factur-X-Extension verwendet werden." },

            { "BR-CO-10", "Die Summe der Netto-Positionsbeträge (BT-106) muss der Summe aller einzelnen Netto-Positionsbeträge (BT-131) entsprechen." },
            { "BR-CO-11", "Die Summe der Abschläge auf Dokumentenebene (BT-107) muss der Summe aller einzelnen Dokumenten-Abschläge (BT-92) entsprechen." },
            { "BR-CO-12", "Die Summe der Zuschläge auf Dokumentenebene (BT-108) muss der Summe aller einzelnen Dokumenten-Zuschläge (BT-99) entsprechen." },
            { "BR-CO-13", "Der Netto-Gesamtbetrag der Rechnung (BT-109) muss der Summe aller Netto-Positionsbeträge (BT-131) abzüglich der Abschläge (BT-107) und zuzüglich der Zuschläge (BT-108) auf Dokumentenebene entsprechen." },
            { "BR-CO-14", "Der gesamte Steuerbetrag der Rechnung (BT-110) muss der Summe aller Steuerbeträge aus der Umsatzsteueraufschlüsselung (BT-117) entsprechen." },
            { "BR-CO-15", "Der Brutto-Rechnungsbetrag (BT-112) muss der Summe aus Netto-Gesamtbetrag (BT-109) und gesamtem Steuerbetrag (BT-110) entsprechen." },
            { "BR-CO-16", "Der fällige Zahlungsbetrag (BT-115) muss dem Brutto-Rechnungsbetrag (BT-112) abzüglich des bereits gezahlten Betrags (BT-113) zuzüglich des Rundungsbetrags (BT-114) entsprechen." },
            { "BR-CO-17", "Der Steuerbetrag einer Umsatzsteuerkategorie (BT-117) muss dem zu versteuernden Betrag (BT-116) mal Steuersatz (BT-119) / 100 entsprechen, auf zwei Nachkommastellen gerundet." },

            { "BR-DEC-12", "Die maximal zulässige Anzahl an Nachkommastellen für den Gesamtbetrag der Rechnungspositionen (BT-106) ist 2." },
            { "BR-DEC-13", "Die maximal zulässige Anzahl an Nachkommastellen für den Rechnungs-Nettobetrag (BT-109) ist 2." },
            { "BR-DEC-14", "Die maximal zulässige Anzahl an Nachkommastellen für den Brutto-Rechnungsbetrag (BT-112) ist 2." },

            { "BR-16", "Jede Rechnung muss mindestens eine Rechnungsposition (BG-25) enthalten." },
            { "BR-21", "Jede Rechnungsposition (BG-25) muss eine Positionskennung (BT-126) haben." },
            { "BR-22", "Jede Rechnungsposition muss die in Rechnung gestellte Menge (BT-129) enthalten." },
            { "BR-23", "Jede Rechnungsposition muss einen Code für die Mengeneinheit (BT-130) aufweisen (z.B. H87, C62)." },
            { "BR-24", "Jede Rechnungsposition muss einen Netto-Rechnungsbetrag (BT-131) enthalten." },
            { "BR-25", "Jede Rechnungsposition muss einen Namen für den Artikel / die Leistung (BT-153) enthalten." },

            { "BR-CO-23", "Jeder Abschlag auf Positionsebene (BG-27) muss einen Abschlagsgrund (Text / BT-139) oder einen Abschlagsgrund-Code (BT-140) oder beides enthalten." },

            { "BR-DEC-23", "Die maximal zulässige Anzahl an Nachkommastellen für den Netto-Positionsbetrag (BT-131) ist 2." },
            { "BR-DEC-24", "Die maximal zulässige Anzahl an Nachkommastellen für den Abschlagsbetrag auf Positionsebene (BT-136) ist 2." },

            { "BR-27", "Der Artikel-Nettopreis (BT-146) darf nicht negativ sein." },
            { "BR-28", "Der Artikel-Bruttopreis (BT-148) darf nicht negativ sein." },

            { "BR-06", "Die Rechnung muss den Namen des Verkäufers (BT-27) enthalten." },
            { "BR-07", "Die Rechnung muss den Namen des Käufers (BT-44) enthalten." },
            { "BR-08", "Die Rechnung muss die Postanschrift des Verkäufers (BG-5) enthalten." },
            { "BR-09", "Die Postanschrift des Verkäufers (BG-5) muss einen Ländercode (BT-40) enthalten." },
            { "BR-10", "Die Rechnung muss die Postanschrift des Käufers (BG-8) enthalten." },

            { "BR-49", "Jede Zahlungsanweisung (BG-16) muss einen Code für die Zahlungsart (BT-81) enthalten (z. B. 30 für Überweisung)." },
            { "BR-50", "Die Kennung des Zahlungskontos (IBAN / BT-84) muss angegeben werden, wenn Angaben zur Überweisung (BG-17) gemacht werden." },
            { "BR-51", "Die Kartennummer (BT-87) darf nach den Sicherheitsstandards für Kartenzahlungen nicht vollständig angegeben werden, höchstens ihre ersten 6 und letzten 4 Ziffern." },

            { "BR-57", "Jede Lieferanschrift (BG-15) muss einen Ländercode (BT-80) enthalten." },
            { "BR-61", "Wenn als Zahlungsart (BT-81) eine SEPA-Überweisung, eine lokale oder eine internationale Überweisung angegeben ist, muss die Kennung des Zahlungskontos (IBAN / BT-84) angegeben werden." },
            { "BR-62", "Die elektronische Adresse des Verkäufers (BT-34) muss eine Kennung ihres Schemas (schemeID) haben." },
            { "BR-63", "Die elektronische Adresse des Käufers (BT-49) muss eine Kennung ihres Schemas (schemeID) haben." },

            { "BR-DE-1", "Eine Rechnung muss Angaben zur Zahlungsanweisung (BG-16) enthalten." },
            { "BR-DE-13", "In der Rechnung dürfen Angaben zu höchstens einer der drei Gruppen Überweisung (BG-17), Kartenzahlung (BG-18) oder Lastschrift (BG-19) gemacht werden." },
            { "BR-DE-14", "Der Steuersatz jeder Umsatzsteuerkategorie (BT-119) muss angegeben werden." },

            { "BR-CO-25", "Ist der fällige Zahlungsbetrag (BT-115) positiv, muss das Fälligkeitsdatum (BT-9) oder die Zahlungsbedingungen (BT-20) angegeben werden." },

            { "BR-14", "Eine Rechnung muss den Gesamtbetrag einschließlich Umsatzsteuer (Brutto-Rechnungsbetrag / BT-112) haben." },
            { "BR-15", "Eine Rechnung muss den fälligen Zahlungsbetrag (BT-115) haben." },
            { "BR-CO-09", "Die Umsatzsteuer-Identifikationsnummern des Verkäufers (BT-31), des Steuervertreters (BT-63) und des Käufers (BT-48) müssen mit dem Ländercode nach ISO 3166-1 alpha-2 beginnen (z.B. DE; für Griechenland ist EL zulässig)." },
            { "BR-CO-04", "Jede Rechnungsposition (BG-25) muss einem Code der Umsatzsteuerkategorie (BT-151) zugeordnet sein." },

            { "BR-02", "Eine Rechnung muss eine Rechnungsnummer (BT-1) enthalten." },
            { "BR-18", "Wenn Angaben zum Steuervertreter (BG-11) gemacht werden, muss der Name des Steuervertreters (BT-62) zwingend angegeben werden." },
            { "BR-19", "Wenn der Verkäufer einen Steuervertreter (BG-11) hat, muss die Postanschrift des Steuervertreters (BG-12) angegeben werden." },

            { "BR-55", "Jeder Verweis auf eine vorausgegangene Rechnung (BG-3) muss die Nummer dieser Rechnung (BT-25) enthalten." },
            { "BR-56", "Jeder Steuervertreter des Verkäufers (BG-11) muss eine Umsatzsteuer-Identifikationsnummer (BT-63) haben." },

            { "BR-53", "Wenn in der Rechnung ein Code für die Steuerabrechnungswährung (BT-6) angegeben ist (abweichend von der Rechnungswährung), muss auch der Gesamtsteuerbetrag in dieser Abrechnungswährung (BT-111) angegeben werden." },
            { "BR-CO-18", "Eine Rechnung muss mindestens eine Umsatzsteueraufschlüsselung (BG-23) enthalten." },

            { "BR-E-08", "Steuerkategorie 'Steuerbefreit' (Code E): Der zu versteuernde Betrag (BT-116) muss der Summe der Netto-Positionsbeträge (BT-131) abzüglich der Abschläge (BT-92) und zuzüglich der Zuschläge (BT-99) auf Dokumentenebene dieser Kategorie entsprechen." },
            { "BR-AE-08", "Steuerkategorie 'Umkehrung der Steuerschuldnerschaft / Reverse Charge' (Code AE): Der zu versteuernde Betrag (BT-116) muss der Summe der Netto-Positionsbeträge (BT-131) abzüglich der Abschläge (BT-92) und zuzüglich der Zuschläge (BT-99) auf Dokumentenebene dieser Kategorie entsprechen." },
            { "BR-IC-08", "Steuerkategorie 'Innergesellschaftliche Lieferung' (Code K / IC): Der zu versteuernde Betrag (BT-116) muss der Summe der Netto-Positionsbeträge (BT-131) abzüglich der Abschläge (BT-92) und zuzüglich der Zuschläge (BT-99) auf Dokumentenebene dieser Kategorie entsprechen." },
            { "BR-O-08", "Steuerkategorie 'Außerhalb des Steueranwendungsbereichs' (Code O): Der zu versteuernde Betrag (BT-116) muss der Summe der Netto-Positionsbeträge (BT-131) abzüglich der Abschläge (BT-92) und zuzüglich der Zuschläge (BT-99) auf Dokumentenebene dieser Kategorie entsprechen." },
            { "BR-G-08", "Steuerkategorie 'Steuerbefreiter Export' (Code G): Der zu versteuernde Betrag (BT-116) muss der Summe der Netto-Positionsbeträge (BT-131) abzüglich der Abschläge (BT-92) und zuzüglich der Zuschläge (BT-99) auf Dokumentenebene dieser Kategorie entsprechen." },

            { "BR-S-02", "Eine Rechnung, die eine Position (BG-25) mit der Umsatzsteuer-Kategorie 'Standard' (BT-151, Code S) enthält, muss mindestens eines der folgenden Felder des Verkäufers aufweisen: die Umsatzsteuer-Identifikationsnummer (BT-31), die Steuernummer (BT-32) oder die USt-IdNr. des Steuervertreters (BT-63)." },

            { "BR-CO-09-Buyer", "Wenn 'Umkehrung der Steuerschuldnerschaft' (Reverse Charge) oder eine 'Innergesellschaftliche Lieferung' vorliegt, muss die USt-IdNr. des Käufers (BT-48) zwingend angegeben werden." },
            { "BR-AE-02", "Bei 'Reverse Charge' (Code AE) muss die Umsatzsteuer-Identifikationsnummer (USt-IdNr.) des Käufers (BT-48) vorhanden sein." },
            { "BR-AE-03", "Bei 'Reverse Charge' (Code AE) muss die Umsatzsteuer-Identifikationsnummer (USt-IdNr.) des Verkäufers (BT-31) oder die des Steuervertreters (BT-63) vorhanden sein." },
            { "BR-IC-02", "Bei einer 'Innergesellschaftlichen Lieferung' (Code K) muss die USt-IdNr. des Käufers (BT-48) zwingend angegeben werden." },

            { "BR-41", "Wenn für eine einzelne Rechnungsposition ein Abschlag (BG-27) gewährt wird, muss der Abschlagsbetrag (BT-136) zwingend angegeben werden." },
            { "BR-42", "Wenn für eine einzelne Rechnungsposition ein Abschlag (BG-27) gewährt wird, muss ein Grund (Text / BT-139 oder Code / BT-140) angegeben werden." },
            { "BR-43", "Wenn für eine einzelne Rechnungsposition ein Zuschlag (BG-28) berechnet wird, muss der Zuschlagsbetrag (BT-141) zwingend angegeben werden." },
            { "BR-44", "Wenn für eine einzelne Rechnungsposition ein Zuschlag (BG-28) berechnet wird, muss ein Grund (Text / BT-144 oder Code / BT-145) angegeben werden." },

            { "BR-52", "Wenn ein zusätzliches Referenzdokument (Anhänge, etc. / BG-24) mitgegeben wird, muss es eine Dokumentenkennung/Referenz (BT-122) besitzen." },

            { "BR-CO-26", "Damit der Käufer den Lieferanten automatisch identifizieren kann, muss mindestens eines der folgenden Felder des Verkäufers vorhanden sein: die Kennung (BT-29), die amtliche Registrierungskennung (Handelsregister-Nr. / BT-30) oder die Umsatzsteuer-Identifikationsnummer (BT-31)." },
            { "BR-CO-27", "Entweder die IBAN oder eine proprietäre Kontokennung (BT-84) muss angegeben werden." },
            { "BR-FX-EN-04", "Das Liefer-/Leistungsdatum fehlt. Wenn es sich nicht um eine Anzahlungsrechnung handelt, muss entweder das tatsächliche Lieferdatum (BT-72), der Rechnungszeitraum (BG-14) oder der Positionszeitraum (BG-26) angegeben werden. Falls kein Lieferdatum existiert, muss aus technischen Gründen zumindest das Lieferland (BT-80) angegeben werden." }
        };

        /// <summary>
        /// Takes the rule id exactly as the validator reports it, together with that rule's English
        /// message, and returns the text to show. The German text from the dictionary is used when
        /// the id is present; otherwise the English input comes back untouched. For example,
        /// "BR-16" yields the sentence that every invoice needs at least one invoice line, while an
        /// unlisted id such as "BR-99" yields whatever English text was passed in. Callers can
        /// therefore use this on every reported rule without checking coverage first.
        /// </summary>
        public static string GetGermanErrorMessage(string ruleId, string originalEnglishText)
        {
            // Lookup uses the dictionary's default comparer, an exact, case-sensitive ordinal
            // match. Ids like "br-16" or "BR-16 " with a trailing space therefore miss and fall
            // back to English. The key "BR-CO-09-Buyer" is only found when a caller passes that
            // exact string; a plain "BR-CO-09" gets the ISO 3166-1 country-prefix text instead. A
            // null ruleId makes TryGetValue throw ArgumentNullException, so callers must pass a
            // non-null id.
            if (ErrorMessagesDe.TryGetValue(ruleId, out var germanText))
            {
                // Every stored value is a non-empty literal, so the coalesce only matters if a
                // null value is ever added. It keeps a successful lookup from returning null.
                return germanText ?? string.Empty;
            }
            // Reached for any id without an entry. The English text is returned as given,
            // including empty or null input, so a missing translation shows the validator's
            // original wording instead of losing the message.
            return originalEnglishText;
        }
    }
}
