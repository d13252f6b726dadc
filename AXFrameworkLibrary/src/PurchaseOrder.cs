/*
 * Holds purchase orders as plain public fields: each order has its vendor, its type and its line
 * items, and PurchaseOrderResponsee extends Response with the list of orders found.
 */
using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    public class PurchaseOrder
    {
        /// <summary>
        /// The numbers are the purchase type values read from the order header.
        /// </summary>
        public enum PurchaseType
        {
            /// <summary>
            /// These numbers match PurchaseOrderFilter.purchaseType, which adds All = 0 for both
            /// kinds.
            /// </summary>
            PurchaseOrder = 3,
            ReturnOrder = 4
        }

        public string poNumber;
        public string vendorCode;
        public string vendorName;
        public PurchaseType purchaseType;
        /// <summary>
        /// Starts as an empty list, so items can be added without a null check.
        /// </summary>
        public List<PurchaseOrderLineItem> poLineItemList = new List<PurchaseOrderLineItem>();
    }

    public class PurchaseOrderLineItem
    {
        public string poLineID;
        public string poItemID;
        public string taxCode;
        public string itemName;
        public string unitOfMeasure;
        public string inventTransId;
        public float quantity;
        public float rate;
        public float amount;
        public float discPercent;
        public float discAmount;
    }

    public class PurchaseOrderResponsee : Response
    {
        public List<PurchaseOrder> purchaseOrderList;
    }
}
