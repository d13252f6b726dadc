using System;
using AXFrameworkLibrary;

namespace AxLibCOM
{    
    /// <summary>
    /// COM wrapper over a name filter, used by account, blanket order, currency and item filters.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("BF621827-D2FF-4B85-B271-F5D13DDFC165")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class NameFilter : INameFilter
    {
        private AXFrameworkLibrary.NameFilter nf = new AXFrameworkLibrary.NameFilter();

        public NameFilter()
        {
            
        }

        /**
         * Set the name filter that will be used for matching
         * The specified name will be potentially altered (e.g. end wildcard added)
         * per the current match criterion (e.g. StartsWith).
         *
         * @param name the name filter
         */
        public
        void SetName(System.String name)
        {
            nf.SetName(name);
        }
        /**
         * Set the match criterion (e.g. StartsWith).
         *
         * @param matchCriterion the match criterion
         */
        public
        void SetMatchCriterion(MatchCriterion matchCriterion)
        {
            nf.SetMatchCriterion((AXFrameworkLibrary.NameFilter.matchCriterion)matchCriterion);
        }

        /// <summary>
        /// Filters hold this object itself, so later SetName or SetMatchCriterion calls also change
        /// filters already given it.
        /// </summary>
        internal AXFrameworkLibrary.NameFilter GetImpl()
        {
            return nf;
        }
    }
}
