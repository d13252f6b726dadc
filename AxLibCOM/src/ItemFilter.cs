using System;
using AXFrameworkLibrary;
namespace AxLibCOM
{    
    /// <summary>
    /// COM wrapper building an item filter by company code, description, description range and item
    /// code.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("2D9A71E9-77DA-40D9-8F49-9B2623E2DEA6")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ItemFilter : IItemFilter
    {
        private AXFrameworkLibrary.ItemFilter filter = new AXFrameworkLibrary.ItemFilter();

        public ItemFilter()
        {
            
        }
        
        /**
         * sets the company code
         * @param companyCode
         * The code of the company
         */
        public
        void SetCompanyCode(System.String companyCode)
        {
            filter.SetCompanyCode(companyCode);
        }
        /**
         * filter items by Item Description
         * @param nameFilter
         * A filter to use on the description of the item.
         */
        public 
        void SetNameFilter(INameFilter nameFilter)
        {
            // The argument must be a NameFilter from this library or the cast throws; the filter
            // object is shared, not copied.
            filter.SetNameFilter(((NameFilter)nameFilter).GetImpl());
        }
        /**
         * Filter items by a range of Item Descriptions.
         * @param nameRangeFilter of the item descriptions
         */
        public
        void SetNameRangeFilter(INameRangeFilter nameRangeFilter)
        {
            filter.SetNameRangeFilter(((NameRangeFilter)nameRangeFilter).GetImpl());
        }
        /**
        * Filter items by Item Code.
        * @param itemCodeFilter the item Code filter criteria.
        */
        public
        void SetItemCodeFilter(INameFilter itemCodeFilter)
        {
            // Same cast rule; one NameFilter passed both here and to SetNameFilter would carry the
            // same name and criterion into both.
            filter.SetItemCodeFilter(((NameFilter)itemCodeFilter).GetImpl());
        }

        internal AXFrameworkLibrary.ItemFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.ItemFilter f)
        {
            filter = f;
        }
    }
}
