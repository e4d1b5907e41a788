using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node represents both a static VIRefnum, and a static reference to a VI.  This element is visible in LabVIEW only when
    /// the term "Static VI Reference Node" is typed.
    /// </summary>
    public class StaticVIReference : Node, IQualifiedSource, IDependencyTargetExportChanged
    {
        #region Properties Symbol Definitions

        /// <summary>
        /// PropertySymbol for NodeTerminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<StaticVIReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// PropertySymbol for StrictlyTyped.
        /// </summary>
        public static readonly PropertySymbol StrictlyTypedPropertySymbol = ExposeStaticProperty<StaticVIReference>
        (
                "StrictlyTypedVIReference",
                obj => obj.StrictlyTypedVIReference,
                (obj, value) => obj.StrictlyTypedVIReference = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// PropertySymbol for the VI Name.
        /// </summary>
        public static readonly PropertySymbol TargetPropertySymbol = ExposeStaticProperty<StaticVIReference>
        (
                "Target",
                obj => obj.TargetName,
                (obj, value) => obj.TargetName = (QualifiedName)value,
                PropertySerializers.QualifiedNameSerializer,
                QualifiedName.Empty);

        #endregion Properties Symbol Definitions

        #region Properties

        private bool _strictlyTyped;

        /// <summary>
        /// Whether the VI reference is strictly typed.
        /// </summary>
        public bool StrictlyTypedVIReference
        {
            get { return _strictlyTyped; }
            set
            {
                var oldValue = _strictlyTyped;
                _strictlyTyped = value;
                // Enlisting old and new values lets undo restore the field through the callback
                // without re-running this setter.
                TransactionRecruiter.EnlistPropertyItem(this, StrictlyTypedPropertySymbol.Name, oldValue, _strictlyTyped,
                    //Callback
                    (c, _) =>
                        _strictlyTyped = c,
                    TransactionHints.Semantic);
            }
        }
        #endregion

        #region XML Serialization

        /// <summary>
        /// The name of this element, as used in XML.
        /// </summary>
        public const string ElementName = "StaticVIReference";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVINamespaceConstants.LabVIEWVINamespace);

        #endregion

        #region Overrides

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeDerived)
                { base.AcceptVisitor(visitor); }

                virtualInstrumentVisitor.VisitStaticVIReference(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterDerived)
                { base.AcceptVisitor(visitor); }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #endregion

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo" /> used to initialize this <see cref="Element" />.</param>
        /// <returns>Newly created <see cref="StaticVIReference" />.</returns>
        [XmlParserFactoryMethod("StaticVIReference", LabVIEWVINamespaceConstants.LabVIEWVINamespace)]
        public static StaticVIReference Create(IElementCreateInfo elementCreateInfo)
        {
            var vireference = new StaticVIReference();
            vireference.Init(elementCreateInfo);
            return vireference;
        }

        private const string VIReferenceTerminalName = "VIReference";

        /// <summary>
        /// Creates a StaticVIReference.
        /// </summary>
        public StaticVIReference()
        {
            // Size is set before the terminal is added because the hotspot is computed from Width.
            Width = 55;
            Height = 20;

            // This is the only component added here, and VIReferenceOutputTerminal relies on it
            // being the first NodeTerminal.
            AddComponent(new NodeTerminal(Direction.Output,
                DfirTypes.VIRefnum, VIReferenceTerminalName,
                GetVIReferenceOutputTerminalHotspot()));
        }

        /// <summary>
        /// Gets the VI Reference output terminal.
        /// </summary>
        /// <value>
        /// The VI reference output terminal.
        /// </value>
        public NodeTerminal VIReferenceOutputTerminal => Components.OfType<NodeTerminal>().First();

        /// <summary>
        /// Computes the VI reference output terminal hotspot.
        /// </summary>
        internal SMPoint GetVIReferenceOutputTerminalHotspot()
            => TerminalHotspots.CreateOutputTerminalHotspot(NationalInstruments.SourceModel.TerminalSize.Regular,
                Width, 0);

        /// <summary>
        /// Name of the target
        /// </summary>
        public QualifiedName TargetName
        {
            // With no dependency, the name reads as empty and writes are silently dropped.
            get { return StaticVIReferenceDependency?.Target ?? QualifiedName.Empty; }
            set
            {
                var dependency = StaticVIReferenceDependency;
                if (dependency != null)
                {
                    dependency.Target = value;
                }
            }
        }

        #region Model Tree Navigation

        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? OwnerComponentCollection.EmptyComponents;

        /// <inheritdoc />
        protected override IOwnerComponentCollection ComponentsForModify => _components
            ?? (_components = new OwnerComponentCollection(this));

        #endregion

        /// <summary>
        /// Resolved target.
        /// </summary>
        public IMethodCallTarget ResolvedTarget => StaticVIReferenceDependency?.SelectedDependencyTargetExport as IMethodCallTarget;

        /// <summary>
        /// StaticVIReference dependency.
        /// </summary>
        protected Dependency StaticVIReferenceDependency
        {
            get
            {
                // The read lock guards reading the dependency collection while another thread may
                // change it.
                using (AcquireModelReadLock())
                {
                    return Dependencies.FirstOrDefaultOfType<Dependency>(this);
                }
            }
        }

        #region IDependencySource Implementation

        private DependencyCollection _dependencies;

        /// <inheritdoc />
        public virtual DependencyCollection Dependencies
        {
            get
            {
                // Created lazily with one Dependency; the setter delegate lets the collection
                // replace this field.
                if (_dependencies == null)
                {
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection, new Dependency(this));
                }

                return _dependencies;
            }
        }
        #endregion

        /// <inheritdoc />
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Only renames raise the change; other export changes need no action here.
            if (data.IsForRename)
            {
                // We don't know what will happen after the dependency resolution, so we
                // should send a property changed to signal all current consumers of the target
                // and let them deal with the (expected) deletion
                TransactionRecruiter.EnlistPropertyChanged(this, TargetPropertySymbol.Name);
            }
            // The work above is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        private static readonly System.Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
            (s, d) => ((StaticVIReference)s)._dependencies = d;
    }
}
