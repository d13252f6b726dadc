/*
 * Builds an account query for COM clients around one AXFrameworkLibrary.AccountQuery, either
 * created with the instance or handed in by the internal constructor. Setters forward the query
 * type, the result limit and an AccountFilter, unwrapped through its GetImpl, to that object, and
 * other classes in the assembly read it back through GetImpl.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("29EEB51C-EAAF-4955-B319-9B3769F920C2")]
    public class AccountQuery : IAccountQuery, IQuery
    {
        public AccountQuery()
        {
            
        }

        /// <summary>
        /// The initializer runs for both constructors; the internal one then replaces this object
        /// with q.
        /// </summary>
        private AXFrameworkLibrary.AccountQuery query = new AXFrameworkLibrary.AccountQuery();
        
        internal AccountQuery(AXFrameworkLibrary.AccountQuery q)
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
        void SetAccountFilter(IAccountFilter accountFilter) 
        {
            query.SetAccountFilter(((AccountFilter)accountFilter).GetImpl());
        }


        internal AXFrameworkLibrary.AccountQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.AccountQuery q)
        {
            query = q;
        }
    }
}
