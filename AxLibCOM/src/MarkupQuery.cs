using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Markup query: the common IQuery settings plus a markup filter.
    /// </summary>
    [Guid("57F08BA0-29C9-41ec-BD45-CF6949B7F04F")]
    [ComVisible(true)]
    public interface IMarkupQuery : IQuery
    {
        void SetMarkupFilter(IMarkupFilter markupFilter);
    }
#endif

    /// <summary>
    /// A query from Session.CreateMarkupQuery wraps the session's own library query; the public
    /// constructor builds an unattached one.
    /// </summary>
    [Guid("4F98A0CE-52C1-4BBF-931A-90FB98133F85")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MarkupQuery : IMarkupQuery
    {
        private AXFrameworkLibrary.MarkupQuery query = new AXFrameworkLibrary.MarkupQuery();
  
        public MarkupQuery()
        {
        }

        internal MarkupQuery(AXFrameworkLibrary.MarkupQuery q)
        {
            query = q;
        }

        public void SetQueryType(QueryType queryType)
        {
            // Cast by number, so QueryType must match the library enum value for value.
            query.SetQueryType((AXFrameworkLibrary.Query.type)queryType);
        }

        public void SetMaxReturned(int maxReturned)
        {
            query.SetMaxReturned(maxReturned);
        }

        public void SetMarkupFilter(IMarkupFilter markupFilter)
        {
            // The filter must be a MarkupFilter from this library, or the cast throws. The query
            // keeps the filter's library object, so later edits to that filter still apply.
            query.SetMarkupFilter(((MarkupFilter)markupFilter).GetImpl());
        }

        internal AXFrameworkLibrary.MarkupQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.MarkupQuery q)
        {
            query = q;
        }
    }
}
