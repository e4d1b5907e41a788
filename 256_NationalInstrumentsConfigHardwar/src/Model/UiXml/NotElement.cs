using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// This class handles the <notElement> UI xml tag.
    /// </summary>
    internal class NotElement : LogicElement
    {
        /// <summary>
        /// Gets or sets the child.
        /// </summary>
        /// <value>The child.</value>
        public LogicElement Child
        { 
            get;
            set; 
        }
        /// <summary>
        /// Determines whether [the specified bag] has the specified property set, used internally.
        /// </summary>
        /// <param name="bag">The bag.</param>
        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            // The alternate tag passes through unchanged to the child. A null child throws.
            return !Child.EvaluateForProperty(bag, attrTag);
        }
    }
}
