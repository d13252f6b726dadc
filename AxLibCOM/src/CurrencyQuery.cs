/*
 * Builds a currency query for COM clients around one AXFrameworkLibrary.CurrencyQuery and forwards
 * the query type, the result limit and a CurrencyFilter to it, and other classes in the assembly
 * read the library query back through GetImpl.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("36DF1476-1C2F-4BD3-B77C-BD2D1E170A84")]
    public class CurrencyQuery : ICurrencyQuery, IQuery
    {
        /// <summary>
        /// Created for both constructors; the internal constructor then overwrites it with q.
        /// </summary>
        private AXFrameworkLibrary.CurrencyQuery query = new AXFrameworkLibrary.CurrencyQuery();
        
        public CurrencyQuery()
        {
            
        }
        
        internal CurrencyQuery(AXFrameworkLibrary.CurrencyQuery q)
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
        void SetCurrencyFilter(ICurrencyFilter CurrencyFilter)
        {
            query.SetCurrencyFilter(((CurrencyFilter)CurrencyFilter).GetImpl());
        }

        internal AXFrameworkLibrary.CurrencyQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.CurrencyQuery q)
        {
            query = q;
        }
    }
}
