using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// COM contract for one purchase order line. Numbers are single-precision floats, so amounts
    /// carry only about seven significant digits.
    /// </summary>
    [Guid("4D538CDD-7250-439f-9677-DE1115A9C818")]
    [ComVisible(true)]
    public interface IPurchaseOrderLineItem
    {
        string GetPOLineID();
        string GetPOItemID();
        string GetTaxCode();
        string GetItemName();
        string GetUnitOfMeasure();
        float GetQuantity();
        float GetRate();
        float GetAmount();
        float GetDiscountPercent();
        float GetDiscountAmount();
        string GetInventTransID();

        void SetPOLineID(string poLineID);
        void SetPOItemID(string poItemID);
        void SetTaxCode(string taxCode);
        void SetItemName(string itemName);
        void SetUnitOfMeasure(string unitOfMeasure);
        void SetQuantity(float quantity);
        void SetRate(float rate);
        void SetAmount(float amount);
        void SetDiscountPercent(float discountPercent);
        void SetDiscountAmount(float discountAmount);
        void SetInventTransID(string inventTransID);
    }
#endif

    /// <summary>
    /// Wraps a library line item. The public constructor creates a fresh record, so a client can
    /// build lines to pass to PurchaseOrder.SetPOLineItemList.
    /// </summary>
    [Guid("28B61720-31BB-44C4-8BE7-B864E540B88F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PurchaseOrderLineItem : IPurchaseOrderLineItem
    {
        private AXFrameworkLibrary.PurchaseOrderLineItem poLineItem = 
            new AXFrameworkLibrary.PurchaseOrderLineItem();

        public PurchaseOrderLineItem() {}

        /// <summary>
        /// Shares the given library line; changes made through this wrapper show in the owning
        /// order.
        /// </summary>
        internal PurchaseOrderLineItem(AXFrameworkLibrary.PurchaseOrderLineItem li)
        {
            poLineItem = li;
        }

        public string GetPOLineID()
        {
            return poLineItem.poLineID;
        }
        public string GetPOItemID()
        {
            return poLineItem.poItemID;
        }
        public string GetTaxCode()
        {
            return poLineItem.taxCode;
        }
        public string GetItemName()
        {
            return poLineItem.itemName;
        }
        public string GetUnitOfMeasure()
        {
            return poLineItem.unitOfMeasure;
        }
        public float GetQuantity()
        {
            return poLineItem.quantity;
        }
        public float GetRate()
        {
            return poLineItem.rate;
        }
        public float GetAmount()
        {
            return poLineItem.amount;
        }
        /// <summary>
        /// Discount percent and discount amount are stored separately; nothing here derives one
        /// from the other or from quantity times rate.
        /// </summary>
        public float GetDiscountPercent()
        {
            return poLineItem.discPercent;
        }
        public float GetDiscountAmount()
        {
            return poLineItem.discAmount;
        }

        public string GetInventTransID()
        {
            return poLineItem.inventTransId;
        }

        /// <summary>
        /// Setters write values unchecked; zero, negative or null values go through unchanged.
        /// </summary>
        public void SetPOLineID(string poLineID)
        {
            poLineItem.poLineID=poLineID;
        }
        public void SetPOItemID(string poItemID)
        {
            poLineItem.poItemID=poItemID;
        }
        public void SetTaxCode(string taxCode)
        {
            poLineItem.taxCode=taxCode;
        }
        public void SetItemName(string itemName)
        {
            poLineItem.itemName=itemName;
        }
        public void SetUnitOfMeasure(string unitOfMeasure)
        {
            poLineItem.unitOfMeasure=unitOfMeasure;
        }
        public void SetQuantity(float quantity)
        {
            poLineItem.quantity=quantity;
        }
        public void SetRate(float rate)
        {
            poLineItem.rate=rate;
        }
        public void SetAmount(float amount)
        {
            poLineItem.amount=amount;
        }
        public void SetDiscountPercent(float discountPercent)
        {
            poLineItem.discPercent=discountPercent;
        }
        public void SetDiscountAmount(float discountAmount)
        {
            poLineItem.discAmount=discountAmount;
        }

        public void SetInventTransID(string inventTransID)
        {
            poLineItem.inventTransId = inventTransID;
        }
        /// <summary>
        /// Exposes the shared library line so PurchaseOrder can store it without copying.
        /// </summary>
        internal AXFrameworkLibrary.PurchaseOrderLineItem GetImpl()
        {
            return poLineItem;
        }

        internal void SetImpl(AXFrameworkLibrary.PurchaseOrderLineItem li)
        {
            poLineItem = li;
        }

    }
}
