using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZugferdAddIn.GAEB
{
    /// <summary>
    /// Document object storing all GAEB values.
    /// </summary>
    public class GAEBDocument
    {
        /// <summary>
        /// Items are reached only through groups; GetAllItems flattens them.
        /// </summary>
        public List<GAEBGroup> TopLevelGroups { get; set; } = new List<GAEBGroup>();
        public string? Waehrung = "EUR";
        public string OzMaske { get; set; } = "";
        /// <summary>
        /// Segment lengths used by FormatOZ; an empty list disables formatting.
        /// </summary>
        public List<int> OzStrukturLaengen { get; set; } = new List<int>();
        public GAEBTYPE GAEBFileType { get; set; }

        // Helper method for the Excel Add-In, to retrieve all grouped items of a GAEB file in a simple list
        public List<GAEBItem> GetAllItems()
        {
            // Depth-first: each group's own items come before its subgroups' items. The list holds
            // the same item objects, so changing them changes this document; the XML merge relies
            // on this.
            List<GAEBItem> allItems = new List<GAEBItem>();
            foreach (GAEBGroup group in TopLevelGroups)
            {
                CollectItems(group, allItems);
            }
            return allItems;
        }

        /// <summary>
        /// Formats an OZ string using the structural mask from the document to ensure consistency.
        /// </summary>
        public string FormatOZ(string rawOz)
        {
            // Without a mask, or for blank input, the value is returned unchanged.
            if (OzStrukturLaengen == null || OzStrukturLaengen.Count == 0 || string.IsNullOrWhiteSpace(rawOz))
                return rawOz;

            try
            {
                StringBuilder sb = new StringBuilder();
                int startIndex = 0;
                // Example: lengths [2,2,4] and "01020003" give "01.02.0003"; "0102" stops early as
                // "01.02"; "010200030" appends the rest as "01.02.0003.0".
                foreach (int len in OzStrukturLaengen)
                {
                    if (startIndex >= rawOz.Length) break;
                    int actualLen = Math.Min(len, rawOz.Length - startIndex);
                    string part = rawOz.Substring(startIndex, actualLen);

                    if (sb.Length > 0) sb.Append(".");
                    sb.Append(part);
                    startIndex += actualLen;
                }
                if (startIndex < rawOz.Length)
                {
                    sb.Append(".").Append(rawOz.Substring(startIndex));
                }

                return sb.ToString();
            }
            catch
            {
                // A negative length in the mask makes Substring throw and ends up here.
                return rawOz; // Fallback on error
            }
        }

        private void CollectItems(GAEBGroup group, List<GAEBItem> list)
        {
            list.AddRange(group.Items);
            foreach (GAEBGroup sub in group.SubGroups)
            {
                CollectItems(sub, list);
            }
        }

        /// <summary>
        /// A recursive BoQ group node.
        /// </summary>
        public class GAEBGroup
        {
            public string? Titel { get; set; }
            /// <summary>
            /// The kind of this group node (e.g. "root", "group").
            /// </summary>
            public string ElementType { get; set; }
            public decimal? Gesamtpreis { get; set; }
            /// <summary>
            /// OZ (Ordnungszahl) number of this BoQ category
            /// </summary>
            public string? OZ { get; set; }
            public List<GAEBGroup> SubGroups { get; set; } = new List<GAEBGroup>();
            public List<GAEBItem> Items { get; set; } = new List<GAEBItem>();
        }
    }

    /// <summary>
    /// Single GAEB item (module).
    /// </summary>
    public class GAEBItem
    {

        /// <summary>
        /// Ordnungszahl (OZ), number of this item in the current BoQ structure context.
        /// </summary>
        public string Ordnungszahl { get; set; }
        public string Kurztext { get; set; }
        public string Langtext { get; set; }
        public string Einheit { get; set; }
        public decimal? Menge { get; set; }
        public decimal? Preis { get; set; }
        public bool IsSumme { get; set; } = false;
        /// <summary>
        /// Specifies, what kind of item this actually is.
        /// </summary>
        public GAEBItemType Typ { get; set; }

        /// <summary>
        /// Setting true switches Typ to Hinweis; setting false leaves Typ unchanged.
        /// </summary>
        public bool IsHinweis
        {
            get { return Typ == GAEBItemType.Hinweis; }
            set { if (value) Typ = GAEBItemType.Hinweis; }
        }
        public string? SummenText { get; set; }
        /// <summary>
        /// Bidder-specific text supplement for this item.
        /// </summary>
        public string? Bietertextergaenzung { get; set; }
        public decimal? Gesamtpreis { get; set; }

        /// <summary>
        /// Dictionary that can contain additional XML data for this item (name and value pairs).
        /// Used for storing XML data that cannot be mapped directly in <see cref="GAEBItem"/>.
        /// </summary>
        public Dictionary<string, string> AdditionalData { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Teilmengen (sub-quantities) of this item.
        /// </summary>
        public List<GAEBSubCalculation> Teilmengen { get; set; } = new List<GAEBSubCalculation>();
    }

    /// <summary>
    /// Represents a sub-quantity (Teilmenge) within a GAEB item.
    /// </summary>
    public class GAEBSubCalculation
    {
        /// <summary>Description of the sub-quantity.</summary>
        public string? Bezeichnung { get; set; }

        /// <summary>Quantity for this sub-quantity.</summary>
        public decimal Menge { get; set; }

        /// <summary>Unit for this sub-quantity (e.g., "Stck", "St", "m²", "m³").</summary>
        public string? Einheit { get; set; }
    }
}
