/*
 * Holds the markup record, a response that carries a list of markups, and the filter MarkupQuery
 * reads to build its code, text and company ranges.
 */
using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    public class Markup
    {
        public string markupCode;
        public string markupName;
    }

    public class MarkupResponse:Response
    {
        public List<Markup> markupList;    
    }

    public class MarkupFilter
    {
        private NameFilter nameFilter; //txt
        private string companyCode =string.Empty;
        
        /// <summary>
        /// Defaults to "*", and MarkupQuery sends it as the MarkupCode range whenever a filter is
        /// supplied.
        /// </summary>
        private string markupCode = "*";

        public void SetNameFilter(NameFilter _nameFilter)
        {
            nameFilter = _nameFilter;
        }

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        public void SetMarkupCode(string _markupCode)
        {
            markupCode = _markupCode;
        }

        internal NameFilter GetNameFilter()
        {
            return nameFilter;
        }

        internal string GetCompanyCode()
        {
            return companyCode;
        }

        internal string GetMarkupCode()
        {
            return markupCode;
        }

    }

}
