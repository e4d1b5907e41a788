using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Creates a visual presentation for a value.
    /// </summary>
    [TypeConverter(typeof(ValuePresenterConverter))]
    public abstract class ValuePresenter : Freezable, IFreezable
    {
        /// <summary>
        /// Set only by Freeze and never cleared, so freezing is one-way.
        /// </summary>
        private bool _privateBackingFieldForProperty_IsFrozen;
        private EventHandler _privateBackingFieldForEvent_SubpropertyChanged;
        private static readonly IGenericMaker<Func<ValuePresenter, object, ValuePresenterArgs, UIElement, UIElement>> _visualizeMaker;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValuePresenter"/> class.
        /// </summary>
        protected ValuePresenter()
        {
        }

        /// <summary>
        /// Indicates whether the presenter is in a read-only state.
        /// </summary>
        public bool IsFrozen
        {
            get { return _privateBackingFieldForProperty_IsFrozen; }
        }

        /// <summary>
        /// After Freeze, add and remove are ignored. The handler list stays null, and no subscriber
        /// is kept alive by a frozen presenter.
        /// </summary>
        event EventHandler IFreezable.SubpropertyChanged
        {
            add
            {
                if (!IsFrozen)
                    _privateBackingFieldForEvent_SubpropertyChanged += value;
            }
            remove
            {
                if (!IsFrozen)
                    _privateBackingFieldForEvent_SubpropertyChanged -= value;
            }
        }

        /// <summary>
        /// Puts the presenter into a read-only state.
        /// </summary>
        public void Freeze()
        {
            // Calling Freeze more than once has no further effect. FreezeProperties runs while
            // IsFrozen is still false, so property changes it causes are not rejected. Handlers
            // are dropped before the flag is set, so no later change notifies anyone.
            if (!IsFrozen)
            {
                FreezeProperties();
                _privateBackingFieldForEvent_SubpropertyChanged = null;
                _privateBackingFieldForProperty_IsFrozen = true;
            }
        }

        /// <summary>
        /// Freezes all of the properties on a <see cref="ValuePresenter"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Implemented as part of SL Freezable pattern.")]
        protected virtual void FreezeProperties()
        {
        }

        /// <summary>
        /// Raises the subproperty changed event.
        /// </summary>
        /// <summary>
        /// A property changed callback for the properties that change how a presenter presents values.
        /// </summary>
        internal static void OnDescriptionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValueFormatter formatter)
            {
                formatter.InvalidateDescription();
            }
            else
            {
                ((ValuePresenter)d).OnSubpropertyChanged();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the SubpropertyChanged event.")]
        protected internal void OnSubpropertyChanged()
        {
            // Reads the field into a local once, so the null check and the invocation see the same
            // delegate.
            var handler = _privateBackingFieldForEvent_SubpropertyChanged;
            if (!object.ReferenceEquals(handler, null))
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates a visual for the given value.
        /// </summary>
        /// <typeparam name="TData">Type of variable holding <paramref name="value"/>.</typeparam>
        /// <param name="value">The value to present.</param>
        /// <param name="args">Additional arguments passed for the presentation.</param>
        /// <param name="existingVisual">An existing visual to recycle.</param>
        /// <returns>A <see cref="UIElement"/> that serves as presentation for the given value.</returns>
        public UIElement Visualize<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            // args is required. value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

            return VisualizeCore<TData>(value, args, existingVisual);
        }

        /// <summary>
        /// Creates a visual for the given value, specialized for the value's runtime type.
        /// </summary>
        /// <param name="value">The value to present.</param>
        /// <param name="args">Additional arguments passed for the presentation.</param>
        /// <param name="existingVisual">An existing visual to recycle.</param>
        /// <returns>A <see cref="UIElement"/> that serves as presentation for the given value.</returns>
        public UIElement Visualize(object value, ValuePresenterArgs args, UIElement existingVisual)
        {
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

            // Chooses TData from the runtime type of value rather than from object, so
            // VisualizeCore receives the specialized type.
            var visualizer = _visualizeMaker.Make(ConversionUtility.GetType(value));
            return visualizer(this, value, args, existingVisual);
        }

        /// <summary>
        /// Static form whose parameters match the maker's delegate (presenter, value, args,
        /// visual).
        /// </summary>
        /// <summary>Visualizes a value whose type is known only at run time.</summary>
        internal UIElement VisualizeInternal(object value, ValuePresenterArgs args, UIElement existingVisual)
        {
            return Visualize(value, args, existingVisual);
        }

        private static UIElement Visualize<TData>(ValuePresenter instance, TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            return instance.VisualizeCore<TData>(value, args, existingVisual);
        }

        /// <summary>
        /// Calls the protected virtual method specialized for the value's type.
        /// </summary>
        /// <typeparam name="TData">Type of variable holding <paramref name="value"/>.</typeparam>
        /// <param name="value">The value to present.</param>
        /// <param name="args">Additional arguments passed for the presentation.</param>
        /// <param name="existingVisual">An existing visual to recycle.</param>
        /// <returns>A <see cref="UIElement"/> that serves as presentation for the given value.</returns>
        protected abstract UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual);

        /// <summary>
        /// Gets a key that is equal for presenters that present values alike, or <see cref="MultiValueKey.NotAKey"/> when
        /// the presenter's visuals cannot be told apart by a key (then they are never cached).
        /// </summary>
        internal virtual MultiValueKey Description => MultiValueKey.NotAKey;
    }
}
