/*
 * Collects currency search criteria into one AXFrameworkLibrary.CurrencyFilter made with the
 * instance, forwarding a name filter unwrapped from this library's NameFilter plus company and
 * currency codes as given. CurrencyQuery.SetCurrencyFilter takes the built filter through GetImpl.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("2F8202EC-00A5-4C74-B4CC-E270E7DE3ADC")]
    public class CurrencyFilter : ICurrencyFilter
    {
        private AXFrameworkLibrary.CurrencyFilter filter = new AXFrameworkLibrary.CurrencyFilter();

        public CurrencyFilter()
        {
            
        }

        public
        void SetNameFilter(INameFilter nameFilter)
        {
            // The argument must be this library's NameFilter; another implementation throws
            // InvalidCastException and null throws NullReferenceException.
            filter.SetNameFilter(((NameFilter)nameFilter).GetImpl());
        }

        public
        void SetCompanyCode(System.String companyCode)
        {
            filter.SetCompanyCode(companyCode);
        }

        public
        void SetCurrencyCode(System.String CurrencyCode)
        {
            filter.SetCurrencyCode(CurrencyCode);
        }

        internal AXFrameworkLibrary.CurrencyFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.CurrencyFilter f) 
        {
            filter = f;
        }
    }
}
