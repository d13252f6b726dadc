using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    /// <summary>
    /// COM wrapper for an item query; the filter is attached with SetItemFilter.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("98466F51-5742-4B9C-AF12-AAE544589746")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ItemQuery : IItemQuery, IQuery
    {
        private AXFrameworkLibrary.ItemQuery query = new AXFrameworkLibrary.ItemQuery();
        
        public ItemQuery()
        {
            
        }
        
        internal ItemQuery(AXFrameworkLibrary.ItemQuery q)
        {
            this.query = q;
        }
        /**
         *  setter method to set the query type.
         * @param queryType desired queryType LOG/FULL
         */
        public
        void SetQueryType(QueryType queryType)
        {
            query.SetQueryType((AXFrameworkLibrary.Query.type)queryType);
        }
        /**
         * setter method to set the max returns   eg : max 100 records to be returned  
         * @param maxReturned desired maximum number of records
         */
        public
        void SetMaxReturned(int maxReturned)
        {
            query.SetMaxReturned( maxReturned );
        }
        /**
        * setter method to set pass in a filter to the query for item .
        * @param itemFilter desired filter
        */
        public
        void SetItemFilter(IItemFilter itemFilter)
        {
            // Only an ItemFilter from this library passes the cast; later changes to it also reach
            // this query.
            query.SetItemFilter(((ItemFilter)itemFilter).GetImpl());
        }

        internal AXFrameworkLibrary.ItemQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.ItemQuery q)
        {
            query = q;
        }
    }
}
