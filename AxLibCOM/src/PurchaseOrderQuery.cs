using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Purchase order query: the common IQuery settings plus a PO filter.
    /// </summary>
    [Guid("1414AB09-59FE-470c-89A6-2783D8E72E3C")]
    [ComVisible(true)]
    public interface IPurchaseOrderQuery : IQuery
    {
        void SetPOFilter(IPurchaseOrderFilter poFilter);
    } 
#endif

    /// <summary>
    /// A query from Session.CreatePurchaseOrderQuery wraps that session's library query.
    /// </summary>
    [Guid("01D691CA-D91C-4C85-A2CD-D55D89C16CCE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PurchaseOrderQuery : IPurchaseOrderQuery
    {
        private AXFrameworkLibrary.PurchaseOrderQuery query = new AXFrameworkLibrary.PurchaseOrderQuery();

        public PurchaseOrderQuery()
        {
        }

        internal PurchaseOrderQuery(AXFrameworkLibrary.PurchaseOrderQuery q)
        {
            query = q;
        }

        public void SetQueryType(QueryType queryType)
        {
            // Cast by number; the two QueryType enums must stay aligned.
            query.SetQueryType((AXFrameworkLibrary.Query.type)queryType);
        }

        public void SetMaxReturned(int maxReturned)
        {
            query.SetMaxReturned(maxReturned);
        }

        public void SetPOFilter(IPurchaseOrderFilter poFilter)
        {
            // Needs a PurchaseOrderFilter from this library, or the cast throws.
            query.SetPOFilter(((PurchaseOrderFilter)poFilter).GetImpl());
        }

        internal AXFrameworkLibrary.PurchaseOrderQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.PurchaseOrderQuery q)
        {
            query = q;
        }
    }
}
