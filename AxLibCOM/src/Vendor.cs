/*
 * Exposes a library vendor record to COM clients; VendorResponse wraps each returned vendor in
 * one, and the accessors read or write its code and full name directly.
 */
using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
    [Guid("FCE2BC52-69A5-43F9-AB53-A22AC76BD4F8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Vendor : IVendor
    {
        /// <summary>
        /// Set only by the internal constructor or SetImpl; the public constructor leaves it null,
        /// so the accessors need one of those first.
        /// </summary>
        private AXFrameworkLibrary.Vendor vendor;

        public Vendor()
        {}

        internal Vendor(AXFrameworkLibrary.Vendor v)
        {
            vendor = v;
        }

        public string GetCode()
        {
            return vendor.vendorCode;
        }

        public string GetFullName()
        {
            return vendor.fullName;
        }

        public void SetCode(string code)
        {
            vendor.vendorCode = code;
        }

        public void SetFullName(string fullName)
        {
            vendor.fullName = fullName;
        }

        internal AXFrameworkLibrary.Vendor GetImpl()
        {
            return vendor;
        }

        internal void SetImpl(AXFrameworkLibrary.Vendor v)
        {
            vendor = v;
        }
    }
}
