using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Manages a collection of control bindings.
    /// </summary>
    /// <typeparam name="TBinding">The type of binding that targets the panel model.</typeparam>
    /// <typeparam name="TBindingExpression">The type of binding expression the bindings are created from.</typeparam>
    /// <typeparam name="TTarget">The type of target the bindings are created for.</typeparam>
    [DebuggerDisplay("{GetType().Name} - {Bindings.Count} bindings")]
    public abstract class ControlBindingManager<TBinding, TBindingExpression, TTarget> : IControlBindingManager<TBinding, TTarget>
            where TBinding : IControlBinding<TTarget>
            where TBindingExpression : BindingExpression, IControlBindingExpression<TTarget>
            where TTarget : class
    {
        protected ControlBindingManager()
        {
            Bindings = new List<TBinding>();
        }

        /// <summary>
        /// Gets the list of bindings being managed.
        /// </summary>
        protected IList<TBinding> Bindings { get; private set; }

        /// <inheritdoc />
        public abstract void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol);

        /// <inheritdoc />
        public abstract void SetBinding(IPanelBindable bindable, PropertySymbol propertySymbol, TTarget target);

        /// <inheritdoc />
        public abstract void SetBindingForLoadOrMerge(IPanelBindable bindable, PropertySymbol propertySymbol, TTarget target);

        /// <inheritdoc />
        public void ClearBindings(IPanelBindable bindable)
        {
            // Copied to an array first because RemoveBinding implementations may change Bindings
            // while iterating.
            var bindingsToRemove = Bindings.Where(binding => binding.Bindable.Equals(bindable)).ToArray();

            foreach (var binding in bindingsToRemove)
            {
                RemoveBinding(binding.Bindable, binding.PropertySymbol);
            }
        }

        /// <inheritdoc/>
        public IEnumerable<TBinding> GetBindings()
        {
            // Returns the live list; callers enumerating it while bindings change can get an
            // enumeration error.
            return Bindings;
        }

        /// <inheritdoc />
        public IEnumerable<TBinding> GetBindings(IPanelBindable bindable)
        {
            // Deferred queries over the live list, so results reflect bindings added or removed
            // after the call.
            return Bindings.Where(binding => binding.Bindable.Equals(bindable));
        }

        /// <inheritdoc />
        public IEnumerable<TBinding> GetBindings(IPanelBindable bindable, PropertySymbol propertySymbol)
        {
            // Property symbols are compared with ==, while bindables use Equals.
            return Bindings.Where(binding => binding.Bindable.Equals(bindable) && binding.PropertySymbol == propertySymbol);
        }

        /// <inheritdoc />
        public IEnumerable<TBinding> GetBindings(TTarget target)
        {
            // GetBindings with an individual target uses reference equality.
            return Bindings.Where(binding => ReferenceEquals(binding.Target, target));
        }

        /// <inheritdoc />
        public bool HasBinding(IPanelBindable bindable)
        {
            return Bindings.Any(binding => binding.Bindable.Equals(bindable));
        }
    }
}
