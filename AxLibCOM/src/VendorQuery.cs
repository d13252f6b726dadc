using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Vendor query: the common IQuery settings plus a vendor filter.
    /// </summary>
    [Guid("EF8BEC7E-DE46-475d-B201-C6132C8F873B")]
    [ComVisible(true)]
    public interface IVendorQuery : IQuery
    {
        void SetVendorFilter(IVendorFilter vendorFilter);
    } 
#endif

    /// <summary>
    /// A query from Session.CreateVendorQuery wraps that session's library query.
    /// </summary>
    [Guid("D9A71C4E-6693-4F33-A841-8C4903F3C026")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class VendorQuery : IVendorQuery
    {
        private AXFrameworkLibrary.VendorQuery query = new AXFrameworkLibrary.VendorQuery();

        public VendorQuery()
        {
        }

        internal VendorQuery(AXFrameworkLibrary.VendorQuery q)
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

        public void SetVendorFilter(IVendorFilter vendorFilter)
        {
            // Needs a VendorFilter from this library, or the cast throws.
            query.SetVendorFilter(((VendorFilter)vendorFilter).GetImpl());
        }

        internal AXFrameworkLibrary.VendorQuery GetImpl()
        {
            return query;
        }

        internal void SetImpl(AXFrameworkLibrary.VendorQuery q)
        {
            query = q;
        }
    }
}
