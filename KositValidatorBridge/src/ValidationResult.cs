/*
 * Plain result holder filled by KositCliValidatorService; Message defaults to empty.
 */
namespace ZugferdAddIn.ValidatorBridge
{
    public class ValidationResult
    {
        public bool IsAcceptable { get; set; }
        public bool HasWarnings { get; set; }
        public string Message { get; set; } = string.Empty;
    }
}
