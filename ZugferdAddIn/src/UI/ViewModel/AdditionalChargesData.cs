/*
 * Holds the working list of additional charges. Callers can change the public list directly or use
 * the helpers, which add a given item or a default one, remove an item by reference, or clear the
 * list. None of them raise property-change notifications.
 */
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn
{
    public class AdditionalChargesData : ObservableObject
    {
        public List<AdditionalChargeItem> AdditionalCharges = new List<AdditionalChargeItem>();

        public void AddAdditionalCharge(AdditionalChargeItem newCharge)
        {
            AdditionalCharges.Add(newCharge);
        }

        public void RemoveAdditionalCharge(AdditionalChargeItem itemToDelete)
        {
            // AdditionalChargeItem does not override Equals, so this removes the first entry that
            // is the same instance. It does nothing if that instance is absent.
            AdditionalCharges.Remove(itemToDelete);
        }

        public void CreateAndAddAdditionalCharge()
        {
            AdditionalChargeItem newCharge = new AdditionalChargeItem();
            AdditionalCharges.Add(newCharge);
        }

        public void ResetAdditionalCharges()
        {
            AdditionalCharges.Clear();
        }
    }
}
