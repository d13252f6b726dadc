using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Criteria for a purchase order query, including whether line items are fetched.
    /// </summary>
    [Guid("5145B093-87C2-43b2-98DB-A37B5D1FE56B")]
    [ComVisible(true)]
    public interface IPurchaseOrderFilter
    {
        void SetVendorFilter(INameFilter vendorFilter);
        void SetDateRangeFilter(IDateRangeFilter dateRangeFilter);
        void SetRefNumberFilter(INameFilter refNumFilter);
        void SetCompanyCode(string companyCode);
        void SetQueryItems(bool queryItems);
        void SetCurrencyFilter(string[] currencyFilter);
        void SetPurchaseTypeFilter(PurchaseTypeFilter ptf);
    }
#endif

    /// <summary>
    /// Setters forward into the wrapped library filter one criterion at a time.
    /// </summary>
    [Guid("17DCE312-9ED8-48D8-850D-19DB5592C57A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PurchaseOrderFilter : IPurchaseOrderFilter
    {
        private AXFrameworkLibrary.PurchaseOrderFilter filter = new AXFrameworkLibrary.PurchaseOrderFilter();

        public PurchaseOrderFilter() {}

        public void SetVendorFilter(INameFilter vendorFilter)
        {
            // Vendor and reference filters must be NameFilter instances from this library, and the
            // date filter a DateRangeFilter, or the cast throws.
            filter.SetVendorFilter(((NameFilter)vendorFilter).GetImpl());
        }
        public void SetDateRangeFilter(IDateRangeFilter dateRangeFilter)
        {
            filter.SetDateRangeFilter(((DateRangeFilter)dateRangeFilter).GetImpl());
        }

        public void SetRefNumberFilter(INameFilter refNumFilter)
        {
            filter.SetRefNumberFilter(((NameFilter)refNumFilter).GetImpl());
        }

        public void SetCompanyCode(string companyCode)
        {
            filter.SetCompanyCode(companyCode);
        }
        /// <summary>
        /// When false, the library may return orders without their lines.
        /// </summary>
        public void SetQueryItems(bool queryItems)
        {
            filter.SetQueryItems(queryItems);
        }

        /// <summary>
        /// Copies the array into a new list, so later changes to the caller's array have no effect.
        /// A null array throws ArgumentNullException.
        /// </summary>
        public void SetCurrencyFilter(string[] currencyFilter)
        {
            filter.SetCurrencyFilter(new List<string>(currencyFilter));
        }

        /// <summary>
        /// The enum value is passed through by number; both enums use 0, 3 and 4.
        /// </summary>
        public void SetPurchaseTypeFilter(PurchaseTypeFilter ptf)
        {
            filter.SetPurchaseTypeFilter((AXFrameworkLibrary.PurchaseOrderFilter.purchaseType)ptf);
        }

        internal AXFrameworkLibrary.PurchaseOrderFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.PurchaseOrderFilter f)
        {
            filter = f;
        }
    }
}
