using System;
using System.Collections.Generic;
using AXFrameworkLibrary;
using System.Globalization;

namespace AxLibCOM
{    
    /// <summary>
    /// COM wrapper building a parked invoice request from header fields, line items and line
    /// markups.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("8511EE94-24A9-4B29-899C-7DEBC527E1B2")]
    public class ParkInvoiceQuery : IParkInvoiceQuery, IQuery
    {
        private AXFrameworkLibrary.ParkInvoiceQuery query = 
            new AXFrameworkLibrary.ParkInvoiceQuery();
        
        public ParkInvoiceQuery()
        {
            
        }
        
        internal ParkInvoiceQuery(AXFrameworkLibrary.ParkInvoiceQuery q)
        {
            query = q;
        }

        /***
        * set Parked Invoice document date to query.
        * @param docDate The parked invoice document date to be queried.
        */
        public
        void SetDocDate(System.String docDate)
        {
            // Dates arrive as strings in MMddyyyy form, for example "03152024" for 15 March 2024.
            DateTime value;
            bool success = DateTime.TryParseExact(docDate, "MMddyyyy", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out value);

            // A string that does not match exactly, such as "3152024" or "2024-03-15", is ignored
            // silently and the earlier date stays.
            if (success) {

                query.docDate = value;
            }
        }
        /**
        * set posting date.
        * @param postingDate The date to query
        */
        public
        void SetPostingDate(System.String postingDate)
        {
            DateTime value;
            // Same exact MMddyyyy parse as the document date; a failed parse leaves the posting
            // date unchanged.
            bool success = DateTime.TryParseExact(postingDate, "MMddyyyy", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out value);

            if (success)
            {

                query.postingDate = value;
            }
        }
        /**
         * set Ref. No.
         * @param refNum Ref Num. of the Parked Invoice documents to be queried.
         */
        public
        void SetRefNum(System.String refNum)
        {
            query.refNo = refNum;
        }
        /**
        * set company code.
        * @param The company Code of the Parked Invoice Documents to be queried.
        */
        public
        void SetCompanyCode(System.String companyCode)
        {
            query.companyCode = companyCode;
        }
        /**
         * set currency.
         * @param currency The 3-letter code that specifies how the price is quoted.
         */
        public
        void SetCurrency(System.String currency)
        {
            query.currency = currency;
        }
        /**
        * set payment terms code.
        * @param paymentTermsCode the payment terms code to used ,which dictate when
        * the Parked Invoice is due.
        */
        public
        void SetPaymentTermsCode(System.String paymentTermsCode)
        {
            query.paymentTermCode = paymentTermsCode;
        }
        /**
        * set total amount.
        * @param totalAmount Parked Invoice total amount.
        */
        public
        void SetTotalAmount(float totalAmount)
        {
            // Converted from float to decimal, keeping about seven significant digits; NaN or
            // infinity throws OverflowException.
            query.totalAmount = (decimal)totalAmount;
        }
        /**
         * set invoice account.
         * @param invoiceAccount the vendor s account to query.
         */
        public
        void SetInvoiceAccount(System.String invoiceAccount)
        {
            query.invoiceAccount = invoiceAccount;
        }
        /**
         * set Header Text.
         * @param headerText Header text of the Parked Invoice Documents to be queried.
         */
        public
        void SetHeaderText(System.String headerText)
        {
            query.headerText = headerText;
        }
        /**
        * set the line item list.
        * @param lineItemList Parked Invoice line item list.
        */
        public
        void SetLineItemList(IParkILineItem[] lineItemList)
        {
            // Creates the list on first use, then clears it, so each call replaces the whole line
            // set rather than appending.
            if (query.lineItemList == null)
            {
                query.lineItemList = new List<AXFrameworkLibrary.PILineItem>();
            }
            query.lineItemList.Clear();

            // A null array throws here after the list has already been cleared; an empty array
            // leaves no lines.
            for (int i = 0; i < lineItemList.Length; i++)
            {
                // Every element must be a ParkILineItem from this library; the first other
                // implementation throws, leaving the earlier elements added.
                query.lineItemList.Add(((ParkILineItem)lineItemList[i]).GetImpl());
            }
        }
        /**
         * set the Parked Invoice invoice line markup.
         * (Microsoft reserves Tax Category with “1” for non-taxable transactions,
         * and “2” for taxable transactions.
         * The tax category on the line takes precedence over the document tax category.
         * You can specify how a tax category will apply to specific accounts in Microsoft Dynamics
         * by defining the following:
         * tax code rules
         * tax code overrides
         * withholding codes.)
         * @param lineMarkupList Parked Invoice line markup
         */
        public
        void SetLineMarkupList( IParkILineMarkup[] lineMarkupList)
        {
            // Same replace-not-append rule as the line items: any earlier markups are discarded.
            if (query.lineMarkupList == null)
            {
                query.lineMarkupList = new List<AXFrameworkLibrary.PILineMarkup>();
            }
            query.lineMarkupList.Clear();

            for (int i = 0; i < lineMarkupList.Length; i++)
            {
                // Elements must be ParkILineMarkup instances from this library; their wrapped
                // objects are shared, not copied.
                query.lineMarkupList.Add(((ParkILineMarkup)lineMarkupList[i]).GetImpl());
            }
        }

        /***
        * set Query type to query Parked Invoice.
        * @param queryType The queryType could be Full or Log.
        */
        public
        void SetQueryType(QueryType queryType)
        {
            query.SetQueryType((AXFrameworkLibrary.Query.type)queryType);
        }
        /**
         * set max returned.
         * @param maxReturned The max return number of Parked Invoice.
         */
        public
        void SetMaxReturned(int maxReturned)
        {
            query.SetMaxReturned(maxReturned);
        }

        internal AXFrameworkLibrary.ParkInvoiceQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.ParkInvoiceQuery q)
        {
            query = q;
        }
    }
}
