using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Dfirs = NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataValues;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Probe on a Connectable.
    /// </summary>
    public class VIProbe : Probe
    {
        private const string ElementName = "VIProbe";

        //---------------------------------
        // Standard Create static function.
        //
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static VIProbe Create(IElementCreateInfo elementCreateInfo)
        {
            VIProbe vIProbe = new VIProbe();
            vIProbe.Initialize(elementCreateInfo);
            return vIProbe;
        }

        /// <summary>
        /// Create a <see cref="VIProbe"/> from a <see cref="VIBreakpoint"/>.
        /// </summary>
        /// <param name="breakpoint">Breakpoint to create the <see cref="VIProbe"/> from</param>
        public static VIProbe CopyFrom(VIBreakpoint breakpoint)
        {
            // Envoy is assigned after construction, which raises OnEnvoyChanged and re-registers
            // the rename handler against the breakpoint's envoy.
            return new VIProbe(breakpoint)
            {
                Envoy = breakpoint.Envoy
            };
        }

        //--------------------------------
        // Constructors
        //
        protected VIProbe()
        {
        }

        /// <summary>
        /// Public constructor for a Connectable. Makes the diagram flag invalid.
        /// </summary>
        /// <param name="connectable">Connectable that this Probe will be located on</param>
        public VIProbe(Connectable connectable)
            : base(connectable)
        {
            InitializeVIProbe();
            // Position is marked invalid after initialisation, so this probe has no location until
            // one is assigned.
            Position = SMPoint.InvalidSMPoint;
        }

        /// <summary>
        /// Public constructor that uses a specific Connectable at a specific position
        /// </summary>
        /// <param name="connectable">Connectable that this Probe will be located on</param>
        /// <param name="position">Position that this Probe will be located at</param>
        public VIProbe(Connectable connectable, SMPoint position)
            : base(connectable)
        {
            InitializeVIProbe();
            Position = position;
        }

        /// <summary>
        /// Protected constructor that constructs a <see cref="VIProbe"/> from the <see cref="VIBreakpoint"/>
        /// </summary>
        /// <param name="breakpoint"><see cref="VIBreakpoint"/> from which <see cref="VIProbe"/> will be constructed</param>
        private VIProbe(Breakpoint breakpoint)
            : base(breakpoint)
        {
            InitializeVIProbe();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">Probe to copy from</param>
        /// <param name="linkedEnvoy">The Envoy that will be used to Link this Element</param>
        public VIProbe(VIProbe other, Envoy linkedEnvoy)
            : base(other, linkedEnvoy)
        {
            InitializeVIProbe();
        }

        /// <summary>
        /// Common initialization code for VIProbe.
        /// </summary>
        private void InitializeVIProbe()
        {
            // Unlike VIBreakpoint, this subscribes before computing the identifier; both are
            // needed and neither depends on the other.
            RegisterEnvoysOwningComponentNameChangeHandler(Envoy);
            UpdateIdentifier();
        }

        /// <summary>
        /// OnEnvoyChanged override to handle the changing of the Envoy in the Uniqueness Scoper path
        /// </summary>
        /// <param name="oldEnvoy">Old Envoy that is being replaced</param>
        protected override void OnEnvoyChanged(Envoy oldEnvoy)
        {
            base.OnEnvoyChanged(oldEnvoy);
            UnregisterEnvoysOwningComponentNameChangeHandler(oldEnvoy);
            RegisterEnvoysOwningComponentNameChangeHandler(Envoy);
            UpdateIdentifier();
        }

        /// <summary>
        /// Gets an enumerable collection that contains namespace version compatibility mapping.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var nvc in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return nvc;
                }

                // Adds VersionZero of the VI namespace to whatever the base accepts, so files
                // written in that schema still parse.
                yield return new ParsableNamespaceVersionCompatibility("http://www.vendor.example/LabVIEW.VI", NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Update the Identifier. Updates Identifier with the unique name of the connectable the ConnectableId is referring to
        /// </summary>
        protected override void UpdateIdentifier()
        {
            if (Envoy != null)
            {
                // Uses ContentToProbe, not ConnectableId directly, so subclasses can probe other
                // content.
                Identifier = VIProbe.CreateProbeIdentifier(Envoy, ContentToProbe);
                IProvideTargetDisplayFormatter targetDisplayFormatter = Envoy.QueryInheritedService<
                            IProvideTargetDisplayFormatter>().FirstOrDefault();
                // Sets a shared display-helper formatter from this envoy's target; with no
                // formatter service it is reset to the default.
                DataDisplayHelper.PathDisplayFormatter =
                    targetDisplayFormatter != null ? targetDisplayFormatter.DisplayFormatter : default(NIPathDisplayFormatter);
            }
        }

        /// <summary>
        /// ContentId to use when updating the Identifier
        /// </summary>
        protected virtual ContentId ContentToProbe
        {
            get
            {
                return ConnectableId;
            }
        }

        /// <summary>
        /// Copies this diagram flag to another envoy.
        /// </summary>
        protected override DiagramFlag CopyDiagramFlagToLinkedEnvoyCore(Envoy linkedEnvoy)
        {
            return new VIProbe(this, linkedEnvoy);
        }

        /// <summary>
        /// Title comes from Index, for example "Probe 3" when Index is 3.
        /// </summary>
        public override string ProbeTitle { get { return "Probe " + Index; } }

        /// <summary>
        /// Returns the data type of the Connectable.
        /// </summary>
        public override ValriTor DataType
        {
            get
            {
                // Only wires carry a data type; a probe on any other connectable reports
                // ValriTor.Unset.
                Wire wire = Connectable as Wire;

                if (null == wire)
                    return ValriTor.Unset;

                return wire.DataType;
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Property changes on the model are relayed as changes on this probe so bindings to
            // its DataType and appearance refresh.
            if(propertyName == "DataType")
            {
                TransactionRecruiter.EnlistPropertyChanged(this, "DataType");
            }
            else if(propertyName == "TypeAppearanceProperty")
            {
                TransactionRecruiter.EnlistPropertyChanged(this, "TypeAppearanceProperty");
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Create a string that will be used as the Identifier, when creating this probe. Assumes that the passed in identifier
        /// is outside of the scope of the Envoy.
        /// </summary>
        /// <param name="envoy">The Envoy to use</param>
        /// <param name="identifier">The ContentId that is being probed</param>
        public static string CreateProbeIdentifier(Envoy envoy, ContentId identifier)
        {
            // Callers must pass a non-null envoy; UpdateIdentifier only calls this after its null
            // check.
            Dfirs.SourceModelIdCollection identifierList = new Dfirs.SourceModelIdCollection(envoy.CreateExtendedQualifiedName().CreateContentName(identifier));
            return Dfirs.SourceModelIdCollectionWrapper.ConvertToFlattenedString(identifierList);
        }


        protected override void OnElementRemoved(bool fromUnload)
        {
            // Unsubscribing on removal and on detaching keeps the notification service from
            // holding this probe alive or calling into it afterwards.
            UnregisterEnvoysOwningComponentNameChangeHandler(Envoy);
            base.OnElementRemoved(fromUnload);
        }

        protected override void OnDetaching()
        {
            UnregisterEnvoysOwningComponentNameChangeHandler(Envoy);
            base.OnDetaching();
        }

        private void RegisterEnvoysOwningComponentNameChangeHandler(Envoy envoy)
        {
            IComponentNameChangedNotificationService service = (envoy != null) ?
                envoy.QueryInheritedService<IComponentNameChangedNotificationService>().FirstOrDefault() : null;
            if (service != null)
            {
                service.ComponentNameChanged += HandleComponentNameChanged;
            }
        }

        private void UnregisterEnvoysOwningComponentNameChangeHandler(Envoy envoy)
        {
            // A detached envoy is not queried for services, so no unsubscribe is attempted through
            // it.
            IComponentNameChangedNotificationService service = (envoy != null && !envoy.IsDetached()) ?
                envoy.QueryInheritedService<IComponentNameChangedNotificationService>().FirstOrDefault() : null;
            if (service != null)
            {
                service.ComponentNameChanged -= HandleComponentNameChanged;
            }
        }

        private void HandleComponentNameChanged(object sender, ComponentNameChangedEventArgs componentEnvoyChangedEventArgs)
        {
            UpdateIdentifier();
        }
    }
}
