/*
 * A Response that also carries the list of blanket orders found.
 */
using System.Collections.Generic;

namespace AXFrameworkLibrary
{
    public class BlanketOrderResponse : Response
    {
        public List<BlanketOrder> blanketOrderList;

    }
}
