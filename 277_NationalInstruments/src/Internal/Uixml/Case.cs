/*
 * Pairs an optional condition with actions and nested rules. When the condition holds, the case
 * records its actions into a shared change map, then evaluates its sub-rules against the same bag
 * and map.
 */
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    public class Case
    {
        public Case()
        {
            this.Actions = new List<CaseAction>();
            this.SubRules = new List<Rule>();
        }

        public LogicElement Condition { get; internal set; }

        public List<CaseAction> Actions { get; internal set; }

        public List<Rule> SubRules { get; internal set; }

        internal bool Evaluate(PropertyBag bag, Dictionary<string, ChangeInfo> modifiedElements)
        {
            // A null Condition counts as always true. The return value tells the caller whether
            // this case matched; sub-rule results are ignored.
            if (this.Condition == null || this.Condition.Evaluate(bag))
            {
                foreach (var caseAction in Actions)
                {
                    caseAction.AddAction(modifiedElements);
                }
                // Sub-rules run after this case's actions, so their overrides for the same ID and
                // change type replace this case's values.
                foreach (var subRule in this.SubRules)
                {
                    subRule.Evaluate(bag, modifiedElements);
                }
                return true;
            }

            return false;
        }
    }
}
