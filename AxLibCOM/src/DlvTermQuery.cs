using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Delivery term query: the common IQuery settings plus a delivery term filter.
    /// </summary>
    [Guid("D719D49F-BCD1-4f96-A516-EDBB56F0868C")]
    [ComVisible(true)]
    public interface IDlvTermQuery : IQuery
    {
        void SetDlvTermFilter(IDlvTermFilter DlvTermFilter);
    } 
#endif

    /// <summary>
    /// A query from Session.CreateDlvTermQuery wraps the session's library query.
    /// </summary>
    [Guid("37FD71EE-AF8B-40C5-9121-1AACEBFEEBF1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DlvTermQuery : IDlvTermQuery
    {
        private AXFrameworkLibrary.DlvTermQuery query = new AXFrameworkLibrary.DlvTermQuery();

        public DlvTermQuery()
        {
        }

        internal DlvTermQuery(AXFrameworkLibrary.DlvTermQuery q)
        {
            query = q;
        }

        public void SetQueryType(QueryType queryType)
        {
            // Cast by number between the two QueryType enums.
            query.SetQueryType((AXFrameworkLibrary.Query.type)queryType);
        }

        public void SetMaxReturned(int maxReturned)
        {
            query.SetMaxReturned(maxReturned);
        }

        public void SetDlvTermFilter(IDlvTermFilter DlvTermFilter)
        {
            // Needs a DlvTermFilter from this library; the query keeps that filter's library
            // object.
            query.SetDlvTermFilter(((DlvTermFilter)DlvTermFilter).GetImpl());
        }

        internal AXFrameworkLibrary.DlvTermQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.DlvTermQuery q)
        {
            query = q;
        }
    }
}
