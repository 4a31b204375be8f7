/*
 * Holds the invoice figures gathered for export: header totals, a list of InvoiceLineItem rows and
 * three VAT tables keyed by int. Of these, FillExportInvoiceData.GetDataFromExcelSheet fills only
 * TotalPrepaidAmount, RoundingAmount and LineItems; the other totals keep their defaults.
 */
using System.Collections.Generic;
using ZugferdAddIn.UI;

namespace ZugferdAddIn
{
    public class ExportInvoiceData
    {
        // Gesamtbeträge
        public decimal LineTotalAmount { get; set; }
        public decimal AllowanceTotalAmount { get; set; }
        public decimal ChargeTotalAmount { get; set; }
        public decimal TotalPrepaidAmount { get; set; }
        public decimal GrandTotalAmount { get; set; }
        public decimal DuePayableAmount { get; set; }
        /// <summary>
        /// Nullable so a blank rounding cell stays distinct from a rounding of zero; the sheet
        /// reader sets null when D4 is empty.
        /// </summary>
        public decimal? RoundingAmount { get; set; }
        public decimal TotalAdvancedPaymentAmount { get; set; }

        // Positionen
        public List<InvoiceLineItem> LineItems { get; set; } = new List<InvoiceLineItem>();

        // Steuerinformationen
        public Dictionary<int, decimal> TotalVATAmounts { get; set; } = new Dictionary<int, decimal>
        {
            { 19, 0M }, { 7, 0M }, { 5, 0M }, { 20, 0M }, { 11, 0M }
        };

        /// <summary>
        /// All three VAT tables start with the same five keys, so indexer reads of those keys
        /// succeed; any other key throws KeyNotFoundException until it is added.
        /// </summary>
        public Dictionary<int, string> DocumentVATReasonText { get; set; } = new Dictionary<int, string>
        {
            { 19, string.Empty }, { 7, string.Empty }, { 5, string.Empty }, { 20, string.Empty }, { 11, string.Empty }
        };

        public Dictionary<int, decimal> TotalVATBaseAmounts { get; set; } = new Dictionary<int, decimal>
        {
            { 19, 0M }, { 7, 0M }, { 5, 0M }, { 20, 0M }, { 11, 0M }
        };
    }

    public sealed class InvoiceLineItem
    {
        public string POS { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public decimal Quantity { get; set; }
        public string QuantityCodes { get; set; } = string.Empty;
        public decimal UnitPrice { get; set; }
        public decimal BasisTotalPrice { get; set; }
        public decimal VATAmount { get; set; }
        public decimal VATRate { get; set; }
        /// <summary>
        /// Defaults to 19, one of the seeded VAT table keys; the sheet reader overwrites it with
        /// the key it looks up.
        /// </summary>
        public int VATCategoryCode { get; set; } = 19;
        public string VATReasonText { get; set; } = string.Empty;
        public decimal GrandTotalPrice { get; set; }
        public string Description { get; set; } = string.Empty;
        public string Category { get; set; } = string.Empty;
        public string SubCategory { get; set; } = string.Empty;
        /// <summary>
        /// Unlike the other strings this has no initializer, so it stays null; the sheet reader
        /// does not set it.
        /// </summary>
        public string ArticleNumber { get; set; }
    }
}
