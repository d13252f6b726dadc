/*
 * Defines the invoice-line and markup inputs that ParkInvoiceQuery reads, and the response that
 * returns the parked invoice number.
 */
namespace AXFrameworkLibrary
{
    public class PILineItem
    {
        public string poNumber;

        public string poLineID;
        public string poItemID;
        public string taxCode;
        public string description;
        public string unitOfMeasure;
        public string inventTransID;

        public decimal quantity;
        public decimal rate;
        public decimal amount;
        public decimal discAmount;
        public decimal discPercent;
    }

    public class PILineMarkup
    {
        public string markupCode;
        public float markupValue;

        public MarkupType markupCategory;
        public enum MarkupType
        {
            Fixed =0,
            /// <summary>
            /// addMarkupLines casts this value numerically, so these numbers decide the service
            /// category that is sent.
            /// </summary>
            Percent=2
        }
    }

    public class ParkInvoiceResponse : Response
    {
        /// <summary>
        /// Set only inside the library on a successful create and empty otherwise. Callers read it
        /// through ParkedInvoiceNumber.
        /// </summary>
        internal string parkedInvoiceNumber = string.Empty;
        public string ParkedInvoiceNumber
        {
            get { return parkedInvoiceNumber; }
        }
    }

}
