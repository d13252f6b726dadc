/*
 * Defines the item filter, the item record and a response that carries a list of items. The filter
 * holds a name filter, a name range filter, an item-code filter and a company code, which default
 * to null and empty. They are set through public setters and read back by library code through
 * internal getters.
 */
using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    public class ItemFilter
    {
	    private NameFilter nameFilter;
        private NameRangeFilter nameRangeFilter;
        /// <summary>
        /// Uses the same NameFilter type as the name filter, so an item-code pattern is expressed
        /// the same way as a name pattern.
        /// </summary>
        private NameFilter itemCodeFilter;

        private string companyCode = string.Empty;

        public void SetCompanyCode(string _companyCode)
        {
            companyCode = _companyCode;
        }

        internal string GetCompanyCode()
        {
            return companyCode;
        }

        public void SetNameFilter(NameFilter _nameFilter)
        {
            nameFilter = _nameFilter;
        }

        public void SetNameRangeFilter(NameRangeFilter _nameRangeFilter)
        {
            nameRangeFilter = _nameRangeFilter;
        }

        public void SetItemCodeFilter(NameFilter _itemCodeFilter)
        {
            itemCodeFilter = _itemCodeFilter;
        }

        internal NameFilter GetNameFilter()
        {
            return nameFilter;
        }

        internal NameRangeFilter GetNameRangeFilter()
        {
            return nameRangeFilter;
        }

        internal NameFilter GetItemCodeFilter()
        {
            return itemCodeFilter;
        }
    }

    public class ItemResponse : Response
    {
        public List<Item> itemList;
    }

    public class Item
    {
        public string itemCode;
        public string fullName;

        public void SetItemCode(string _itemCode)
        {
            itemCode = _itemCode;
        }
    }


}
