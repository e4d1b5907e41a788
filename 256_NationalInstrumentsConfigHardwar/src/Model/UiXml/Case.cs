using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Represents a case generated from a case node in xml, containing all actions to
    /// take place when something generates true for Evaluate.
    /// </summary>
    public class Case
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Case"/> class.
        /// </summary>
        public Case()
        {
            // Both lists start empty, so Evaluate can loop over them without null checks.
            Actions = new List<CaseAction>();
            SubRules = new List<Rule>();
        }

        /// <summary>
        /// Gets the logic tree for this case.
        /// </summary>
        public LogicElement Condition { get; internal set; }

        /// <summary>
        /// Gets the list of actions to take place on the parent rule's dependent elements
        /// </summary>
        public List<CaseAction> Actions { get; internal set; }

        /// <summary>
        /// Gets the sub rules to be evaluated when this case's condition is true.
        /// </summary>
        public List<Rule> SubRules { get; internal set; }

        /// <summary>
        /// Using the logic passed in from the logictree we will instantiate at top load, evaluate
        /// for the values of all the items we need to change and then apply those actions
        /// to the modifiedElements so we know how to impact the specified dependent items
        /// that need to change.  Will return true if we actually take an action.  Otherwise, false.
        /// </summary>
        /// <param name="bag">The property bag used to resolve what logic evaluates to true.</param>
        /// <param name="modifiedElements">A dictionary that as modifications happen will store the modified item and the actions taken on it.</param>
        /// <returns>True if the case's logic evaluates to true.  Otherwise, false.</returns>
        internal bool Evaluate(PropertyBag bag, Dictionary<string, ChangeInfo> modifiedElements)
        {
            //If we have a condition it must evaluate to true for us to take any action
            if (Condition == null || Condition.Evaluate(bag))
            {
                // Actions apply before sub rules, so a sub rule that changes the same element and
                // setting overwrites the parent case's value.
                foreach (var action in Actions)
                {
                    action.AddAction(modifiedElements);
                }

                //If this rule had any subrules evaluate those too
                foreach (var rule in SubRules)
                {
                    rule.Evaluate(bag, modifiedElements);
                }

                // True means the condition held, even when there were no actions or sub rules.
                return true;
            }

            return false;
        }
    }
}
