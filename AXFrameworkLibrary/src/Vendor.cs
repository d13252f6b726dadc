/*
 * Holds a vendor's code and full name as public fields; SetVendorCode assigns the code.
 */
namespace AXFrameworkLibrary {
    public class Vendor {
        // propiedades
        public string vendorCode;
        public string fullName;

        // métodos
        public void SetVendorCode(string _vendorCode)
        {
            vendorCode = _vendorCode;
        }
    }
}
