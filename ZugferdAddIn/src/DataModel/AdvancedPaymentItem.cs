/*
 * A data holder for one advance payment. The date and amount stay null until they are set, while
 * VATRate and TaxCategoryCodeKey both start at 19.
 */
namespace ZugferdAddIn
{
    public class AdvancedPaymentItem
    {
        public string Name { get; set; } = String.Empty;
        public int AdvancedPaymentID { get; set; }
        public DateTime? PaymentDate { get; set; }
        public decimal? PaymentAmount { get; set; }
        public decimal VATRate { get; set; } = 19;
        public int TaxCategoryCodeKey { get; set; } = 19;
        public string InvoiceNumber { get; set; } = String.Empty;       
        public string AdditionalText { get; set; } = String.Empty;
    }
}
