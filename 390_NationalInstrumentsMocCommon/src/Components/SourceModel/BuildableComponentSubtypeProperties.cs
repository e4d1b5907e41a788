using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Base class properties specific to component subtypes that support building.
    /// </summary>
    public abstract class BuildableComponentSubtypeProperties : Content
    {
        private Envoy _iconFileEnvoy;

        /// <summary>
        /// The envoy of the icon file. This file is written to the build of the component that appears in the palette and other tools.
        /// </summary>
        public Envoy IconFileEnvoy
        {
            get => _iconFileEnvoy;
            set
            {
                var oldIconFileEnvoy = _iconFileEnvoy;
                // Compared by reference, so assigning the same envoy again enlists no transaction
                // item.
                if (!ReferenceEquals(oldIconFileEnvoy, value))
                {
                    _iconFileEnvoy = value;
                    // The field is set before enlisting; the setter lambda lets undo and redo
                    // restore the old or new envoy without running this setter again.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IconFileEnvoy), oldIconFileEnvoy, _iconFileEnvoy, (v, _) => _iconFileEnvoy = v,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Determines whether debugging keywords should be generated in VHDL components that are included in this
        /// <see cref="BuildSpecification"/>. This property only applies to VHDL component subtypes. Other subtypes' build options
        /// have a separate means for controlling this setting.
        /// </summary>
        public bool EnableDebugging
        {
            get => _enableDebugging;
            set
            {
                var oldEnableDebugging = _enableDebugging;
                // An unchanged value records no transaction, so redundant sets leave the undo
                // history alone.
                if (oldEnableDebugging != value)
                {
                    _enableDebugging = value;
                    // As with the icon, undo writes the field directly and skips the change check.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(EnableDebugging), oldEnableDebugging, _enableDebugging,
                        (v, _) => _enableDebugging = v, TransactionHints.Semantic);
                }
            }
        }
        private bool _enableDebugging;

        #region PropertySymbols
        /// <summary>
        /// Property symbol for exposing the <see cref="IconFileEnvoy"/> property.
        /// </summary>
        public static readonly PropertySymbol IconFileEnvoyPropertySymbol = ExposeNonObservingIdReferenceProperty<BuildableComponentSubtypeProperties>(
            nameof(IconFileEnvoy),
            p => p.IconFileEnvoy,
            (p, v) => p.IconFileEnvoy = (Envoy)v);

        /// <summary>
        /// Property symbol for exposing the <see cref="EnableDebugging"/> property.
        /// </summary>
        public static readonly PropertySymbol EnableDebuggingPropertySymbol = ExposeStaticProperty<BuildableComponentSubtypeProperties>(
            nameof(EnableDebugging),
            obj => obj.EnableDebugging,
            (obj, value) => obj.EnableDebugging = (bool)value,
            PropertySerializers.BooleanSerializer, false);
        #endregion
    }
}
