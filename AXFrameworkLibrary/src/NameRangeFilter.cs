/*
 * Holds a from and to name; Query.NameRangeFilterRead joins them as "from..to", so a filter with
 * neither bound set gives "*..*".
 */
namespace AXFrameworkLibrary
{
    public class NameRangeFilter
    {
        
        private string fromName = "*";
        private string toName = "*";

        public void SetFromName(string _fromName)
        {
            fromName = _fromName;
        }

        internal string GetFromName()
        {
            return fromName;
        }

        public void SetToName (string _toName)
        {
            toName = _toName;
        }

        internal string GetToName()
        {
            return toName;
        }
    }
}
