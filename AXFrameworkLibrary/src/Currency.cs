/*
 * Holds the currency record, a response that carries a list of currencies, and the filter that
 * CurrencyQuery reads when it builds its ranges. Setters are public and getters are internal.
 */
using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    public class Currency
    {
        public string currencyCode;
        public string currencyName;
    }

    public class CurrencyResponse:Response
    {
        public List<Currency> currencyList;    
    }

    public class CurrencyFilter
    {
        private NameFilter nameFilter; //txt
        private string companyCode =string.Empty;
        /// <summary>
        /// Stays "*" unless SetCurrencyCode is called, and CurrencyQuery sends it as the
        /// CurrencyCode range whenever a filter is supplied.
        /// </summary>
        private string currencyCode = "*";

        public void SetNameFilter(NameFilter _nameFilter)
        {
            nameFilter = _nameFilter;
        }

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        public void SetCurrencyCode(string _currencyCode)
        {
            currencyCode = _currencyCode;
        }

        internal NameFilter GetNameFilter()
        {
            return nameFilter;
        }

        internal string GetCompanyCode()
        {
            return companyCode;
        }

        internal string GetCurrencyCode()
        {
            return currencyCode;
        }

    }

}
