using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A scale visual presenter that defines behaviors for InteractionMode.
    /// </summary>
    internal class CompositeScaleInteractionModePresenter : CompositeScalePresenter
    {
        private readonly DependencyProperty _interactionModeProperty;

        private readonly bool _allowMinimumEdits;
        private readonly bool _allowMaximumEdits;

        /// <summary>
        /// A singleton converter used to match "InteractionMode" settings to what is defined by this scale.
        /// </summary>
        private static MatchedValueConverter _interactionModeConverter;

        /// <summary>
        /// Initializes a new instance of <see cref="CompositeScaleInteractionModePresenter"/>.
        /// </summary>
        public CompositeScaleInteractionModePresenter(DependencyProperty interactionModeProperty,
            bool allowMinimumEdits,
            bool allowMaximumEdits)
        {
            _interactionModeProperty = interactionModeProperty;
            // Decides whether the mode and location are read from the scale or from the host's
            // owner.
            IsScaleProperty = interactionModeProperty.OwnerType.IsAssignableTo<IScale>();

            _allowMinimumEdits = allowMinimumEdits;
            _allowMaximumEdits = allowMaximumEdits;
        }

        /// <summary>
        /// Whether the <see cref="_interactionModeProperty"/> is from the <see cref="IScale"/> or the <see cref="ScaleHost.Owner"/>.
        /// </summary>
        protected bool IsScaleProperty { get; }

        #region VisualPresenter Overrides

        /// <inheritdoc/>
        protected override void InitializeCore(
            ScaleHost host, IScale scale)
        {
            base.InitializeCore(host, scale);

            // Bindings read the interaction mode from the same object that declares the property.
            var boundSource = IsScaleProperty ? scale : (object)host.Owner;

            if (_allowMinimumEdits)
            {
                host.SetBinding(RangeLabeledDivisions.IsMinimumEditableProperty,
                    Create.Binding(boundSource, _interactionModeProperty, InteractionModeConverter));
            }
            else
            {
                // Minimum edits are fixed off rather than bound when not allowed.
                RangeLabeledDivisions.SetIsMinimumEditable(host, false);
            }

            if (_allowMaximumEdits)
            {
                host.SetBinding(RangeLabeledDivisions.IsMaximumEditableProperty,
                    Create.Binding(boundSource, _interactionModeProperty, InteractionModeConverter));
            }
            else
            {
                RangeLabeledDivisions.SetIsMaximumEditable(host, false);
            }
        }

        /// <inheritdoc/>
        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            // Both values are cleared, whether they were bound or set directly.
            host.ClearValue(RangeLabeledDivisions.IsMinimumEditableProperty);
            host.ClearValue(RangeLabeledDivisions.IsMaximumEditableProperty);

            base.UninitializeCore(host, scale);
        }

        #endregion VisualPresenter Overrides

        #region Private Members

        /// <summary>
        /// Gets the singleton converter for the InteractionMode setting supported by this scale.
        /// </summary>
        /// <returns>An initialized <see cref="MatchedValueConverter"/>.</returns>
        private static MatchedValueConverter InteractionModeConverter
        {
            get
            {
                // Created lazily and shared by all instances; the check is not locked, which fits
                // WPF's single UI thread.
                if (_interactionModeConverter == null)
                {
                    // Any values not matched will evaluate to 'nonEditable'
                    _interactionModeConverter = new MatchedValueConverter
                    {
                        DefaultValue = "None",
                        DefaultResult = false,
                        ValueMatcher = new EnumFlagMatcher(),
                        Matches =
                        {
                            // Look for any match for editRange
                            new MatchPair
                            {
                                // The flag matcher makes any mode containing EditRange editable;
                                // anything else, including None, gives false.
                                Value = "EditRange",
                                Result = true
                            }
                        }
                    };
                }
                return _interactionModeConverter;
            }
        }

        #endregion Private Members
    }
}
