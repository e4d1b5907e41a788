/*
 * Logical OR over child conditions for a property, stopping at the first child that evaluates
 * true.
 */
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Config.Extensibility;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    class OrElement : LogicElement
    {
        public ICollection<LogicElement> Children { get; set; }

        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            foreach (LogicElement element in Children)
            {
                if (element.EvaluateForProperty(bag, attrTag))
                {
                    return true;
                }
            }

            // An empty Children collection evaluates to false, since no child can succeed.
            return false;
        }
    }
}
