using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// COM contract for a purchase order header and its lines.
    /// </summary>
    [GuidAttribute("4AC1CE9C-9B18-468f-9265-69B38AD8A40D")]
    [ComVisible(true)]
    public interface IPurchaseOrder
    {
        string GetNumber();
        string GetVendorCode();
        string GetVendorName();
        IPurchaseOrderLineItem[] GetPOLineItemList();
        PurchaseType GetPurchaseType();

        void SetNumber(string number);
        void SetVendorCode(string vendorCode);
        void SetVendorName(string vendorName);
        void SetPOLineItemList(IPurchaseOrderLineItem[] poLineItemList);
        void SetPurchaseType(PurchaseType pt);
    }
#endif

    /// <summary>
    /// Wraps a library purchase order; the default constructor starts from a new empty order.
    /// </summary>
    [Guid("22A4D314-486D-4500-BC84-F35B78B65E91")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PurchaseOrder : IPurchaseOrder
    {
        private AXFrameworkLibrary.PurchaseOrder purchaseOrder = new AXFrameworkLibrary.PurchaseOrder();

        public PurchaseOrder() {}

        internal PurchaseOrder(AXFrameworkLibrary.PurchaseOrder po)
        {
            this.purchaseOrder = po;
        }

        public string GetNumber()
        {
            return purchaseOrder.poNumber;
        }

        public string GetVendorCode()
        {
            return purchaseOrder.vendorCode;
        }

        public string GetVendorName()
        {
            return purchaseOrder.vendorName;
        }

        /// <summary>
        /// Builds new wrappers on every call; they share the stored lines, so edits through them
        /// change this order. An order with no lines gives an empty array, not null.
        /// </summary>
        public IPurchaseOrderLineItem[] GetPOLineItemList()
        {
            List<IPurchaseOrderLineItem> lineItemList = new List<IPurchaseOrderLineItem>();

            foreach (var item in purchaseOrder.poLineItemList)
            {
                lineItemList.Add(new PurchaseOrderLineItem(item));
            }
            return lineItemList.ToArray();
        }

        public PurchaseType GetPurchaseType()
        {
            return (PurchaseType)purchaseOrder.purchaseType;
        }

        public void SetNumber(string number)
        {
            purchaseOrder.poNumber = number;
        }

        public void SetVendorCode(string vendorCode)
        {
            purchaseOrder.vendorCode = vendorCode;
        }

        public void SetVendorName(string vendorName)
        {
            purchaseOrder.vendorName = vendorName;
        }


        /// <summary>
        /// Replaces all existing lines. A null array throws only after the old lines are cleared,
        /// leaving the order empty. Any element that is not this library's PurchaseOrderLineItem
        /// throws midway, leaving only the lines added before it.
        /// </summary>
        public void SetPOLineItemList(IPurchaseOrderLineItem[] poLineItemList)
        {
            purchaseOrder.poLineItemList.Clear();
            for (int i = 0; i < poLineItemList.Length; i++)
            {
                // Stores the line's library object itself, so later edits to that wrapper still
                // change this order.
                purchaseOrder.poLineItemList.Add(((PurchaseOrderLineItem)poLineItemList[i]).GetImpl());
            }
        }
        public void SetPurchaseType(PurchaseType pt)
        {
            purchaseOrder.purchaseType = (AXFrameworkLibrary.PurchaseOrder.PurchaseType)pt;
        }
        internal AXFrameworkLibrary.PurchaseOrder GetImpl()
        {
            return purchaseOrder;
        }

        internal void SetImpl(AXFrameworkLibrary.PurchaseOrder po)
        {
            purchaseOrder = po;
        }
    }
}
