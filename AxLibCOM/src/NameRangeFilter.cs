/*
 * Holds a from-name and to-name pair in one AXFrameworkLibrary.NameRangeFilter made with the
 * instance, forwarding each string unchanged. AccountFilter.SetNameRangeFilter and
 * ItemFilter.SetNameRangeFilter take the object through GetImpl.
 */
using System;
using AXFrameworkLibrary;


namespace AxLibCOM
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("90B1C0A0-0DEB-4CD1-8CFC-A8B6B1276477")]
    public class NameRangeFilter : INameRangeFilter
    {
        private AXFrameworkLibrary.NameRangeFilter nrf = new AXFrameworkLibrary.NameRangeFilter();
        
        public NameRangeFilter()
        {
            
        }
        
        public
        void SetFromName(System.String fromName)
        {
            nrf.SetFromName(fromName);
        }

        public
        void SetToName(System.String toName)
        {
            nrf.SetToName(toName);
        }

        internal AXFrameworkLibrary.NameRangeFilter GetImpl()
        {
            return nrf;
        }
    }
}
