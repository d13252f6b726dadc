using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    /// <summary>
    /// COM wrapper over a parked invoice line item; unlike the lookup entity wrappers, the public
    /// constructor makes a fresh item, so it can be filled and passed to
    /// ParkInvoiceQuery.SetLineItemList.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("03D7B7AD-5D16-4E34-80A9-074F213880BC")]
    public class ParkILineItem : IParkILineItem
    {
        private AXFrameworkLibrary.PILineItem lineItem;

        public ParkILineItem()
        {
            // Allocated here so a COM client can call setters at once without a null reference.
            this.lineItem = new AXFrameworkLibrary.PILineItem();
        }

        internal ParkILineItem(AXFrameworkLibrary.PILineItem li)
        {
            this.lineItem = li;
        }
        /**
        * Gets the Purchase Order number of the Parked Invoice Line Item.
        * @return the PO number of the Parked Invoice Line Item.
        */
        public
        System.String GetPONumber()
        {
            return this.lineItem.poNumber;
        }
        /**
        * Gets the Purchase Order Line ID of the Parked Invoice Line Item.
        * @return the PO Line ID of the Parked Invoice Line Item.
        */
        public 
        System.String GetPOLineID()
        {
            return this.lineItem.poLineID;
        }
        /**
        * Gets the Purchase Order Item ID of the Parked Invoice Line Item.
        * @return the PO Item ID of the Parked Invoice Line Item.
        */
        public
        System.String GetPOItemID()
        {
            return this.lineItem.poItemID;
        }
        /**
        * Gets the Tax Category of the Parked Invoice Line Item.
        * @return the Tax Category of the Parked Invoice Line Item.
        */
        public
        System.String GetTaxCode()
        {
            return this.lineItem.taxCode;
        }
        /**
        * Gets the memo text description of the Parked Invoice Line Item.
        * @return the memo text description of the Parked Invoice Line Item.
        */
        public
        System.String GetDescription()
        {
            return this.lineItem.description;
        }
        /**
        * Gets the unit of measure of the Parked Invoice Line Item.
        * @return the unit of measure of the Parked Invoice Line Item.
        */
        public
        System.String GetUnitOfMeasure()
        {
            return this.lineItem.unitOfMeasure;
        }
        /**
        * Gets the Inventory Transaction ID of the Parked Invoice Line Item.
        * @return the inventory transaction ID of the Parked Invoice Line Item.
        */
        public
        System.String GetInventTransID()
        {
            return this.lineItem.inventTransID;
        }
        /**
         * Gets the quantity of the Parked Invoice Line Item.
         * @return the quantity of the Parked Invoice Line Item.
         */
        public
        float GetQuantity()
        {
            // The library keeps decimals but COM sees single-precision floats, so values beyond
            // about seven significant digits lose precision; 1234567.89 reads back as about
            // 1234568.
            return (float)this.lineItem.quantity;
        }
        /**
        * Gets the rate (amount per unit of quantity) of the Parked Invoice Line Item.
        * @return the rate of the Parked Invoice Line Item.
        */
        public
        float GetRate()
        {
            // Same decimal-to-float narrowing as the quantity; a rate like 0.1 comes back as the
            // nearest float.
            return (float)this.lineItem.rate;
        }
        /**
        * Gets the amount of the Parked Invoice Line Item.
        * @return the total amount of the Parked Invoice Line Item.
        */
        public
        float GetAmount()
        {
            // Narrowed to float; large totals can round at the cents digit.
            return (float)this.lineItem.amount;
        }
        /**
         * Gets your discount on the Parked Invoice Line Item.
         * @return the Parked Invoice Line Item discount percent.
         */
        public
        float GetDiscountPercent()
        {
            return (float)this.lineItem.discPercent;
        }
        /**
        * Gets the discount amount for the Parked Invoice Line Item.
        * @return the discount amount for the Parked Invoice Line Item.
        */
        public
        float GetDiscountAmount()
        {
            return (float)this.lineItem.discAmount;
        }
        /**
        * Sets the Purchase Order number on the Parked Invoice Line Item.
        * @param poNumber the desired PO number to save on the Parked Invoice Line Item.
        */
        public
        void SetPONumber(System.String poNumber)
        {
            this.lineItem.poNumber = poNumber;
        }
        /**
         * Sets the PO Line ID on the Parked Invoice Line Item.
         * @param poLineID the desired PO Line ID number to save on the Parked Invoice Line Item.
         */
        public
        void SetPOLineID(System.String poLineID)
        {
            this.lineItem.poLineID = poLineID;
        }
        /**
        * Sets the PO Item ID on the Parked Invoice Line Item.
        * @param poItemID the desired PO Item ID number to save on the Parked Invoice Line Item.
        */
        public
        void SetPOItemID(System.String poItemID)
        {
            this.lineItem.poItemID = poItemID;
        }
        /**
         * Sets a Tax Category on the Parked Invoice Line Item.
         * @param taxCode the tax category to use on the Parked Invoice Line Item.
         */
        public
        void SetTaxCode(String taxCode)
        {
            this.lineItem.taxCode = taxCode;
        }
        /**
         * Sets a memo text description on the Parked Invoice Line Item.
         * @param description the desired memo text description to use on 
         * the Parked Invoice Line Item.
         */
        public
        void SetDescription(System.String description)
        {
            this.lineItem.description = description;

        }
        /**
         * Sets a unit of measure to the Parked Invoice Line Item.
         * @param unitOfMeasure the unit of measure to save on the Parked Invoice Line Item. 
         */
        public
        void SetUnitOfMeasure(System.String unitOfMeasure)
        {
            this.lineItem.unitOfMeasure = unitOfMeasure;
        }
        /**
         * Sets the Inventory Transaction ID on the Parked Invoice Line Item.
         * @param inventTransID the desired inventory transaction ID to use on 
         * the Parked Invoice Line Item.
         */
        public
        void SetInventTransID(System.String inventTransID)
        {
            this.lineItem.inventTransID = inventTransID;
        }
        /**
        * Sets the quantity of units of the item on the Parked Invoice Line Item.
        * @param quantity the number of units of the item sold on this line of the Parked Invoice Line Item.
        */
        public
        void SetQuantity(float quantity)
        {
            // A float widens to decimal only to about seven significant digits, so 0.1f is stored
            // as 0.1; NaN, infinity or magnitudes above decimal's range throw OverflowException.
            this.lineItem.quantity = (decimal)quantity;
        }
        /**
        * Sets the rate (amount per unit of quantity) on the Parked Invoice Line Item.
        * @param rate the amount per unit of quantity on the Parked Invoice Line Item.
        */
        public
        void SetRate(float rate)
        {
            // Same float-to-decimal conversion as the quantity, with the same overflow on NaN or
            // infinity.
            this.lineItem.rate = (decimal)rate;
        }
        /**
         * Sets the amount on the Parked Invoice Line Item.
         * @param amount the total amount for the Parked Invoice Line Item.
         */
        public
        void SetAmount(float amount)
        {
            // The amount is stored as given; nothing here derives it from quantity, rate or
            // discount.
            this.lineItem.amount = (decimal)amount;
        }
        /**
        * Sets the discount percent on a Parked Invoice Line Item.
        * @param discountPercent the desired discount percent to use on the Parked Invoice Line Item.
        */
        public
        void SetDiscountPercent(float discountPercent)
        {
            // Stored unchanged; nothing here checks that the percent lies between 0 and 100 or
            // matches the discount amount.
            this.lineItem.discPercent = (decimal)discountPercent;
        }
        /**
        * Sets the discount amount for the Parked Invoice Line Item.
        * @param discountAmount the desired discount amount for the Parked Invoice Line Item.
        */
        public
        void SetDiscountAmount(float discountAmount)
        {
            this.lineItem.discAmount = (decimal)discountAmount;
        }

        /// <summary>
        /// Returns the wrapped line item itself; a query holding it sees later setter calls on this
        /// wrapper.
        /// </summary>
        internal AXFrameworkLibrary.PILineItem GetImpl()
        {
            return lineItem;
        }

        internal void SetImpl(AXFrameworkLibrary.PILineItem li)
        {
            lineItem = li;
        }
    }
}
