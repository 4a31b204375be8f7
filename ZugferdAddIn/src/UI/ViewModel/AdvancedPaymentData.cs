/*
 * Holds the working list of advance payments. Callers can change the public list directly or use
 * the helpers, which add a given item or a default one, remove an item by reference, or clear the
 * list. None of them raise property-change notifications.
 */
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn
{
    public class AdvancedPaymentData : ObservableObject
    {
        public List<AdvancedPaymentItem> AdvancedPayments = new List<AdvancedPaymentItem>();

        public void AddAdvancedPayment(AdvancedPaymentItem newPayment)
        {
            AdvancedPayments.Add(newPayment);
        }

        public void CreateAndAddAdvancedPayment()
        {
            AdvancedPaymentItem newPayment = new AdvancedPaymentItem();
            AdvancedPayments.Add(newPayment);
        }

        public void RemoveAdvancedPayment(AdvancedPaymentItem itemToDelete)
        {
            // AdvancedPaymentItem does not override Equals, so this removes the first entry that
            // is the same instance. It does nothing if that instance is absent.
            AdvancedPayments.Remove(itemToDelete);
        }

        public void ResetAdvancedPaymentData()
        {
            AdvancedPayments.Clear();
        }
    }
}
