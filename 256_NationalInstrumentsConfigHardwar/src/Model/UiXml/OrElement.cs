using NationalInstruments.Internal.SystemApi;
using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Represents a element that checks compound OR condition for values of product attributes.
    /// Isnt't instantiated from any specific element in UIXML file. XPath ter@element[2] is translated to
    /// XPath ter@element[1]/or@element[num_of_preceding_pins_in_termPinGroup] to better match semantic of the element.
    /// </summary>
    internal class OrElement : LogicElement
    {
        /// <summary>
        /// Gets or sets the children of this logic.
        /// </summary>
        public ICollection<LogicElement> Children { get; set; }

        /// <summary>
        /// Evaluates the logic.
        /// </summary>
        /// <param name="bag">The product information to use for logic evaluation.</param>
        /// <param name="attrTag">Attribute tag of resource property.</param>
        /// <returns>true if product information matches the values provided in uixml file; false otherwise.</returns>
        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            // Stops at the first true child, so later children are not evaluated. A non-empty
            // collection with no true child gives false; an empty one gives true.
            foreach (var child in Children)
            {
                if (child.EvaluateForProperty(bag, attrTag))
                {
                    return true;
                } 
            }

            // empty or block are always evaluated even if children are empty:
            //           <or condition="">
            //              <sysexpert equalsany="nirodmr" />
            //           </or>
            //To avoid exception on ICollection<LogicElement> empty children collection is acceptable
            return Children.Count == 0;
        }
    }
}
