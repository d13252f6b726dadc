using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Criteria for a markup query; name, company and code can be set independently.
    /// </summary>
    [Guid("09FBDD25-3F6A-4acb-A53B-D4D0E359A77B")]
    [ComVisible(true)]
    public interface IMarkupFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetCompanyCode(string companyCode);
        void SetMarkupCode(string markupCode);
    }
#endif

    /// <summary>
    /// Each setter forwards its value into the wrapped library filter at once.
    /// </summary>
    [Guid("009B42CF-400B-4712-B990-FE8548723EB1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MarkupFilter : IMarkupFilter
    {
        private AXFrameworkLibrary.MarkupFilter filter = new AXFrameworkLibrary.MarkupFilter();

        public MarkupFilter() {}

        public void SetNameFilter(INameFilter nameFilter)
        {
            // Only a NameFilter from this library is accepted; any other INameFilter
            // implementation fails the cast with InvalidCastException.
            filter.SetNameFilter(((NameFilter)nameFilter).GetImpl());
        }
        public void SetCompanyCode(string companyCode)
        {
            filter.SetCompanyCode(companyCode);
        }
        public void SetMarkupCode(string markupCode)
        {
            filter.SetMarkupCode(markupCode);
        }

        internal AXFrameworkLibrary.MarkupFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.MarkupFilter f)
        {
            filter = f;
        }       
    }
}
