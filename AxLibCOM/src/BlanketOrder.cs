/*
 * Exposes a blanket order to COM clients by wrapping one AXFrameworkLibrary.BlanketOrder and
 * forwarding its number, vendor code and vendor name to and from that object's fields. Instances
 * with data come from BlanketOrderResponse.GetBlanketOrderList through the internal constructor,
 * and GetImpl and SetImpl give other classes in the assembly the wrapped object.
 */
using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("F28C2992-E791-455A-BC63-4A4D4298F360")]
    public class BlanketOrder : IBlanketOrder
    {
        private AXFrameworkLibrary.BlanketOrder blanketOrder;

        /// <summary>
        /// Leaves blanketOrder null, so every getter and setter throws NullReferenceException until
        /// SetImpl supplies an object.
        /// </summary>
        public BlanketOrder()
        {
            
        }
                
        internal BlanketOrder(AXFrameworkLibrary.BlanketOrder bo)
        {
            this.blanketOrder = bo;
        }

        public
        System.String GetNumber()
        {
            return blanketOrder.boNumber;
        }

        public
        System.String GetVendorCode()
        {
            return blanketOrder.vendorCode;
        }

        public
        System.String GetVendorName()
        {
            return blanketOrder.vendorName;
        }

        public
        void SetNumber(System.String number)
        {
            blanketOrder.boNumber = number;
        }

        public
        void SetVendorCode(System.String vendorCode)
        {
            blanketOrder.vendorCode = vendorCode;
        }

        public
        void SetVendorName(System.String vendorName)
        {
            blanketOrder.vendorName = vendorName;
        }

        internal AXFrameworkLibrary.BlanketOrder GetImpl()
        {
            return blanketOrder;
        }

        internal void SetImpl(AXFrameworkLibrary.BlanketOrder bo)
        {
            blanketOrder = bo;
        }
    }
}
