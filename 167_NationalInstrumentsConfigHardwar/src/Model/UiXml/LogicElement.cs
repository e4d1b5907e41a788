/*
 * Defines logic elements that are evaluated against a property bag, where a NotElement inverts its
 * child's result for the same attribute tag.
 */
using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    abstract class LogicElement
    {
        /// <summary>
        /// Evaluates the element against the property bag.
        /// </summary>
        public virtual bool Evaluate(PropertyBag bag)
        {
            if (null == bag)
            {
                throw new ArgumentNullException("bag");
            }

            // Evaluating against the whole bag uses attribute tag 0.
            return EvaluateForProperty(bag, 0);
        }

        public virtual bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            if (null == bag)
            {
                throw new ArgumentNullException("bag");
            }

            // The base result is false; NotElement overrides this method.
            return false;
        }
    }


    class NotElement : LogicElement
    {
        public LogicElement Child { get; set; }

        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag attrTag)
        {
            // Child must be assigned before evaluation.
            return !Child.EvaluateForProperty(bag, attrTag);
        }
    }
}
