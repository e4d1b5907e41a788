using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A case that is used in the Rule class.
    /// </summary>
    public class Case
    {
        /// <summary>
        /// Creates a new instance of the Case class.
        /// </summary>
        public Case()
        {
            Actions = new List<CaseAction>();
            SubRules = new List<Rule>();
        }

        /// <summary>
        /// Gets the condition that is evaluated against the bag.
        /// </summary>
        public LogicElement Condition { get; internal set; }

        /// <summary>
        /// Gets the actions that are applied if the case is used.
        /// </summary>
        public List<CaseAction> Actions { get; internal set; }

        /// <summary>
        /// Gets the sub rules that are evaluated if the case is used.
        /// </summary>
        public List<Rule> SubRules { get; internal set; }

        /// <summary>
        /// Evaluates the case with the given property bag and writes any changes to the modifiedElements collection.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="modifiedElements">The modified elements.</param>
        /// <returns>True if this case was used otherwise false.</returns>
        internal bool Evaluate(PropertyBag bag, Dictionary<string, ChangeInfo> modifiedElements)
        {
            // A case with no condition always matches, so it works as a catch-all and should come
            // last in its rule.
            if (Condition == null || Condition.Evaluate(bag))
            {
                // Add all the actions.
                foreach (var action in Actions)
                {
                    // Actions are applied before sub-rules, so a sub-rule's overrides for the same
                    // ID and change type take precedence.
                    action.AddAction(modifiedElements);
                }

                // Add all the sub rules.
                foreach (var rule in SubRules)
                {
                    // The result of a sub-rule is ignored. A sub-rule that matches nothing does
                    // not stop this case from counting as used.
                    rule.Evaluate(bag, modifiedElements);
                }

                return true;
            }

            return false;
        }
    }
}
