/*
 * Evaluates a logical OR of child logic elements against a property bag, stopping at the first
 * child that evaluates true.
 */
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    //Represents a <Or> element in XML
    internal class OrElement : LogicElement
    {
        public ICollection<LogicElement> Children { get; set; }

        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            foreach (LogicElement child in Children)
            {
                if (child.EvaluateForProperty(bag, attrTag))
                {
                    return true;
                }
            }

            // An empty Children collection yields true; a non-empty one where no child holds
            // yields false.
            return Children.Count == 0;
        }
    }
}
