/*
 * Holds a name and how it should match; Query.NameFilterRead turns it into a wildcard string such
 * as "abc*" for MatchStartWith.
 */
namespace AXFrameworkLibrary
{
    public class NameFilter
    {
        // Match Criterion: 0=MatchStartWith, 1=MatchContains, 2=MatchEndsWith
        public enum matchCriterion
        {
            MatchStartWith,
            MatchContains,
            MatchEndsWith
        }

        internal string name = "*";
        /// <summary>
        /// Defaults to MatchStartWith, the enum's first member, so with the default name an
        /// untouched filter reads as "**".
        /// </summary>
        internal NameFilter.matchCriterion criterion;

        public void SetName(string _name)
        {
            name = _name;
        }

        internal string getName()
        {
            return name;
        }

        public void SetMatchCriterion(NameFilter.matchCriterion _matchCriterion)
        {
            criterion = _matchCriterion;
        }
        // Match Criterion: 0=MatchStartWith, 1=MatchContains, 2=MatchEndsWith
        internal NameFilter.matchCriterion GetMatchGriterion()
        {
            return criterion;
        }
    }
}
