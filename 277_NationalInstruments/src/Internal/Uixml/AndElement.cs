/*
 * Combines child logic elements with a short-circuit AND. The check passes only when every child
 * passes, and it stops at the first child that fails.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    class AndElement : LogicElement
    {
        public ICollection<LogicElement> Children { get; set; }

        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            // An empty Children collection yields true. A null collection throws when it is
            // enumerated.
            foreach (LogicElement child in this.Children)
            {
                if(!child.EvaluateForProperty(bag, attrTag))
                { 
                    return false; 
                }
            }
            return true;
        }
    }
}
