/*
 * Collects the optional criteria for a blanket order search: public setters store a vendor filter,
 * a reference-number filter, a date range and a company code, and internal getters hand them back
 * unchanged to the library code that builds the query.
 */
namespace AXFrameworkLibrary
{
    public class BlanketOrderFilter
    {
        /// <summary>
        /// Stays null until set; Query.NameFilterRead reads a null NameFilter as "*", matching
        /// everything.
        /// </summary>
        private NameFilter vendorFilter;
        private DateRangeFilter dateRangeFilter;
        private NameFilter refNumberFilter;
        private string companyCode = string.Empty;

        public void SetVendorFilter(NameFilter _vendorFilter)
        {
            vendorFilter = _vendorFilter;
        }

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        public void SetDateRangeFilter(DateRangeFilter _dateRangeFilter)
        {
            dateRangeFilter = _dateRangeFilter;
        }

        internal NameFilter GetVendorFilter()
        {
            return this.vendorFilter;
        }
        internal DateRangeFilter GetDateRangeFilter()
        {
            return this.dateRangeFilter;
        }
        internal string GetCompanyCode()
        {
            return this.companyCode;
        }
        internal NameFilter GetRefNumFilter()
        {
            return this.refNumberFilter;
        }

        public void SetRefNumFilter(NameFilter _refNumberFilter)
        {
            refNumberFilter = _refNumberFilter;
        }
    }
}
