using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A rule on a model, it contains cases that will be evaluated against the bag of the property.
    /// </summary>
    public class Rule
    {
        /// <summary>
        /// Creates a new instance of the Rule class.
        /// </summary>
        public Rule()
        {
            Cases = new List<Case>();
        }

        /// <summary>
        /// Gets the cases that make up this rule.
        /// </summary>
        public List<Case> Cases { get; internal set; }

        /// <summary>
        /// Evaluates the rule with the given property bag and writes any changes to the modifiedElements collection.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="modifiedElements">The modified elements.</param>
        /// <returns>True if this case was used otherwise false.</returns>
        internal bool Evaluate(PropertyBag bag, Dictionary<string, ChangeInfo> modifiedElements)
        {
            // Cases are tried in list order and the first one that matches ends the rule, so a
            // case list behaves like if / else-if.
            foreach (var @case in Cases)
            {
                if (@case.Evaluate(bag, modifiedElements))
                {
                    // Later cases are skipped even if their conditions would also match.
                    return true;
                }
            }

            return false;
        }
    }
}
