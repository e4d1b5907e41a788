/*
 * Defines a diagram node with four inputs (parent reference, x position, y position, error in) and
 * two outputs (control reference, error out) that is saved as the CreateControl element. The node
 * depends on a control definition through a type definition target, which SetDependency replaces
 * and the Dependencies property wraps in a collection built on first access. When that
 * dependency's exports change, the node loads the envoy and compares the definition's checksum
 * with the one it stored. If they differ, it stores the new checksum in a transaction and asks for
 * semantic analysis. At compile time the owning VI's front panel builds the runtime node.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using DfirNode = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the create control node.
    /// </summary>
    public class CreateControlNode : Node, IQualifiedSource, IDependencyTargetExportChanged, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Each terminal is created in Init and yielded by Components, which uses a fixed order
        /// that differs slightly from the insertion order in Init.
        /// </summary>
        private Terminal _parentTerminal;
        private Terminal _xPositionTerminal;
        private Terminal _yPositionTerminal;
        private Terminal _errorInTerminal;
        private Terminal _errorOutTerminal;
        private Terminal _controlReferenceTerminal;
        /// <summary>
        /// Null until Dependencies is first read; DependencyCollection can also replace it later
        /// through the static setter delegate.
        /// </summary>
        private DependencyCollection _dependencies;

        /// <summary>
        /// The XML name of the <see cref="CreateControlNode"/> element.
        /// </summary>
        public const string ElementName = "CreateControl";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.VINamespace); }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The order here is parent, x, y, error in, error out, control reference, while
                // Init inserts control reference before error out.
                yield return _parentTerminal;
                yield return _xPositionTerminal;
                yield return _yPositionTerminal;
                yield return _errorInTerminal;
                yield return _errorOutTerminal;
                yield return _controlReferenceTerminal;
            }
        }

        /// <inheritdoc/>
        public DependencyCollection Dependencies
        {
            get
            {
                // The setter delegate is passed so the collection can write itself back into this
                // private field. The current type definition targets seed the collection.
                if (_dependencies == null)
                {
                    _dependencies = DependencyCollection.Create(this,
                        _setDependencyCollection,
                        TypeDefinitionSupport.GetTypeDefinitionTargets(this));
                }

                return _dependencies;
            }
        }

        /// <summary>
        /// Sets the dependency for the control reference of this node.
        /// This function should be used when creating a new node with a certain control reference,
        /// and will delete all previous dependencies if there are any.
        /// Attempting to use this method to change the type definition reference of an already-created
        /// create control node can cause unexpected errors.
        /// </summary>
        /// <param name="targetName">The qualified name of the control reference to register a dependency with.</param>
        public void SetDependency(QualifiedName targetName)
        {
            // Existing targets are deleted first, so afterwards the node holds exactly the one
            // dependency built below.
            foreach (var dep in TypeDefinitionSupport.GetTypeDefinitionTargets(this))
            {
                dep.OnDelete();
            }

            var definitions = new List<TypeDefinitionDependency>();
            // The control definition element name is appended to the given name, so the dependency
            // points at the definition element inside the named item and not at the item itself.
            definitions.Add(new TypeDefinitionDependency(this,
                targetName.Add(PanelCommon.PanelCommonNames.ControlDefinitionElementName)));
            TypeDefinitionSupport.SetTypeDefinitionTargets(this, definitions);
        }

        /// <summary>
        /// Static, so one delegate serves every instance; the cast assumes the source passed in is
        /// a CreateControlNode.
        /// </summary>
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
            (s, d) => ((CreateControlNode) s)._dependencies = d;

        /// <summary>
        /// Returns a new instance of the <see cref="CreateControlNode"/> class
        /// </summary>
        /// <param name="elementCreateInfo">Create info for this element.</param>
        /// <returns>Returns a new node instance</returns>
        [XmlParserFactoryMethod(ElementName, Constants.VINamespace)]
        public static CreateControlNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Used by the XML parser through the factory attribute; the node has no terminals
            // until Init runs.
            var answer = new CreateControlNode();
            answer.Init(elementCreateInfo);
            return answer;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Width must be set before the output terminals are built, because their hotspots take
            // Width (40) to sit on the right edge.
            Width = 40;
            Height = 40;
            // Inputs take hotspot slots 0 to 3 on the left edge. Outputs use slots 0 and 3 on the
            // right, so control reference lines up with parent reference and error out with error
            // in.
            _parentTerminal = new NodeTerminal(
                Direction.Input,
               ControlReferenceProxyTypeInformation.DefaultProxyValriTor,
                "parent reference",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));
            OnComponentInserted(_parentTerminal);

            _xPositionTerminal = new NodeTerminal(
                Direction.Input,
                PFTypes.Single,
                "x position",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1));
            OnComponentInserted(_xPositionTerminal);

            _yPositionTerminal = new NodeTerminal(
                Direction.Input,
                PFTypes.Single,
                "y position",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2));
            OnComponentInserted(_yPositionTerminal);

            _errorInTerminal = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "error in",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3));
            OnComponentInserted(_errorInTerminal);

            _controlReferenceTerminal = new NodeTerminal(
                Direction.Output,
                ControlReferenceProxyTypeInformation.DefaultProxyValriTor,
                "control reference",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0));
            OnComponentInserted(_controlReferenceTerminal);

            _errorOutTerminal = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "error out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3));
            OnComponentInserted(_errorOutTerminal);
        }

        /// <inheritdoc/>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Assumes Definition is a VirtualInstrument; any other definition type throws an
            // InvalidCastException here.
            VirtualInstrument vi = (VirtualInstrument)Definition;
            return vi.FrontPanel.BuildCreateControlDfirNode(this, terminalInfo);
        }

        /// <inheritdoc/>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Hands back the Task of the async worker, so callers can await it. Exceptions the
            // worker swallows never reach them.
            return OnExportsChangedAsyncInternal(envoy, data);
        }

        private async Task OnExportsChangedAsyncInternal(Envoy envoy, ExportsChangedData data)
        {
            try
            {
                // Changes are ignored unless both this node and the envoy are attached to a rooted
                // model.
                if (Rooted && envoy.Rooted)
                {
                    // Because && binds tighter than ||, any unresolve returns at once. A property
                    // change returns unless it names ControlDefinitionChanged or
                    // ControlTypeChanged. For example, a property change naming ControlTypeChanged
                    // goes on, while one naming only another property stops here.
                    if (data.IsForPropertyChange && 
                        !(data.HasChangedProperty("ControlDefinitionChanged") ||
                        data.HasChangedProperty("ControlTypeChanged")) ||
                        data.IsForUnresolve)
                    {
                        // Only consider hearing about control definition changes.
                        return;
                    }

                    var deferPriority = DeferredExportsChangedPriority.Medium;

                    // When the change is deferred at medium priority, the deferred handler owns
                    // the update and this call does nothing more.
                    if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data, deferPriority))
                    {
                        // Some other handler will take care of this.
                        return;
                    }

                    // The envoy is loaded before ReferenceDefinition is read, so the definition is
                    // available to compare.
                    await envoy.LoadAsync();

                    // newChecksumString starts equal to the old value, so nothing is written when
                    // the definition is missing or isn't a ControlDefinition.
                    var oldChecksumString = TypeDefinitionSupport.GetControlDefinitionChecksum(this);
                    var newChecksumString = oldChecksumString;

                    if (envoy.ReferenceDefinition != null)
                    {
                        if (envoy.ReferenceDefinition is ControlDefinition definition)
                        {
                            // The checksum is read under the definition's model read lock.
                            using (definition.AcquireModelReadLock())
                            {
                                newChecksumString = definition.Checksum;
                            }
                        }

                        if (newChecksumString != oldChecksumString)
                        {
                            // The update runs inside a dependency-update transaction, so it is
                            // applied through the transaction system along with the semantic
                            // analysis request.
                            this.TransactUpdateFromDependency(envoy, data, "Update checksum and recompile", () =>
                            {
                                // Rooted state and the reference are checked again because they
                                // may have changed since the await above.
                                if (Rooted && envoy.Rooted && envoy.ReferenceDefinition != null)
                                {
                                    TypeDefinitionSupport.SetControlDefinitionChecksum(this, newChecksumString);
                                    // Requests semantic analysis on the "Target" property so the
                                    // node is checked again against the changed definition.
                                    this.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, "Target");
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
            }
        }
    }
}
