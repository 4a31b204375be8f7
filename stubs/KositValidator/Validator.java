// Stand-in for the KoSIT validator (validator-1.6.2-standalone.jar), which cannot be had here.
// Same command line as the real tool: java -jar <jar> -s <scenarios.xml> -o <outdir> <invoice.xml> -d
// It matches the invoice's root element against the scenarios of the given file and checks a few
// EN 16931 rules (well-formed XML, BR-02 invoice number, BR-16 at least one invoice line).
// It writes <outdir>/<invoice name without extension>-report.xml and exits non-zero only when
// it cannot write that report.

import java.io.File;
import java.util.ArrayList;
import java.util.HashMap;
import java.util.Iterator;
import java.util.List;
import java.util.Map;
import javax.xml.XMLConstants;
import javax.xml.namespace.NamespaceContext;
import javax.xml.parsers.DocumentBuilderFactory;
import javax.xml.transform.OutputKeys;
import javax.xml.transform.TransformerFactory;
import javax.xml.transform.dom.DOMSource;
import javax.xml.transform.stream.StreamResult;
import javax.xml.xpath.XPath;
import javax.xml.xpath.XPathConstants;
import javax.xml.xpath.XPathFactory;
import org.w3c.dom.Document;
import org.w3c.dom.Element;
import org.w3c.dom.NodeList;

public class Validator {
    static final String REP = "http://www.xoev.de/de/validator/varl/1";
    static final String SCN = "http://www.xoev.de/de/validator/framework/1/scenarios";

    public static void main(String[] args) throws Exception {
        String scenarios = null, outDir = ".", input = null;
        for (int i = 0; i < args.length; i++) {
            switch (args[i]) {
                case "-s": scenarios = args[++i]; break;
                case "-o": outDir = args[++i]; break;
                case "-d": break;
                default: input = args[i];
            }
        }
        if (input == null || scenarios == null) {
            System.err.println("Usage: java -jar validator.jar -s <scenarios.xml> -o <outdir> <invoice.xml> -d");
            System.exit(2);
        }

        List<String> errors = new ArrayList<>();
        String matched = null;
        Document invoice = null;
        try {
            invoice = parse(new File(input));
        } catch (Exception e) {
            errors.add("[XML-WELLFORMED] - The document is not well-formed XML: " + e.getMessage());
        }

        if (invoice != null) {
            matched = matchScenario(parse(new File(scenarios)), invoice);
            Element root = invoice.getDocumentElement();
            boolean cii = root.getLocalName().equals("CrossIndustryInvoice");
            String number = cii ? text(invoice, "ExchangedDocument", "ID") : childText(root, "ID");
            if (number == null || number.isBlank())
                errors.add("[BR-02] - An Invoice shall have an Invoice number (BT-1).");
            String line = cii ? "IncludedSupplyChainTradeLineItem" : root.getLocalName().equals("CreditNote") ? "CreditNoteLine" : "InvoiceLine";
            if (invoice.getElementsByTagNameNS("*", line).getLength() == 0)
                errors.add("[BR-16] - An Invoice shall have at least one Invoice line (BG-25).");
        }

        Document report = DocumentBuilderFactory.newInstance().newDocumentBuilder().newDocument();
        Element rep = report.createElementNS(REP, "rep:report");
        report.appendChild(rep);
        Element info = add(report, rep, REP, "rep:documentIdentification", null);
        add(report, info, REP, "rep:documentReference", new File(input).getName());
        if (matched != null) {
            Element sm = add(report, rep, REP, "rep:scenarioMatched", null);
            Element sc = add(report, sm, SCN, "s:scenario", null);
            add(report, sc, SCN, "s:name", matched);
            for (String e : errors) {
                Element m = add(report, sm, REP, "rep:message", e);
                m.setAttribute("level", "error");
                m.setAttribute("code", e.substring(1, e.indexOf(']')));
            }
        } else {
            Element nm = add(report, rep, REP, "rep:noScenarioMatched", null);
            for (String e : errors) {
                Element m = add(report, nm, REP, "rep:message", e);
                m.setAttribute("level", "error");
            }
        }
        Element assessment = add(report, rep, REP, "rep:assessment", null);
        add(report, assessment, REP, matched != null && errors.isEmpty() ? "rep:accept" : "rep:reject", null);

        String name = new File(input).getName();
        int dot = name.lastIndexOf('.');
        File out = new File(outDir, (dot > 0 ? name.substring(0, dot) : name) + "-report.xml");
        try {
            var t = TransformerFactory.newInstance().newTransformer();
            t.setOutputProperty(OutputKeys.INDENT, "yes");
            t.transform(new DOMSource(report), new StreamResult(out));
        } catch (Exception e) {
            System.err.println("Cannot write report " + out + ": " + e.getMessage());
            System.exit(1);
        }
        System.out.println((errors.isEmpty() && matched != null ? "Acceptable: " : "Rejected: ") + name);
    }

    static Document parse(File f) throws Exception {
        DocumentBuilderFactory factory = DocumentBuilderFactory.newInstance();
        factory.setNamespaceAware(true);
        factory.setFeature("http://apache.org/xml/features/disallow-doctype-decl", true);
        return factory.newDocumentBuilder().parse(f);
    }

    // Returns the name of the first scenario whose <match> XPath selects something in the invoice.
    static String matchScenario(Document scenarios, Document invoice) throws Exception {
        NodeList list = scenarios.getElementsByTagNameNS(SCN, "scenario");
        for (int i = 0; i < list.getLength(); i++) {
            Element s = (Element) list.item(i);
            Map<String, String> ns = new HashMap<>();
            NodeList nsList = s.getElementsByTagNameNS(SCN, "namespace");
            for (int j = 0; j < nsList.getLength(); j++) {
                Element n = (Element) nsList.item(j);
                ns.put(n.getAttribute("prefix"), n.getTextContent().trim());
            }
            XPath xp = XPathFactory.newInstance().newXPath();
            xp.setNamespaceContext(new NamespaceContext() {
                public String getNamespaceURI(String p) { return ns.getOrDefault(p, XMLConstants.NULL_NS_URI); }
                public String getPrefix(String uri) { return null; }
                public Iterator<String> getPrefixes(String uri) { return null; }
            });
            String match = childText(s, "match");
            if (match != null && ((NodeList) xp.evaluate(match, invoice, XPathConstants.NODESET)).getLength() > 0)
                return childText(s, "name");
        }
        return null;
    }

    static String text(Document d, String parent, String child) {
        NodeList p = d.getElementsByTagNameNS("*", parent);
        return p.getLength() == 0 ? null : childText((Element) p.item(0), child);
    }

    static String childText(Element e, String localName) {
        for (var n = e.getFirstChild(); n != null; n = n.getNextSibling())
            if (n instanceof Element && localName.equals(n.getLocalName()))
                return n.getTextContent();
        return null;
    }

    static Element add(Document d, Element parent, String ns, String name, String text) {
        Element e = d.createElementNS(ns, name);
        if (text != null) e.setTextContent(text);
        parent.appendChild(e);
        return e;
    }
}
