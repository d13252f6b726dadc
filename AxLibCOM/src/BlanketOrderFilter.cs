/*
 * Collects blanket order search criteria into one AXFrameworkLibrary.BlanketOrderFilter made with
 * the instance. Vendor and reference number filters are unwrapped from this library's NameFilter
 * and the date range from its DateRangeFilter, while the company code is passed as given;
 * BlanketOrderQuery.SetBoFilter takes the result through GetImpl.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("FF60FE96-BCCE-4C8E-8F48-88A9D3AB8A19")]
    public class BlanketOrderFilter : IBlanketOrderFilter
    {
        private AXFrameworkLibrary.BlanketOrderFilter filter = 
            new AXFrameworkLibrary.BlanketOrderFilter();

        public BlanketOrderFilter()
        {
            
        }
        
        public
        void SetVendorFilter(INameFilter vendorFilter)
        {
            // Each wrapper argument must be this library's concrete class: another implementation
            // throws InvalidCastException and null throws NullReferenceException.
            filter.SetVendorFilter(((NameFilter)vendorFilter).GetImpl());
        }

        public
        void SetCompanyCode(System.String companyCode)
        {
            filter.SetCompanyCode(companyCode);
        }

        public
        void SetDateRangeFilter(IDateRangeFilter dateRangeFilter)
        {
            filter.SetDateRangeFilter(((DateRangeFilter)dateRangeFilter).GetImpl());
        }

        public
        void SetRefNumFilter(INameFilter refNumberFilter)
        {
            filter.SetRefNumFilter(((NameFilter)refNumberFilter).GetImpl());
        }

        internal AXFrameworkLibrary.BlanketOrderFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.BlanketOrderFilter f)
        {
            filter = f;
        }
    }
}
