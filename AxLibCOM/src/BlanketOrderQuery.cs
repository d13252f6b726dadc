/*
 * Builds a blanket order query for COM clients around one AXFrameworkLibrary.BlanketOrderQuery and
 * forwards the query type, the result limit and a BlanketOrderFilter to it. Other classes in the
 * assembly read the library query back through GetImpl or replace it through SetImpl.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("A14E4BAE-21C2-4742-9EAA-8113B78B516C")]
    public class BlanketOrderQuery : IBlanketOrderQuery, IQuery
    {
        /// <summary>
        /// Created for both constructors; the internal constructor then overwrites it with the
        /// object passed in.
        /// </summary>
        private AXFrameworkLibrary.BlanketOrderQuery query = 
            new AXFrameworkLibrary.BlanketOrderQuery();

        public BlanketOrderQuery()
        {
            
        }
        
        internal BlanketOrderQuery(AXFrameworkLibrary.BlanketOrderQuery q)
        {
            this.query = q;
        }
        
        public
        void SetQueryType(QueryType queryType) 
        {
            // Converts by underlying number with no check that the value names a library query
            // type.
            query.SetQueryType((AXFrameworkLibrary.Query.type)queryType);
        }

        public
        void SetMaxReturned(int maxReturned) 
        {
            query.SetMaxReturned(maxReturned);
        }

        public
        void SetBoFilter(IBlanketOrderFilter boFilter) 
        {
            query.SetBoFilter(((BlanketOrderFilter)boFilter).GetImpl());
        }

        internal AXFrameworkLibrary.BlanketOrderQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.BlanketOrderQuery q)
        {
            query = q;
        }
    }
}
