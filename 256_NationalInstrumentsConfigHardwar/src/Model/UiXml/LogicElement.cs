using System;
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Base class for a logic object that is evaluated against a property bag.
    /// </summary>
    public abstract class LogicElement
    {
        /// <summary>
        /// Evaluates the element in the given bag. Returns true if element is active.
        /// </summary>
        public virtual bool Evaluate(PropertyBag bag)
        {
            if (bag == null)
            {
                throw new ArgumentNullException("bag");
            }

            // AttributeTag.None evaluates the element without reference to a particular property.
            return EvaluateForProperty(bag, AttributeTag.None);
        }

        /// <summary>
        /// Evaluates the element for a property in the given bag.  Returns true if element is active.
        /// </summary>        
        public virtual bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            if (bag == null)
            {
                throw new ArgumentNullException("bag");
            }

            // The base element is never active. Subclasses must override this to take effect.
            return false;
        }
    }

    /// <summary>
    /// LogicElement that performs an AND across a set of logic elements.
    /// </summary>
    internal class AndElement : LogicElement
    {
        /// <summary>
        /// Gets and sets the set of child elements.
        /// </summary>
        public ICollection<LogicElement> Children { get; set; }

        /// <summary>
        /// Implements evaluation of AND on a set of LogicElements.
        /// </summary>
        /// <param name="bag">iteration to evaluate elements for.</param>
        /// <param name="attrTag">property attribute tag to evaluate elements for.</param>
        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            // Evaluation stops at the first inactive child, so later children are not evaluated.
            // An empty child collection is active.
            foreach (LogicElement childElement in Children)
            {
                if (!childElement.EvaluateForProperty(bag, attrTag))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
