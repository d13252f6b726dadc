/*
 * Holds one blanket order's number with its vendor code and name, each starting empty.
 */
namespace AXFrameworkLibrary
{
    public class BlanketOrder
    {
        public string boNumber;
        public string vendorCode;
        public string vendorName;
        public BlanketOrder()
        {
            boNumber = vendorName = vendorCode = string.Empty; 
        }
    }
}
