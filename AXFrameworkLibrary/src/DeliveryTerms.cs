/*
 * Holds the delivery-term record, a response that carries a list of them, and the filter that
 * DlvTermQuery reads. Callers set filter values through public setters, and the library reads them
 * through internal getters.
 */
using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    public class DlvTerm
    {
        public string dlvTermCode;
        public string txt;
    }

    public class DlvTermResponse:Response
    {
        public List<DlvTerm> dlvTermList;    
    }

    public class DlvTermFilter
    {
        private NameFilter nameFilter; //txt
        private string companyCode = string.Empty;
        /// <summary>
        /// Starts as "*" and is sent as the Code range value whenever DlvTermQuery has a filter.
        /// </summary>
        private string dlvTermCode = "*";

        public void SetNameFilter(NameFilter _nameFilter)
        {
            nameFilter = _nameFilter;
        }

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        public void SetDlvTermCode(string _dlvTermCode)
        {
            dlvTermCode = _dlvTermCode;
        }

        internal NameFilter GetNameFilter()
        {
            return nameFilter;
        }

        internal string GetCompanyCode()
        {
            return companyCode;
        }

        internal string GetDlvTermCode()
        {
            return dlvTermCode;
        }

    }

}
