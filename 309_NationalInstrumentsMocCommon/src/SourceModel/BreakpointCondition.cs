using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A condition defined by the user which determines when a breakpoint should pause execution.
    /// </summary>
    public abstract class BreakpointCondition : Element
    {
        /// <summary>
        /// The name of the serialized property that contains whether or not the condition is the boolean condition.
        /// </summary>
        protected const string ConditionKindPropertyName = "ConditionKind";

        /// <summary>
        /// PropertySymbols for serialized properties defined in BreakpointCondition
        /// </summary>
        public static readonly PropertySymbol UserEnabledPropertySymbol = ExposeStaticProperty<BreakpointCondition>
            (nameof(UserEnabled),
            obj => obj.UserEnabled,
            (obj, value) => obj.UserEnabled = (bool)value,
            PropertySerializers.BooleanSerializer,
            defaultValue: true);

        /// <summary>
        /// Persisted so that whether the condition applies to its wire survives saving and loading.
        /// </summary>
        public static readonly PropertySymbol CanBeEnabledPropertySymbol = ExposeStaticProperty<BreakpointCondition>
            (nameof(CanBeEnabled),
            obj => obj.CanBeEnabled,
            (obj, value) => obj.CanBeEnabled = (bool)value,
            PropertySerializers.BooleanSerializer,
            defaultValue: true);

        /// <summary>
        /// False when the breakpoint cannot have conditions or the wire type is unsupported; it
        /// overrides the user setting.
        /// </summary>
        internal bool CanBeEnabled { get; private set; } = true;

        /// <summary>
        /// The user's choice, kept apart from CanBeEnabled so it survives a temporary wire type
        /// mismatch.
        /// </summary>
        private bool UserEnabled { get; set; } = true;

        /// <summary>
        /// Keyword representing this breakpointcondition. Useful to create UI and encode specific instruction to the runtime
        /// </summary>
        public abstract BindingKeyword BreakpointConditionKeyword { get; }

        /// <summary>
        /// Checks whetehr a breakpoint condition can be used on a specific <paramref name="wireDataType"/>
        /// </summary>
        /// <param name="wireDataType">Datatype of a Wire</param>
        protected abstract bool SupportsAssociatedWireDataType(ValriTor wireDataType);

        protected BreakpointCondition()
        {
        }

        /// <summary>
        /// The breakpoint that owns this condition, or <c>null</c> if there is none.
        /// </summary>
        public Breakpoint Breakpoint => GetFirstAncestorOfType<Breakpoint>();

        /// <summary>
        /// The wire that this condition is associated with, or <c>null</c> if no wire exists.
        /// </summary>
        protected Wire AssociatedWire => Breakpoint.Element as Wire;

        /// <summary>
        /// Retrieves a collection of serializable properties for this breakpoint condition.
        /// </summary>
        public virtual IEnumerable<SerializableBreakpointConditionProperty> GetSerializablePropertiesForExecution()
        {
            // Only persisted properties declared on the concrete type are sent, so base-class
            // properties like UserEnabled are excluded.
            var userDefinedPropertiesToSerialize = this.GetAllProperties().Where(p => p.Key.OwningType == GetType() && p.Key.GetIsPersisted(this));
            var serializedProperties = new List<SerializableBreakpointConditionProperty>();

            using (AcquireModelReadLock())
            {
                // The kind entry comes first and holds the type name, letting the runtime pick the
                // matching condition logic.
                serializedProperties.Add(new SerializableBreakpointConditionProperty(ConditionKindPropertyName, GetType().Name));

                foreach (var property in userDefinedPropertiesToSerialize)
                {
                    serializedProperties.Add(new SerializableBreakpointConditionProperty(property.Key.Name, property.Value));
                }
            }

            return serializedProperties;
        }

        /// <summary>
        /// Gets or sets whether or not the condition is enabled.
        /// </summary>
        public bool Enabled
        {
            // Example: UserEnabled true with an integer wire on a boolean condition gives false.
            get => UserEnabled && CanBeEnabled;
            set
            {
                // Compares against UserEnabled rather than Enabled, so the user's choice is stored
                // even while CanBeEnabled is false.
                if (UserEnabled != value)
                {
                    UserEnabled = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Enabled));
                }
            }
        }

        private bool CanBeEnabledForWire()
        {
            // Fails when the breakpoint is not on a wire, as with any other connectable.
            return AssociatedWire is Wire wire && SupportsAssociatedWireDataType(wire.DataType);
        }

        internal void OnElementChanged(Element element)
        {
            // A breakpoint not yet associated with an element triggers no re-evaluation.
            if (element is null) { return; }
            HandleWireDataTypeChange();
        }

        internal void HandleWireDataTypeChange()
        {
            // Deferred into a model transaction, because the updates below enlist property
            // changes.
            TransactionManager.TransactWhenPossible("HandleWireDataTypeChange", TransactionPurpose.InfrastructureForModel, () =>
            {
                // CanBeEnabled is recomputed before the subclass hook so the hook sees the current
                // state.
                UpdateCanBeEnabled();
                HandleWireDataTypeChangeCore();
            });
        }

        /// <summary>
        /// Handles <see cref="Element.ModelPropertyChanged"/> of the <see cref="DataType"/>
        /// </summary>
        protected virtual void HandleWireDataTypeChangeCore() { }

        internal void UpdateCanBeEnabled()
        {
            // Captured so a change in effective enablement is reported even when UserEnabled
            // stayed the same.
            var wasEnabled = Enabled;
            // Requires an owning breakpoint; a condition detached from one has no ancestor to
            // read.
            CanBeEnabled = Breakpoint.CanHaveCondition && CanBeEnabledForWire();
            if (wasEnabled != Enabled)
            {
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(Enabled));
            }
        }

        internal void OnAbsoluteNameChanged()
        {
            UpdateCanBeEnabled();
        }
    }
}
