/*
 * Logical AND over child conditions for a property, stopping at the first child that evaluates
 * false.
 */
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Config.Extensibility;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    class AndElement : LogicElement
    {
        public ICollection<LogicElement> Children { get; set; }

        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            foreach (LogicElement element in Children)
            {
                if (!element.EvaluateForProperty(bag, attrTag))
                {
                    return false;
                }
            }

            // An empty Children collection evaluates to true, since no child can fail.
            return true;
        }
    }
}
