/*
 * StaticVIReference is a node with one output terminal of VI-reference type, whose referenced VI
 * is tracked by a dependency held in a lazily created DependencyCollection. TargetName reads and
 * writes that dependency's target, and ResolvedTarget exposes the call target it resolves to.
 * StrictlyTypedVIReference is a boolean recorded through the transaction system and serialized
 * through StrictlyTypedPropertySymbol. Parsed instances register a fixup that runs EnsureView, and
 * rename notifications on a rooted node enlist a Target property change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    public class StaticVIReference : NationalInstruments.SourceModel.Node, IQualifiedSource, IDependencyTargetExportChanged
    {
        private bool _strictlyTyped;
        private const string ElementName = "StaticVIReference";
        private const string VIReferenceTerminalName = "VIReference";

        public bool StrictlyTypedVIReference
        {
            get
            {
                return _strictlyTyped;
            }

            set
            {
                // The old value is captured first so the transaction item holds both values; its
                // callback writes the field directly rather than through this setter, so replaying
                // the item does not enlist another one.
                var oldValue = _strictlyTyped;
                _strictlyTyped = value;
                TransactionRecruiter.EnlistPropertyItem(this, "StrictlyTypedVIReference", oldValue, _strictlyTyped, delegate(bool v, TransactionItemCallbackReason __) { _strictlyTyped = v; }, TransactionHints.Semantic);
            }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor vov)
            {
                vov.VisitStaticVIReference(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static StaticVIReference Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new StaticVIReference();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// The constructor is private, so instances come from Create, which calls Initialize after
        /// construction. Width is set before the terminal is added because the output hotspot is
        /// computed from it.
        /// </summary>
        private StaticVIReference()
        {
            Width = 55f;
            Height = 20f;
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, DfirTypes.VIReference, VIReferenceTerminalName, GetVIReferenceOutputTerminalHotspot()));
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Only parsed elements register the post-parse fixup, which calls EnsureView with
            // Template and LinkageAndProject hints after parsing.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, delegate(Element parsedElement,
                    IElementServices services)
                    {
                        this.EnsureView(NationalInstruments.SourceModel.EnsureViewHints.Template |
                            EnsureViewHints.LinkageAndProject);
                    });
            }
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // The output hotspot sits at a position derived from Width, so it is recomputed when
            // bounds or size change; other hints do nothing here.
            if (hints.HasBoundsHint() || hints.HasSizeHint())
            {
                OutputTerminal.Hotspot = GetVIReferenceOutputTerminalHotspot();
            }
        }

        public NodeTerminal OutputTerminal
        {
            get
            {
                // This relies on the single NodeTerminal added in the constructor; First throws if
                // the components hold no NodeTerminal.
                return Components.OfType<NodeTerminal>().First();
            }
        }

        internal SMPoint GetVIReferenceOutputTerminalHotspot()
        {
            return TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width);
        }

        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<StaticVIReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The setter casts the incoming object to bool, and the serialized default is false.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol StrictlyTypedPropertySymbol =
        ExposeStaticProperty(
            "StrictlyTypedVIReference",
            (StaticVIReference obj) => obj.StrictlyTypedVIReference,
            (StaticVIReference obj, object value) => obj.StrictlyTypedVIReference = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        public QualifiedName TargetName
        {
            get
            {
                // When no dependency is found, this yields QualifiedName.Empty rather than null.
                return StaticVIReferenceDependency?.Target ?? QualifiedName.Empty;
            }
            set
            {
                // If no dependency is found, the assignment is silently dropped.
                var dependency = StaticVIReferenceDependency;
                if (dependency != null)
                {
                    dependency.Target = value;
                }
            }
        }

        public static readonly NationalInstruments.DynamicProperties.PropertySymbol TargetPropertySymbol =
            ExposeStaticProperty(
                "Target",
                (StaticVIReference obj) => (object)obj.TargetName, (obj, value) => obj.TargetName = (QualifiedName)value,
                PropertySerializers.QualifiedNameSerializer,
                QualifiedName.Empty);

        /// <summary>
        /// Until ComponentsForModify has been read, this returns the shared empty collection
        /// instead of allocating one.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components ?? OwnerComponentCollection.EmptyComponents;
            }
        }

        protected override IOwnerComponentCollection ComponentsForModify
        {
            get
            {
                // The owned collection is allocated on first modification access and reused
                // afterwards.
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }

        private OwnerComponentCollection _components;

        /// <summary>
        /// Static delegate handed to DependencyCollection.Create so the collection can replace this
        /// instance's _dependencies field; the cast assumes the source is a StaticVIReference.
        /// </summary>
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection = (s, d) => ((StaticVIReference)s)._dependencies = d;

        /// <summary>
        /// Null when no dependency is found, no export is selected, or the selected export is not
        /// an IMethodCallTarget.
        /// </summary>
        public IMethodCallTarget ResolvedTarget { get => StaticVIReferenceDependency?.SelectedDependencyTargetExport as IMethodCallTarget; }

        protected Dependency StaticVIReferenceDependency
        {
            get
            {
                // The model read lock is held while the dependency is looked up and released when
                // the using block exits.
                using (AcquireModelReadLock())
                {
                    return Dependencies.FirstOrDefaultOfType<Dependency>(this);
                }
            }
        }

        public virtual DependencyCollection Dependencies
        {
            get
            {
                if (_dependencies == null)
                {
                    // Created on first access with exactly one dependency, which
                    // StaticVIReferenceDependency then finds as the first of its type.
                    // (Dependency is abstract: the plain one resolves to the referenced VI's call target, which ResolvedTarget reads.)
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection, new[] { new SimpleDependency(this, target => target.GetMethodCallTarget(), false) });
                }
                return _dependencies;
            }
        }

        private DependencyCollection _dependencies;

        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Only rename notifications on a rooted node enlist a change of the Target property,
            // so views of TargetName can refresh; other export changes are ignored.
            if (Rooted && data.IsForRename)
            {
                TransactionRecruiter.EnlistPropertyChanged(this, TargetPropertySymbol.Name);
            }

            // No asynchronous work is done, so an already completed task is returned.
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
