using NationalInstruments.Internal.SystemApi;
using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Represents a set of alternative cases for a logical expression.
    /// </summary>
    public class Rule
    {
        /// <summary>
        /// Initializes a new instance of the Rule class.
        /// </summary>
        public Rule()
        {
            // Starts as an empty list, so a new rule evaluates to false.
            Cases = new List<Case>();
        }

        /// <summary>
        /// Gets the alternative cases for the rule. Only one of the cases must evaluate to true for the rule to evaluate to true.
        /// </summary>
        public List<Case> Cases { get; internal set; }

        /// <summary>
        /// Determines whether this rule matches the provided product information and applies the condtional changes.
        /// </summary>
        /// <param name="bag">Product information to evaluate the rules against.</param>
        /// <param name="modifiedElements">Dictionary of modified elements.</param>
        /// <returns>Returns true if the rule matches the product information.</returns>
        internal bool Evaluate(PropertyBag bag, Dictionary<string, ChangeInfo> modifiedElements)
        {
            // Cases are tried in order, and the first true case ends the loop. Later cases are
            // never evaluated and never see modifiedElements.
            foreach (var currentCase in Cases)
            {
                if (currentCase.Evaluate(bag, modifiedElements))
                {
                    return true;
                }
            }

            // No matching case, including an empty list, gives false.
            return false;
        }
    }
}
