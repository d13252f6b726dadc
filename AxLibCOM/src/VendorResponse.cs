using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Response to a vendor query.
    /// </summary>
    [Guid("7F829D8C-EB38-409d-A997-4BD00DF35EF2")]
    [ComVisible(true)]
    public interface IVendorResponse : IResponse
    {
        IVendor[] GetVendorList();
    }
#endif

    /// <summary>
    /// Wraps the library response; the default constructor starts from a new empty one.
    /// </summary>
    [Guid("06DEF372-DCFC-4EF9-B937-778CCADD364C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class VendorResponse : IVendorResponse
    {
        private AXFrameworkLibrary.VendorResponse response =
            new AXFrameworkLibrary.VendorResponse();

        public VendorResponse() {}

        internal VendorResponse(AXFrameworkLibrary.VendorResponse resp)
        {
            response = resp;
        }

        /// <summary>
        /// Returns null, not an empty array, when no vendors were found.
        /// </summary>
        public IVendor[] GetVendorList()
        {
            IVendor[] vendorList = null;
            int count = response.vendorList.Count;

            if (count > 0)
            {
                // Typed Vendor[], so only Vendor instances can be stored.
                vendorList = new Vendor[count];

                for (int i = 0; i < count; i++)
                {
                    vendorList[i] = new Vendor(response.vendorList[i]);
                }
            }

            return vendorList;
        }

        public StatusCode GetStatusCode()
        {
            // Cast by number; the two status enums must keep the same values.
            return (StatusCode)response.statusCode;
        }

        public string GetStatusMessage()
        {
            return response.StatusMessage;
        }

        internal AXFrameworkLibrary.VendorResponse GetImpl()
        {
            return response;
        }

        internal void SetImpl(AXFrameworkLibrary.VendorResponse resp)
        {
            response = resp;
        }
    }
}
