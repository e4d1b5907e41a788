using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.VI.Dfir;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a CreateControlNode in a VI diagram.
    /// </summary>
    public class CreateControlNode : Node, IQualifiedSource, IDependencyTargetExportChanged, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name when serialized in text-source
        /// </summary>
        private const string ElementName = "CreateControl";
        /// <summary>
        /// Created lazily by the Dependencies getter; the static setter below lets
        /// DependencyCollection.Create write the collection back into this field for the node it
        /// was handed.
        /// </summary>
        private DependencyCollection _dependencies = null;
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection = (s, d) => ((CreateControlNode)s)._dependencies = d;

        /// <summary>
        /// Gets the xml element name of the CreateControlNode
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Gets the IEnumerable of Components.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? OwnerComponentCollection.EmptyComponents;
        private OwnerComponentCollection _components = null;

        /// <summary>
        /// Gets the dependency collection.
        /// </summary>
        public DependencyCollection Dependencies
        {
            get
            {
                // The first read builds the collection from the type-definition targets present at
                // that moment. Later reads return the same instance and never rebuild it.
                if (_dependencies is null)
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection, TypeDefinitionSupport.GetTypeDefinitionTargets(this));
                return _dependencies;
            }
        }

        /// <summary>
        /// Changes the dependency target to the given name.
        /// </summary>
        /// <param name="targetName">The name of the target definition to set the dependency to.</param>
        public void SetDependency(QualifiedName targetName)
        {
            // Every existing type-definition target is released before the new one is set, so
            // afterward the node carries exactly one dependency, on targetName.
            foreach (var dependency in TypeDefinitionSupport.GetTypeDefinitionTargets(this))
                dependency.OnDelete();

            var addList = new List<TypeDefinitionDependency>();
            addList.Add(new TypeDefinitionDependency(this, targetName));
            TypeDefinitionSupport.SetTypeDefinitionTargets(this, addList);
        }

        /// <summary>
        /// TypeDefinitionDependency of the control.
        /// </summary>
        public TypeDefinitionDependency TypeDefinitionDependency => TypeDefinitionSupport.GetTypeDefinitionTargets(this).FirstOrDefault();

        /// <summary>
        /// Creates a new instance of CreateControlNode using the given element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new CreateControlNode.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CreateControlNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Nodes are only built through this factory. The constructor adds no terminals;
            // Initialize must run before any terminal accessor is used.
            var createControlNode = new CreateControlNode();
            createControlNode.Initialize(elementCreateInfo);
            return createControlNode;
        }

        /// <summary>
        /// Initializes node elements and visual diagram geometry.
        /// </summary>
        /// <param name="info">The info, can be null for no additional parameters.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            // Terminals are added in the order the terminal info yields them, and the accessors
            // below read them back by index 0 to 5. Reordering either side moves every accessor
            // onto the wrong terminal.
            foreach (var terminal in DotNetCreateControlNode.CreateTerminalInfo().CreateSourceModelTerminals())
            {
                AddComponent(terminal);
            }

            // The geometry is set before base.Initialize, because SetIconViewGeometry reaches
            // terminals by index and needs all six of them already added.
            SetIconViewGeometry();
            base.Initialize(info);
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            // Geometry is reapplied only when the template changes to Icon. Other templates keep
            // whatever layout base.EnsureView produced.
            if (hints.HasTemplateHint() && Template == ViewElementTemplate.Icon)
            {
                SetIconViewGeometry();
            }
        }

        /// <summary>
        /// Gets the IOwnerComponentCollection for CreateControlNode
        /// </summary>
        protected override IOwnerComponentCollection ComponentsForModify => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Builds a Dfir node for a CreateControlNode.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo to build over.</param>
        /// <param name="helper">The IPluginNodeDfirBuilderHelper used to assist in building.</param>
        /// <returns>The Created Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper) => ((VirtualInstrument)Definition).FrontPanel.BuildCreateControlDfirNode(this, terminalInfo);

        /// <summary>
        /// Called when control has been exported.
        /// </summary>
        /// <param name="envoy">Envoy of reference.</param>
        /// <param name="data"><see cref="ExportsChangedData"/> passed from reference.</param>
        /// <returns><see cref="Task"/> for asynchronous execution.</returns>
        public async Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            try
            {
                // Returns early for changes this node should not handle, for a missing reference
                // definition, for unresolve notifications, and for property changes other than the
                // control definition or control type.
                if (!this.ShouldProcessExportChange(envoy, data) || envoy.ReferenceDefinition == null || data.IsForUnresolve
                    || (data.IsForPropertyChange && !data.HasChangedProperty("ControlDefinitionChanged") && !data.HasChangedProperty("ControlTypeChanged")))
                    return;

                // When handling is deferred, this call returns now, and the same change is
                // expected to arrive again later.
                if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
                    return;

                this.TransactUpdateFromDependency(envoy, data, "Update checksum and recompile", () =>
                    {
                        var control = envoy.ReferenceDefinition as TypedControlDefinition;
                        // Rooted-ness and validity are checked again inside the transaction, since
                        // either may have changed between the deferral and the time this runs.
                        if (!IsRooted(envoy) || !IsControlDefinitionValid(control))
                            return;

                        // Synchronize the update of the checksum with the rest of the exports changed code to avoid premature type propagation around breaking the control.
                        using (control.AcquireModelReadLock())
                        {
                            // The checksum is rewritten and semantic analysis requested only when
                            // the checksum differs. A repeated notification with the same checksum
                            // therefore causes no recompile.
                            if (!TypeDefinitionSupport.HasMatchingControlDefinitionChecksum(this, control))
                            {
                                this.SetControlDefinitionChecksum(control.Checksum);
                                TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, "Target");
                            }
                        }
                    });
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
        }

        #region Terminal Accessors
        /// <summary>
        /// Gets the parent reference terminal of the node.
        /// </summary>
        public NodeTerminal ParentReferenceTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets the requested X position terminal of the node.
        /// </summary>
        public NodeTerminal XPositionTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Gets the requested Y position terminal of the node.
        /// </summary>
        public NodeTerminal YPositionTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Gets the error in terminal of the node.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// Gets the error out terminal of the node.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Gets the control reference terminal of the node.
        /// </summary>
        public NodeTerminal ControlReferenceTerminal => NodeTerminals.ElementAt(5);
        #endregion

        /// <summary>
        /// Uses a 40x40 icon. The four inputs take left slots 0 to 3. Error out shares slot 3 with
        /// error in on the right edge, and the control reference sits at right slot 0.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Width = 40;
            Height = 40;
            ParentReferenceTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 0);
            XPositionTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 1);
            YPositionTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 2);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 3);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size40, Width, 3);
            ControlReferenceTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size40, Width, 0);
        }

        /// <summary>
        /// Verifies that the given envoy and CreateControlNode are still rooted.
        /// </summary>
        /// <param name="envoy">The envoy to verify.</param>
        /// <returns>Whether the CreateControlNode and the given envoy are still rooted.</returns>
        private bool IsRooted(Envoy envoy) => Rooted && envoy.Rooted;

        /// <summary>
        /// Verifies that the control definition is valid. This is needed as construction of VirtualInstruments
        /// can happen on different threads. Waiting to process export event will ensure that the definition
        /// is valid.
        /// </summary>
        /// <param name="controlDefinition">The control definition.</param>
        /// <returns>Whether or not the control defintion is valid.</returns>
        private static bool IsControlDefinitionValid(TypedControlDefinition controlDefinition) => controlDefinition != null && controlDefinition.IsValid && controlDefinition.TypeDefinition.IsValid;
    }
}
