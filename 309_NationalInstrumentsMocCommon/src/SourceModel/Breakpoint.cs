using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Base class for breakpoints.
    /// </summary>
    public abstract class Breakpoint : DiagramFlag
    {
        /// <summary>
        /// PropertySymbols for serialized properties defined in Breakpoint
        /// </summary>
        public static readonly PropertySymbol EnabledPropertySymbol = ExposeStaticProperty<Breakpoint>
            (nameof(Enabled),
            obj => obj.Enabled,
            (obj, value) => obj.Enabled = (bool)value,
            PropertySerializers.BooleanSerializer,
            defaultValue: true);

        /// <summary>
        /// Cached result of looking up a condition factory; refreshed whenever the element, name or
        /// wire data type changes.
        /// </summary>
        private bool _canHaveCondition;
        private OwnerComponentCollection _components;
        /// <summary>
        /// The first component condition with CanBeEnabled set, or null; other conditions may
        /// remain as components while not usable.
        /// </summary>
        private BreakpointCondition _currentCondition;

        /// <summary>
        /// Called when the Condition property is set from a factory.
        /// Necessary on design execution since there's no paste operation in debug mode.
        /// </summary>
        internal event EventHandler ConditionCreated;

        private bool _enabled = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Breakpoint"/> class.
        /// </summary>
        protected Breakpoint()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Breakpoint"/> class, i.e. clone constructor.
        /// </summary>
        /// <param name="other">The existing <see cref="Breakpoint"/> to clone.</param>
        /// <param name="linkedEnvoy">The <see cref="Envoy"/> to which this DiagramFlag will link.</param>
        protected Breakpoint(Breakpoint other, Envoy linkedEnvoy)
            : base(other, linkedEnvoy, ProbeOrBreakpoint.GetDiagramFlagIndex(linkedEnvoy, other.ConnectableId))
        {
            // Must run before the condition is copied, because UpdateCanBeEnabled on the cloned
            // condition reads CanHaveCondition.
            UpdateCanHaveCondition();
            InitializeFromBreakpoint(other);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Breakpoint"/> class, i.e. clone constructor.
        /// May be used when copying to clipboard, when a new breakpoint is created on demand or when
        /// exposing ports on a parent based on a breakpoint on a child.
        /// Will deep copy everything except for linkages and within-transaction model state.
        /// Extremely touchy regarding necessary initialization order.
        /// </summary>
        protected Breakpoint(DiagramFlag other)
            : base(other)
        {
            // Same ordering as the linked clone constructor: CanHaveCondition must be known before
            // a condition is cloned in.
            UpdateCanHaveCondition();
            if (other is Breakpoint breakpoint)
            {
                InitializeFromBreakpoint(breakpoint);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Breakpoint"/> class, i.e. paste constructor.
        /// </summary>
        protected Breakpoint(Element element)
            : base(element, ProbeOrBreakpoint.GetDiagramFlagIndex(element))
        {
            // A pasted breakpoint carries no condition here; one is added later through
            // TryCreateAndSetCondition.
            UpdateCanHaveCondition();
        }

        private void InitializeFromBreakpoint(Breakpoint other)
        {
            _enabled = other.Enabled;
            InitializeCurrentCondition(other);
        }

        private void InitializeCurrentCondition(Breakpoint other)
        {
            // A source without a usable condition leaves the clone without one.
            if (other._currentCondition == null) { return; }
            // The condition is cloned, not shared, so each breakpoint owns its own component.
            var otherCondition = (BreakpointCondition)MergeScript.CloneElement(other._currentCondition);
            // Added before UpdateCanBeEnabled because that call finds its breakpoint through its
            // ancestors.
            AddComponent(otherCondition);
            otherCondition.UpdateCanBeEnabled();
            // Re-selects the usable condition, as the clone may not be enableable on this
            // breakpoint.
            UpdateCurrentCondition();
        }

        /// <inheritdoc />
        protected override void OnElementChanged()
        {
            base.OnElementChanged();
            // Refresh CanHaveCondition first; each condition's UpdateCanBeEnabled reads it.
            UpdateCanHaveCondition();
            foreach (var condition in AllConditions)
            {
                condition.OnElementChanged(Element);
            }
            // Runs last so the current condition reflects the recomputed CanBeEnabled values.
            UpdateCurrentCondition();
        }

        /// <summary>
        /// Gets or sets whether or not the breakpoint is enabled.
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Enabled));
                    // Called after enlisting, so overrides observe the new value.
                    OnEnabledChanged();
                }
            }
        }

        /// <summary>
        /// True if requirements are met for a condition to be added to this breakpoint
        /// </summary>
        public bool CanHaveCondition
        {
            get => _canHaveCondition;
            private set
            {
                if (_canHaveCondition != value)
                {
                    _canHaveCondition = value;
                    // Null-conditional because this setter also runs from constructors, possibly
                    // before a transaction recruiter exists.
                    TransactionRecruiter?.EnlistPropertyChanged(this, nameof(CanHaveCondition));
                }
            }
        }

        /// <summary>
        /// Gets or sets the identifier for the breakpoint.
        /// </summary>
        public virtual string Identifier
        {
            get;
            protected set;
        }

        /// <summary>
        /// Sets <see cref="Identifier"/> for the breakpoint's envoy and element; the kinds of breakpoint set it (351's VI
        /// breakpoint, 267's text code breakpoint, when their envoy or owning names change), this base leaves it as it is.
        /// </summary>
        protected virtual void UpdateIdentifier()
        {
        }

        /// <summary>
        /// Called when the value of <see cref="Enabled"/> changes.
        /// </summary>
        protected virtual void OnEnabledChanged() { }

        /// <inheritdoc />
        public override void ReassociateWithElement(Element element)
        {
            if (!(element is Connectable connectable))
            {
                throw new InvalidOperationException("Breakpoint can only be associated with a Connectable");
            }

            // Registers this breakpoint only when the connectable has none, so re-association
            // never adds a second breakpoint.
            if (!connectable.GetBreakpoints<Breakpoint>().Any())
            {
                connectable.AddBreakpoint(this);
            }

            base.ReassociateWithElement(element);
        }

        /// <inheritdoc />
        protected override IEnumerable<DiagramFlag> GetDiagramFlagsForConnectable(Connectable connectable)
        {
            return connectable.GetBreakpoints<Breakpoint>();
        }

        /// <summary>
        /// Exposes components of the breakpoint.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// All non-null conditions of the Breakpoint.
        /// </summary>
        private IEnumerable<BreakpointCondition> AllConditions => Components.OfType<BreakpointCondition>();

        /// <summary>
        /// Gets the condition for the breakpoint.
        /// </summary>
        public BreakpointCondition Condition
        {
            get
            {
                // Reading the condition re-selects it each time, and may enlist a Condition change
                // if the selection moved.
                UpdateCurrentCondition();
                return _currentCondition;
            }
        }

        private void UpdateCanHaveCondition()
        {
            // True exactly when some provider offers a factory for this breakpoint's wire and
            // model type.
            CanHaveCondition = GetBreakpointConditionFactory() != null;
        }

        /// <summary>
        /// Create the condition for this breakpoint and sets it as the Condition property.
        /// Returns <c>false</c> if:
        /// - A condition already exists
        /// - The  breakpoint can't have conditions
        /// - The dataType is not supported by the factory provider
        /// </summary>
        public bool TryCreateAndSetCondition()
        {
            // A usable condition already present blocks creation; an unusable one does not, so a
            // new condition can replace it in selection.
            if (Condition?.CanBeEnabled ?? false) { return false; }
            if (!CanHaveCondition) { return false; }

            var factory = GetBreakpointConditionFactory();
            // Non-null here because CanHaveCondition proved a factory could create one, unless the
            // wire changed since it was last computed.
            var condition = factory.CreateBreakpointCondition(this);
            AddCondition(condition);
            // Raised so debug-mode code can react, since no paste operation happens there.
            ConditionCreated?.Invoke(this, null);
            return true;
        }

        private BreakpointConditionFactory GetBreakpointConditionFactory()
        {
            foreach (var provider in BreakpointConditionFactoryProvider.GetProviders(this))
            {
                if (provider.TryGetBreakpointConditionFactory(this, out var factory))
                {
                    return factory;
                }
            }
            return null;
        }

        private void AddCondition(BreakpointCondition condition)
        {
            AddComponent(condition);
            UpdateCurrentCondition();
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only a wire data type change can alter which conditions are supported.
            if (propertyName == nameof(Wire.DataType))
            {
                HandleWireDataTypeChange();
            }
        }

        /// <inheritdoc />
        protected override void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            base.OnAbsoluteNameChanged(sender, args);
            // Renaming can move the breakpoint to another target scope, changing which providers
            // apply.
            UpdateCanHaveCondition();
            foreach (var condition in AllConditions)
            {
                condition.OnAbsoluteNameChanged();
            }
            UpdateCurrentCondition();
        }

        private void HandleWireDataTypeChange()
        {
            // Same order as elsewhere: CanHaveCondition, then each condition, then
            // current-condition selection.
            UpdateCanHaveCondition();
            foreach (var condition in AllConditions)
            {
                condition.HandleWireDataTypeChange();
            }
            UpdateCurrentCondition();
        }

        /// <summary>
        /// Condition which is enabled should be sent for, after ensuring that condition passes any transaction.
        /// </summary>
        private void UpdateCurrentCondition()
        {
            // Get the usable condition before updating _currentCondition, we might need that to enlist condition changed properly.
            var previousUsableCondition = _currentCondition;
            // Picks the first enableable condition in component order; null when none qualifies.
            _currentCondition = AllConditions.FirstOrDefault(c => c.CanBeEnabled);

            EnlistConditionPropertyChangedIfNecessary(previousUsableCondition);
        }

        private void EnlistConditionPropertyChangedIfNecessary(BreakpointCondition previousUsableCondition)
        {
            // Reference comparison: enlisting happens only when the selected condition object
            // changes, including to or from null.
            if (previousUsableCondition != _currentCondition)
            {
                // Deferred until a transaction can be opened; the no-op callback means undo only
                // restores the recorded values.
                TransactionManager?.TransactWhenPossible("EnlistConditionPropertyChanged", TransactionPurpose.InfrastructureForModel, () =>
                    TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(Condition),
                    previousUsableCondition,
                    _currentCondition,
                    (value, reason) => { }));
            }
        }

        /// <summary>
        /// Compiled away unless NONDISTRIBUTION is defined; calls to it vanish in other builds.
        /// </summary>
        [Conditional("NONDISTRIBUTION")]
        [ExcludeFromCodeCoverage]
        private void VerifyConditions()
        {
        }
    }
}
