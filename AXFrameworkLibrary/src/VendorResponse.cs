/*
 * Extends Response with a public vendor list, null until assigned.
 */
namespace AXFrameworkLibrary {
    using System.Collections.Generic;
    
    
    public class VendorResponse : Response {
        // propiedades
        public List<Vendor> vendorList;
    }
}
