using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// This class is basically a container for multiple cases that allows
    /// us to treat those cases as a single unit
    /// </summary>
    /// <seealso cref="Case"/>
    /// <seealso cref="Choose"/>
    /// <seealso cref="OtherWise"/>
    public class Rule
    {
        /// <summary>
        /// Initializes a new instance of Rule
        /// </summary>
        public Rule()
        {
            Cases = new List<Case>();
        }

        /// <summary>
        /// Gets all the cases contained in this rule
        /// </summary>
        /// <seealso cref="Case"/>
        public List<Case> Cases { get; internal set; }

        /// <summary>
        /// Evaluates this rule
        /// </summary>
        internal bool Evaluate(PropertyBag bag, Dictionary<string, ChangeInfo> modifiedElements)
        {
            // Cases are tried in list order and the first true case stops evaluation, so later
            // cases neither run nor record changes in modifiedElements.
            foreach (Case ruleCase in Cases) // foreach on a list doesn't allocate
            {
                if (ruleCase.Evaluate(bag, modifiedElements))
                {
                    return true;
                }
            }
            // A rule with no cases evaluates to false, unlike an empty Or element.
            return false;
        }
    }
}
