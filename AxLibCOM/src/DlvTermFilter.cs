using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Criteria for a delivery term query.
    /// </summary>
    [Guid("2A7C3F4E-8D2D-49be-ADAF-520460E94195")]
    [ComVisible(true)]
    public interface IDlvTermFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetCompanyCode(string companyCode);
        void SetDlvTermCode(string DlvTermCode);
    }
#endif

    /// <summary>
    /// Each setter writes through to the wrapped library filter.
    /// </summary>
    [Guid("06D5B159-6B06-4D83-A755-A85D6EEB1EF7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DlvTermFilter : IDlvTermFilter
    {
        private AXFrameworkLibrary.DlvTermFilter filter = new AXFrameworkLibrary.DlvTermFilter();

        public DlvTermFilter() { }

        public void SetNameFilter(INameFilter nameFilter)
        {
            // Needs a NameFilter from this library, or the cast throws.
            filter.SetNameFilter(((NameFilter)nameFilter).GetImpl());
        }
        public void SetCompanyCode(string companyCode)
        {
            filter.SetCompanyCode(companyCode);
        }
        public void SetDlvTermCode(string DlvTermCode)
        {
            filter.SetDlvTermCode(DlvTermCode);
        }

        internal AXFrameworkLibrary.DlvTermFilter GetImpl()
        {
            return filter;
        }

        internal void SetImpl(AXFrameworkLibrary.DlvTermFilter f)
        {
            filter = f;
        }
    }
}
