using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface that controls bindings that can be serialized to a json-source compatible file.
    /// </summary>
    /// <typeparam name="TTarget">The type the of the target of the the bindings expression.</typeparam>
    public abstract class ControlBindingExpression<TTarget> : MarkupExtensionExpression, IControlBindingExpression<TTarget>
        where TTarget : class
    {
        private TTarget _target;

        protected ControlBindingExpression(TTarget target)
        {
            _target = target;
        }

        /// <summary>
        /// Gets the target for the property symbol or property path that is being bound to.
        /// </summary>
        public TTarget Target
        {
            get { return _target; }
            // Every assignment raises OnTargetChanged, even when the value is unchanged.
            protected set
            {
                _target = value;
                OnTargetChanged();
            }
        }

        protected virtual void OnTargetChanged()
        {
        }

        /// <summary>
        /// Compares targets, not expressions: equal when both targets are null or Target.Equals
        /// holds; a bare object is compared to Target directly.
        /// </summary>
        public override bool AreEqual(object target)
        {
            if (target is ControlBindingExpression<TTarget> expression)
            {
                // Avoids calling Equals on a null target; two null targets count as equal.
                if (Target == null || expression.Target == null)
                {
                    return Target == expression.Target;
                }
                return Target.Equals(expression.Target);
            }
            if (Target == null)
            {
                return target == null;
            }
            return Target.Equals(target);
        }
    }
}
