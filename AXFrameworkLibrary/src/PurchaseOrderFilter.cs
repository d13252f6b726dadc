using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    /// <summary>
    /// Filter of a purchase order query. Each filter stays null until it is set, and the query treats
    /// null as no filter; the company code starts empty, which means every company.
    /// </summary>
    public class PurchaseOrderFilter
    {
        /// <summary>
        /// All (0) asks for both kinds; the others are sent as their number, the purchase type
        /// values of the orders.
        /// </summary>
        public enum purchaseType
        {
            All = 0,
            PurchaseOrder = 3,
            ReturnOrder = 4
        }

        private NameFilter vendorFilter;
        private DateRangeFilter dateRangeFilter;
        private NameFilter refNumberFilter;
        private string companyCode = string.Empty;
        private bool queryItems;
        private List<string> currencyFilter;
        private purchaseType purchType;

        public void SetVendorFilter(NameFilter _vendorFilter)
        {
            vendorFilter = _vendorFilter;
        }

        public void SetDateRangeFilter(DateRangeFilter _dateRangeFilter)
        {
            dateRangeFilter = _dateRangeFilter;
        }

        public void SetRefNumberFilter(NameFilter _refNumberFilter)
        {
            refNumberFilter = _refNumberFilter;
        }

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        public void SetQueryItems(bool _queryItems)
        {
            queryItems = _queryItems;
        }

        public void SetCurrencyFilter(List<string> _currencyFilter)
        {
            currencyFilter = _currencyFilter;
        }

        public void SetPurchaseTypeFilter(purchaseType _purchType)
        {
            purchType = _purchType;
        }

        internal NameFilter GetVendorFilter()
        {
            return vendorFilter;
        }

        internal DateRangeFilter GetDateRangeFilter()
        {
            return dateRangeFilter;
        }

        internal NameFilter GetRefNumberFilter()
        {
            return refNumberFilter;
        }

        internal string GetCompanyCode()
        {
            return companyCode;
        }

        internal bool GetQueryItems()
        {
            return queryItems;
        }

        internal List<string> GetCurrencyFilter()
        {
            return currencyFilter;
        }

        internal purchaseType GetPurchType()
        {
            return purchType;
        }
    }
}
