using System.Linq;
using System.Xml.Linq;
using Dfirs = NationalInstruments.Dfir;
using NationalInstruments.Core;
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
    /// Represents a Breakpoint on a Connectable, Connector, Terminal, etc.
    /// </summary>
    public class VIBreakpoint : Breakpoint
    {
        private const string ElementName = "VIBreakpoint";

        //---------------------------------
        // Standard Create static function.
        //
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static VIBreakpoint Create(IElementCreateInfo elementCreateInfo)
        {
            VIBreakpoint vIBreakpoint = new VIBreakpoint();
            vIBreakpoint.Initialize(elementCreateInfo);
            return vIBreakpoint;
        }

        /// <summary>
        /// Create a <see cref="VIBreakpoint"/> from a <see cref="Probe"/>.
        /// </summary>
        /// <param name="probe">Probe to create the <see cref="VIBreakpoint"/> from</param>
        public static VIBreakpoint CopyFrom(Probe probe)
        {
            // Goes through the protected constructor so the base copies probe state and
            // InitializeVIBreakpoint still runs.
            return new VIBreakpoint(probe);
        }

        //--------------------------------
        // Constructors
        //
        private VIBreakpoint()
        {
        }

        /// <summary>
        /// Protected constructor that constructs a breakpoint from the probe
        /// </summary>
        /// <param name="probe">the Probe from which Breakpoint will be constructed</param>
        protected VIBreakpoint(Probe probe) : base(probe)
        {
            InitializeVIBreakpoint();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other">Breakpoint to co py from</param>
        /// <param name="linkedEnvoy">The Envoy to be used to Link to this Element.</param>
        private VIBreakpoint(VIBreakpoint other, Envoy linkedEnvoy)
            : base(other, linkedEnvoy)
        {
            InitializeVIBreakpoint();
        }

        /// <summary>
        /// Public constructor that uses a specific Connectable at a specific position
        /// </summary>
        /// <param name="connectable">Connectable that this Breakpoint will be located on</param>
        public VIBreakpoint(Connectable connectable)
            : this(connectable, SMPoint.InvalidSMPoint)
        {
        }

        /// <summary>
        /// Public constructor that uses a specific Connectable at a specific position
        /// </summary>
        /// <param name="connectable">Connectable that this Breakpoint will be located on</param>
        /// <param name="position">Position that this Breakpoint will be located at</param>
        public VIBreakpoint(Connectable connectable, SMPoint position)
            : base(connectable)
        {
            // Position is set before initialisation here, whereas VIProbe's constructors
            // initialise first and then set Position.
            Position = position;
            InitializeVIBreakpoint();
        }

        private void InitializeVIBreakpoint()
        {
            // The identifier must be computed before subscribing so a breakpoint built with an
            // envoy is usable straight away.
            UpdateIdentifier();
            RegisterEnvoysOwningComponentNameChangeHandler(Envoy);
        }

        protected override void OnEnvoyChanged(Envoy oldEnvoy)
        {
            // The handler registered on the old envoy's service must be removed before adding one
            // on the new envoy, or a rename under the old envoy would still update this
            // breakpoint.
            base.OnEnvoyChanged(oldEnvoy);
            UnregisterEnvoysOwningComponentNameChangeHandler(oldEnvoy);
            RegisterEnvoysOwningComponentNameChangeHandler(Envoy);
            UpdateIdentifier();
        }

        protected override void UpdateIdentifier()
        {
            // With no envoy the identifier is left as it was rather than cleared.
            if (Envoy != null)
            {
                // The identifier is the ConnectableId qualified by the envoy's extended name,
                // flattened to a string; it changes whenever an owning component is renamed.
                Dfirs.SourceModelIdCollection identifierList = new Dfirs.SourceModelIdCollection(Envoy.CreateExtendedQualifiedName().CreateContentName(ConnectableId));
                Identifier = Dfirs.SourceModelIdCollectionWrapper.ConvertToFlattenedString(identifierList);
            }
        }

        /// <summary>
        /// Copies this diagram flag to another envoy.
        /// </summary>
        protected override DiagramFlag CopyDiagramFlagToLinkedEnvoyCore(Envoy linkedEnvoy)
        {
            return new VIBreakpoint(this, linkedEnvoy);
        }

        protected override void OnElementRemoved(bool fromUnload)
        {
            // Unsubscribing on removal and on detaching keeps the notification service from
            // holding this breakpoint alive or calling into it afterwards.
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
            IComponentNameChangedNotificationService service = envoy != null ?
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

    /// <summary>
    /// Helper for <see cref="VIBreakpoint"/> and <see cref="Probe"/> and their related transitions
    /// </summary>
    public static class VIBreakpointExtensions
    {
        /// <summary>
        /// Create a <see cref="VIBreakpoint"/> from a <see cref="Probe"/>, handling all cases.
        /// </summary>
        /// <param name="probe">Probe to create the <see cref="VIBreakpoint"/> from</param>
        public static VIBreakpoint CreateBreakpointFromProbe(this Probe probe)
        {
            VIBreakpoint breakpoint = null;
            // A probe with content is rebuilt on the same connectable and position; otherwise its
            // state is copied through the Probe-based constructor.
            if (probe.Content != null)
            {
                breakpoint = new VIBreakpoint(probe.Connectable, probe.Position);
            }
            else
            {
                breakpoint = VIBreakpoint.CopyFrom(probe);
            }
            return breakpoint;
        }
    }
}
