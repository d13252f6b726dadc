using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Criteria for a vendor query: name, name range, company, code and currencies.
    /// </summary>
    [Guid("843762C5-6FB5-4d1c-8CBA-B7781B33645C")]
    [ComVisible(true)]
    public interface IVendorFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetNameRangeFilter(INameRangeFilter nameRangeFilter);
        void SetCompanyCode(string companyCode);
        void SetVendorCode(string vendorCode);
        void SetCurrencyFilter(string[] currencyFilter);
    }
#endif

    /// <summary>
    /// Setters forward straight into the wrapped library filter.
    /// </summary>
    [Guid("0AB2E7B5-B340-40E3-A6D7-4C6F1EE9A499")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class VendorFilter : IVendorFilter
    {
        private AXFrameworkLibrary.VendorFilter filter = new AXFrameworkLibrary.VendorFilter();

        public VendorFilter() {}

        public void SetNameFilter(INameFilter nameFilter)
        {
            filter.SetNameFilter(((NameFilter)nameFilter).GetImpl());
        }
        public void SetNameRangeFilter(INameRangeFilter nameRangeFilter)
        {
            // Needs a NameRangeFilter from this library, or the cast throws.
            filter.SetNameRangeFilter(((NameRangeFilter)nameRangeFilter).GetImpl());
        }
        public void SetCompanyCode(string companyCode)
        {
            filter.SetCompanyCode(companyCode);
        }
        public void SetVendorCode(string vendorCode)
        {
            filter.SetVendorCode(vendorCode);
        }
        public void SetCurrencyFilter(string[] currencyFilter)
        {
            // Copies the array into a new list, so later changes to the caller's array have no
            // effect. A null array throws ArgumentNullException.
            filter.SetCurrencyFilter(new List<string>(currencyFilter));
        }
        internal AXFrameworkLibrary.VendorFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.VendorFilter f)
        {
            filter = f;
        }
    }
}
