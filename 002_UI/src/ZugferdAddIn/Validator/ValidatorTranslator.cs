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

            { "BR-CO-10", "Der Netto-Gesamtbetrag der Rechnung (BT-109) muss der Summe aller Netto-Positionen plus Zuschlägen minus Abschlägen entsprechen." },
            { "BR-CO-11", "Der zu zahlende Rechnungsbetrag (BT-112) muss der Summe aus Netto-Gesamtbetrag (BT-109) und den gesamten Steuerbeträgen (BT-110) entsprechen." },
            { "BR-CO-12", "Der fällige Zahlungsbetrag (BT-115) muss dem Brutto-Rechnungsbetrag (BT-112) abzüglich bereits geleisteter Vorauszahlungen (BT-113) entsprechen." },
            { "BR-CO-13", "Der Gesamtbetrag der Rechnungspositionen (BT-106) muss exakt der Summe aller einzelnen Netto-Positionsbeträge (BT-131) entsprechen." },
            { "BR-CO-14", "Der Gesamtbetrag der Abschläge auf Dokumentenebene (BT-107) muss der Summe aller einzelnen Dokumenten-Abschläge (BT-92) entsprechen." },
            { "BR-CO-15", "Der Gesamtbetrag der Zuschläge auf Dokumentenebene (BT-108) muss der Summe aller einzelnen Dokumenten-Zuschläge (BT-99) entsprechen." },
            { "BR-CO-16", "Jede Rechnung muss den gesamten Steuerbetrag der Rechnung (BT-110) ausweisen." },
            { "BR-CO-17", "Der gesamte Steuerbetrag der Rechnung (BT-110) muss der Summe aller Steuerbeträge aus der Umsatzsteueraufschlüsselung (BT-117) entsprechen." },

            { "BR-DEC-12", "Die maximal zulässige Anzahl an Nachkommastellen für den Gesamtbetrag der Rechnungspositionen (BT-106) ist 2." },
            { "BR-DEC-13", "Die maximal zulässige Anzahl an Nachkommastellen für den Rechnungs-Nettobetrag (BT-109) ist 2." },
            { "BR-DEC-14", "Die maximal zulässige Anzahl an Nachkommastellen für den Brutto-Rechnungsbetrag (BT-112) ist 2." },

            { "BR-16", "Jede Rechnung muss mindestens eine Rechnungsposition (BG-25) enthalten." },
            { "BR-21", "Jede Rechnungsposition muss einen Namen für den Artikel / die Leistung (BT-153) enthalten." },
            { "BR-22", "Jede Rechnungsposition muss die in Rechnung gestellte Menge (BT-129) enthalten." },
            { "BR-23", "Jede Rechnungsposition muss einen Code für die Mengeneinheit (BT-130) aufweisen (z.B. H87, C62)." },
            { "BR-24", "Jede Rechnungsposition muss einen Netto-Rechnungsbetrag (BT-131) enthalten." },
            { "BR-25", "Jede Rechnungsposition muss einen Artikel-Nettopreis (Preis pro Einheit / BT-146) ausweisen." },

            { "BR-CO-23", "Eine Rechnungsposition darf entweder nur auf eine Bestellung (BT-132) ODER auf einen Verkaufsauftrag (BT-133) verweisen, nicht auf beides gleichzeitig." },

            { "BR-DEC-23", "Die maximal zulässige Anzahl an Nachkommastellen für den Netto-Positionsbetrag (BT-131) ist 2." },
            { "BR-DEC-24", "Die maximal zulässige Anzahl an Nachkommastellen für den in Rechnung gestellten Mengenwert (BT-129) ist 4." },

            { "BR-27", "Der Netto-Positionsbetrag (BT-131) muss dem Artikel-Nettopreis (BT-146) geteilt durch die Preis-Basismenge (BT-149) multipliziert mit der berechneten Menge (BT-129) entsprechen (inkl. eventueller Positions-Auf/Abschläge)." },
            { "BR-28", "Der Artikel-Nettopreis (BT-146) darf nicht negativ sein." },

            { "BR-06", "Die Rechnung muss den Namen des Verkäufers (BT-27) enthalten." },
            { "BR-07", "Die Postanschrift des Verkäufers muss einen Ländercode (BT-40) enthalten." },
            { "BR-08", "Die Rechnung muss die Postanschrift des Verkäufers (BG-5) enthalten." },
            { "BR-09", "Die Postanschrift des Käufers muss einen Ländercode (BT-55) enthalten." },
            { "BR-10", "Die Rechnung muss die Postanschrift des Käufers (BG-8) enthalten." },

            { "BR-49", "Das Fälligkeitsdatum der Zahlung (BT-9) darf nicht vor dem Rechnungsdatum (BT-2) liegen." },
            { "BR-50", "Ein Zahlungskonto (IBAN / BT-84) muss angegeben werden, wenn die Zahlungsart (BT-81) eine Überweisung oder Lastschrift ist (z.B. Code 30, 48, 58, 59)." },
            { "BR-51", "Die Kennung des Zahlungskontos (IBAN / BT-84) ist ungültig. Sie muss den formalen Anforderungen einer IBAN entsprechen." },

            { "BR-57", "Jede Zahlungsanweisung (BG-16) muss einen gültigen Code für die Zahlungsart (BT-81) enthalten (z. B. 30 für Überweisung)." },
            { "BR-61", "Eine Mandatsreferenz (BT-89) muss zwingend angegeben werden, wenn als Zahlungsart 'Lastschrift' (Code 59) gewählt wurde." },
            { "BR-62", "Der Name des Zahlungsempfängers (BT-59) muss angegeben werden, wenn Zahlungsdaten vorhanden sind, der Zahlungsempfänger aber nicht mit dem Verkäufer (BT-27) identisch ist." },
            { "BR-63", "Die Kennung des Zahlungsdienstleisters (BIC / BT-86) darf nicht leer sein, wenn sie in der Rechnung mitgeschickt wird." },

            { "BR-DE-1", "Eine Leitweg-ID (Käuferreferenz / BT-10) muss zwingend angegeben werden." },
            { "BR-DE-13", "In der Rechnung muss mindestens eines der folgenden Elemente vorhanden sein: Bankverbindung, Zahlungsbedingungen, oder eine Direktbuchung (Kreditkarte/Mandat)." },
            { "BR-DE-14", "Das Element 'Payment terms' (Zahlungsbedingungen / BT-20) darf maximal eine Länge von 300 Zeichen haben." },

            { "BR-CO-25", "Wenn als Zahlungsart eine Bankkarte/Kreditkarte angegeben ist (Code 48, 54, 55), muss die primäre Kontonummer / Kartennummer (BT-87) angegeben werden." },

            { "BR-14", "Eine Rechnung muss den Gesamtbetrag einschließlich Umsatzsteuer (Brutto-Rechnungsbetrag / BT-112) haben." },
            { "BR-15", "Eine Rechnung muss den fälligen Zahlungsbetrag (BT-115) haben." },
            { "BR-CO-09", "Die Umsatzsteuer-Identifikationsnummern des Verkäufers (BT-31), des Steuervertreters (BT-63) und des Käufers (BT-48) müssen mit dem Ländercode nach ISO 3166-1 alpha-2 beginnen (z.B. DE; für Griechenland ist EL zulässig)." },
            { "BR-CO-04", "Wenn die Rechnung eine andere Währung als die lokale Steuerwährung hat, muss der Steuerbetrag in der Abrechnungswährung (BT-111) und ein gültiger Währungscode (BT-6) mitgegeben werden." },

            { "BR-02", "Eine Rechnung muss eine Rechnungsnummer (BT-1) enthalten." },
            { "BR-18", "Wenn Angaben zum Steuervertreter (BG-11) gemacht werden, muss der Name des Steuervertreters (BT-62) zwingend angegeben werden." },
            { "BR-19", "Wenn Angaben zum Steuervertreter (BG-11) gemacht werden, muss dessen Umsatzsteuer-Identifikationsnummer (BT-63) zwingend angegeben werden." },

            { "BR-55", "Wenn eine Postanschrift für den Verkäufer (BG-5) angegeben ist, muss diese einen Ländercode (BT-40) enthalten." },
            { "BR-56", "Wenn eine Postanschrift für den Käufer (BG-8) angegeben ist, muss diese einen Ländercode (BT-55) enthalten." },

            { "BR-53", "Wenn in der Rechnung ein Code für die Steuerabrechnungswährung (BT-6) angegeben ist (abweichend von der Rechnungswährung), muss auch der Gesamtsteuerbetrag in dieser Abrechnungswährung (BT-111) angegeben werden." },
            { "BR-CO-18", "Wenn auf eine vorherige Rechnung verwiesen wird (z.B. bei Storno/Korrektur / BG-3), muss zwingend die Rechnungsnummer der Vorgängerrechnung (BT-125) angegeben werden." },

            { "BR-E-08", "Steuerkategorie 'Steuerbefreit' (Code E): Es muss zwingend ein Text für den Steuerbefreiungsgrund (BT-120) oder ein Code für den Steuerbefreiungsgrund (BT-121) angegeben werden." },
            { "BR-AE-08", "Steuerkategorie 'Umkehrung der Steuerschuldnerschaft / Reverse Charge' (Code AE): Es muss zwingend ein Text (BT-120) oder ein Code (BT-121) für diesen Grund angegeben werden." },
            { "BR-IC-08", "Steuerkategorie 'Innergesellschaftliche Lieferung' (Code K / IC): Es muss zwingend ein Text (BT-120) oder ein Code (BT-121) für diesen Grund angegeben werden." },
            { "BR-O-08", "Steuerkategorie 'Außerhalb des Steueranwendungsbereichs' (Code O): Es muss zwingend ein Text (BT-120) oder ein Code (BT-121) für diesen Grund angegeben werden." },
            { "BR-G-08", "Steuerkategorie 'Steuerbefreiter Export' (Code G): Es muss zwingend ein Text (BT-120) oder ein Code (BT-121) für diesen Grund angegeben werden." },

            { "BR-S-02", "Eine Rechnung, die eine Position (BG-25) mit der Umsatzsteuer-Kategorie 'Standard' (BT-151, Code S) enthält, muss mindestens eines der folgenden Felder des Verkäufers aufweisen: die Umsatzsteuer-Identifikationsnummer (BT-31), die Steuernummer (BT-32) oder die USt-IdNr. des Steuervertreters (BT-63)." },

            { "BR-CO-09-Buyer", "Wenn 'Umkehrung der Steuerschuldnerschaft' (Reverse Charge) oder eine 'Innergesellschaftliche Lieferung' vorliegt, muss die USt-IdNr. des Käufers (BT-48) zwingend angegeben werden." },
            { "BR-AE-02", "Bei 'Reverse Charge' (Code AE) muss die Umsatzsteuer-Identifikationsnummer (USt-IdNr.) des Käufers (BT-48) vorhanden sein." },
            { "BR-AE-03", "Bei 'Reverse Charge' (Code AE) muss die Umsatzsteuer-Identifikationsnummer (USt-IdNr.) des Verkäufers (BT-31) oder die des Steuervertreters (BT-63) vorhanden sein." },
            { "BR-IC-02", "Bei einer 'Innergesellschaftlichen Lieferung' (Code K) muss die USt-IdNr. des Käufers (BT-48) zwingend angegeben werden." },

            { "BR-41", "Wenn für eine einzelne Rechnungsposition ein Abschlag (BG-27) gewährt wird, muss der Abschlagsbetrag (BT-136) zwingend angegeben werden." },
            { "BR-42", "Wenn für eine einzelne Rechnungsposition ein Abschlag (BG-27) gewährt wird, muss ein Grund (Text oder Code / BT-137) angegeben werden." },
            { "BR-43", "Wenn für eine einzelne Rechnungsposition ein Zuschlag (BG-28) berechnet wird, muss der Zuschlagsbetrag (BT-141) zwingend angegeben werden." },
            { "BR-44", "Wenn für eine einzelne Rechnungsposition ein Zuschlag (BG-28) berechnet wird, muss ein Grund (Text oder Code / BT-142) angegeben werden." },

            { "BR-52", "Wenn ein zusätzliches Referenzdokument (Anhänge, etc. / BG-24) mitgegeben wird, muss es eine Dokumentenkennung/Referenz (BT-122) besitzen." },

            { "BR-CO-26", "Damit der Käufer den Lieferanten automatisch identifizieren kann, muss mindestens eines der folgenden Felder des Verkäufers vorhanden sein: die Kennung (BT-29), die amtliche Registrierungskennung (Handelsregister-Nr. / BT-30) oder die Umsatzsteuer-Identifikationsnummer (BT-31)." },
            { "BR-CO-27", "Entweder die IBAN oder eine proprietäre Kontokennung (BT-84) muss angegeben werden." },
            { "BR-FX-EN-04", "Das Liefer-/Leistungsdatum fehlt. Wenn es sich nicht um eine Anzahlungsrechnung handelt, muss entweder das tatsächliche Lieferdatum (BT-72), der Rechnungszeitraum (BG-14) oder der Positionszeitraum (BG-26) angegeben werden. Falls kein Lieferdatum existiert, muss aus technischen Gründen zumindest das Lieferland (BT-80) angegeben werden." }
        };

        public static string GetGermanErrorMessage(string ruleId, string originalEnglishText)
        {
            if (ErrorMessagesDe.TryGetValue(ruleId, out var germanText))
            {
                return germanText ?? string.Empty;
            }
            return originalEnglishText;
        }
    }
}
