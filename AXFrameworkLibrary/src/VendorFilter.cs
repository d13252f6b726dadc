/*
 * Collects vendor search criteria through public setters and hands each value back to library code
 * through internal getters. Unset criteria keep defaults: empty company code, vendor code "*", and
 * null name, name-range and currency filters.
 */
namespace AXFrameworkLibrary {
    using System.Collections.Generic;

    public class VendorFilter {
        // campos
        private string companyCode = string.Empty;
        /// <summary>
        /// Starts as "*"; SetVendorCode replaces it without checks, null included.
        /// </summary>
        private string vendorCode = "*";
        private NameFilter nameFilter;
        private List<string> currencyFilter;
        private NameRangeFilter nameRangeFilter;

        // constructores
        public VendorFilter()
        {
            // Assigns the field to itself through the property, so nameFilter is still null after
            // construction.
            this.NameFilter = nameFilter;
        }

        // propiedades
        public NameFilter NameFilter
        {
            get
            {
                return nameFilter;
            }
            set
            {
                nameFilter = value;
            }
        }

        // métodos
        public void SetNameFilter(NameFilter _nameFilter)
        {
            // Writes the same field as the NameFilter setter; whichever runs last wins.
            nameFilter = _nameFilter;
        }

        public void SetNameRangeFilter(NameRangeFilter _nameRangeFilter)
        {
            nameRangeFilter = _nameRangeFilter;
        }

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        public void SetVendorCode(string _vendorCode)
        {
            vendorCode = _vendorCode;
        }

        public void SetCurrencyFilter(List<string> _currencyFilter)
        {
            // Keeps the caller's list, not a copy, so later changes to it show through
            // GetCurrencyFilter.
            currencyFilter = _currencyFilter;
        }

        // métodos internos
        internal NameFilter GetNameFilter()
        {
            return nameFilter;
        }

        internal NameRangeFilter GetNameRangeFilter()
        {
            return nameRangeFilter;
        }

        internal string GetCompanyCode()
        {
            return companyCode;
        }

        internal string GetVendorCode()
        {
            return vendorCode;
        }        

        internal List<string> GetCurrencyFilter()
        {
            return currencyFilter;
        }         

    }
}
