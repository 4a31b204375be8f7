/*
 * A data holder for one additional charge. A new item starts with ID 1, empty text, zero amounts,
 * and 19 as both its VAT rate and its VAT category code.
 */
namespace ZugferdAddIn
{
    public class AdditionalChargeItem
    {
        public int ChargeID { get; set; } = 1;
        public string ChargeType { get; set; } = String.Empty;       
        public decimal ChargeAmount { get; set; }
        public decimal ChargeBasePrice { get; set; }
        public decimal ChargePercentage { get; set; }
        public decimal ChargeVAT {  get; set; } = 19;
        public int ChargeVATCategoryCode { get; set; } = 19;
        public string ChargeReason { get; set; } = String.Empty;
        public string ReasonCode { get; set; } = String.Empty;
    }
}
