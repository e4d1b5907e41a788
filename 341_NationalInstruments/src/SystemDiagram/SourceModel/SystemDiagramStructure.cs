using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SystemDesigner;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>  
    /// SystemDiagramStructure is a custom structure that has a system model content.  
    /// Examples of such structures are system controllers, LabVIEW hardware chassis, and even compact RIO targets, which are custom structures.  
    /// </summary>  
    public abstract class SystemDiagramStructure : Structure, ISystemDiagramContent, ISystemDocumentContent, IMakeSpace, IAddStuffToMergeScripts
    {
        /// <summary>
        /// Resolved lazily on first use through SystemDiagramDefinition and then cached, so it
        /// keeps pointing at the ancestor found the first time even if the owner changes later.
        /// </summary>
        private SystemDiagramDefinition _systemDiagramDefinitionBase;
        private SystemDiagramFacade _viewFacade;
        private ISystemModelContent _systemModelContent;

        /// <summary>
        /// Set only on a structure that owns its own layout. When this is null, LayoutManager falls
        /// back to the layout manager of the grandparent content.
        /// </summary>
        private ISystemDiagramLayoutManager _layoutManager;

        /// <summary>  
        /// Initializes a new instance of the <see cref="SystemDiagramStructure" /> class.  
        /// </summary>  
        protected SystemDiagramStructure()
            : this(null)
        {
        }

        /// <summary>
        /// Holds the name of the facade now applied. It is persisted through Facade, and after a
        /// parse it is mapped back to a SystemDiagramFacade.
        /// </summary>
        private string _facade = string.Empty;
        private bool _isContentVisible = true;

        /// <summary>  
        /// Initializes a new instance of the <see cref="SystemDiagramStructure" /> class.  
        /// </summary>  
        /// <param name="content">The system model content associated with this structure.</param>  
        protected SystemDiagramStructure(ISystemModelContent content)
        {
            // The content may be null when the parameterless constructor is used. In that case it
            // is filled in later through SystemModelContentPropertySymbol during load.
            _systemModelContent = content;
            // Copy, merge and selection calls are all forwarded to this handler, so it must exist
            // before any of those members are used.
            this.MergeSourceHandler = new MergeSourceHandler(this);
        }

        /// <summary>  
        /// Gets a value indicating whether this element supports deletion either with or without rewiring.  
        /// </summary>  
        public bool SupportsDeleteAndRewire => false;

        /// <summary>  
        /// Called when the <see cref="ViewFacade"/> property is set.  
        /// </summary>  
        protected virtual void OnViewFacadeUpdated()
        {
        }

        /// <summary>  
        /// Gets an enumerable of all <see cref="MoveableTerminal" /> instances owned by this diagram element that represent dynamic terminals.  
        /// </summary>  
        public IEnumerable<MoveableTerminal> MoveableTerminals
        {
            get
            {
                // Terminals live on the root-level hardware, not on this box. A terminal belongs
                // here when this box's content appears among its content ancestors. With no root
                // hardware the result is empty rather than null.
                return SystemHardwareUtilities.FindRootLevelHardware(this)?.Terminals.OfType<MoveableCablingTerminal>()
                        .Where(t => t.SystemModelContent.AncestorContent.Any(a => a == SystemModelContent))
                    ?? Enumerable.Empty<MoveableTerminal>();
            }
        }

        /// <summary>  
        /// Gets an enumerable of all <see cref="MoveableTerminal" /> instances owned by this diagram element that represent dynamic terminals.  
        /// </summary>  
        public IEnumerable<ISystemDiagramTerminal> SystemDiagramTerminals => MoveableTerminals.OfType<ISystemDiagramTerminal>();

        /// <summary>  
        /// Gets or sets the cosmetic view facade that is being applied to this structure.  
        /// </summary>  
        internal SystemDiagramFacade ViewFacade
        {
            get { return _viewFacade; }
            set
            {
                // Setting the same facade again is a no-op, so size and terminal positions are not
                // saved and reloaded for nothing.
                if (_viewFacade != value)
                {
                    // Matches by the stored _facade name, so the geometry of the style being left
                    // is written back into its own facade element.
                    SystemDiagramFacadeElement oldFacade =
                        Components.OfType<SystemDiagramFacadeElement>()
                            .FirstOrDefault(x => x.Name.Equals(_facade));

                    // save out the old facade  
                    if (oldFacade != null)
                    {
                        // Saving must come before the new facade's geometry is applied. Otherwise
                        // the new Width, Height and terminal bounds would overwrite the old
                        // style's stored values.
                        SaveOldFacadeInfo(oldFacade);
                    }

                    // Reading value.Name here throws if value is null, so clearing the facade is
                    // not supported.
                    SystemDiagramFacadeElement newFacade =
                        Components.OfType<SystemDiagramFacadeElement>()
                            .FirstOrDefault(x => x.Name.Equals(value.Name));
                    if (newFacade == null)
                    {
                        // The first switch to a style has no stored geometry yet, so a new element
                        // is created. The current size and terminal bounds are then copied into it
                        // as its starting state.
                        newFacade = new SystemDiagramFacadeElement(value);
                        AddComponent(newFacade);
                    }

                    if (newFacade != null)
                    {
                        GetNewFacadeInfo(newFacade);
                    }

                    // Facade is updated before the transaction item for _viewFacade is enlisted.
                    // Both changes are recorded, so an undo restores the name and the facade
                    // object together.
                    Facade = value.Name;

                    // The undo action only resets the field. OnViewFacadeUpdated and the geometry
                    // swap are not run again on undo; the Width, Height and terminal changes are
                    // undone by their own transaction items.
                    TransactionRecruiter.EnlistPropertyItem(this,
                        "ViewFacade",
                        _viewFacade,
                        value,
                        (v, _) => _viewFacade = v,
                        TransactionHints.Visual);

                    _viewFacade = value;
                    OnViewFacadeUpdated();
                }
            }
        }

        /// <summary>
        /// Applies a stored style. Terminals are matched by Identifier through the transaction
        /// identifier table, and only terminals owned by this box are moved. Stored entries with no
        /// live terminal are ignored.
        /// </summary>
        internal virtual void GetNewFacadeInfo(SystemDiagramFacadeElement newViewElement)
        {
            Width = newViewElement.Size.Width;
            Height = newViewElement.Size.Height;

            foreach (MoveableTerminalFacadeElement newTerm in newViewElement.Components.OfType<MoveableTerminalFacadeElement>())
            {
                // The Owner check keeps a terminal with the same identifier that lives elsewhere
                // from being moved.
                if (TransactionRecruiter.IdentifierDictionary.TryGetValue(newTerm.Identifier, out Content foundTerm) && foundTerm.Owner == this)
                {
                    if (foundTerm is MoveableTerminal moveableTerm)
                    {
                        moveableTerm.Bounds = newTerm.Bounds;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all stored terminal entries with a fresh snapshot. Terminals removed since the
        /// last save therefore drop out, and new ones are added.
        /// </summary>
        internal virtual void SaveOldFacadeInfo(SystemDiagramFacadeElement oldViewElement)
        {
            oldViewElement.Size = new SMSize(Width, Height);

            // ToList is needed because Delete changes the Components collection that is being
            // enumerated.
            foreach (MoveableTerminalFacadeElement oldTerm in oldViewElement.Components.OfType<MoveableTerminalFacadeElement>().ToList())
            {
                oldTerm.Delete();
            }

            // This snapshot uses this box's own Terminals, while MoveableTerminals searches the
            // root hardware, so the two sets can differ.
            foreach (MoveableTerminal opTerm in Terminals.OfType<MoveableTerminal>())
            {
                MoveableTerminalFacadeElement newTerm = new MoveableTerminalFacadeElement();
                newTerm.Bounds = opTerm.Bounds;
                newTerm.Side = opTerm.Side;
                newTerm.Identifier = opTerm.Identifier;
                oldViewElement.AddComponent(newTerm);
            }
        }

        /// <summary>  
        /// Gets or sets the facade.  
        /// </summary>  
        /// <value>  
        /// The facade.  
        /// </value>  
        public override string Facade
        {
            get { return _facade; }

            set
            {
                // Unlike the other setters, this one enlists even when the value is unchanged.
                TransactionRecruiter.EnlistPropertyItem(this, "Facade", _facade, value, (val, _) => _facade = val, TransactionHints.Visual);
                _facade = value;
            }
        }

        /// <summary>
        /// The leaf facade is used when the content is not rooted or there are no nested diagrams.
        /// The full parts view needs both.
        /// </summary>
        internal virtual SystemDiagramFacade GetPartsViewFacade()
        {
            // show the toggle view (leaf facade) if there are no children and 
            // this system hardware root *is* a root  
            if (!SystemModelContent.IsRooted() || !NestedDiagrams.Any())
            {
                return SystemHardwareConstants.PartsViewLeafFacade;
            }

            return SystemHardwareConstants.PartsViewFacade;
        }

        internal IMergeSource MergeSourceHandler
        {
            get;
            set;
        }

        /// <summary>  
        /// Gets the name of the model content being described by this structure.  
        /// </summary>  
        public virtual string ModelName
        {
            // Derived types that show a model name must override this; the base version always
            // throws.
            get { throw new InvalidOperationException("Model name is not implemented."); }
        }

        public static readonly PropertySymbol SystemModelContentPropertySymbol =
          ExposeStaticProperty<SystemDiagramStructure>("SystemModelContent",
          obj => obj.SystemModelContent,
          (obj, value) => obj.SystemModelContent = (ISystemModelContent)value,
          SystemModelContentSerializer.InstanceNoThrow);

        /// <summary>  
        /// Gets or sets the system domain content associated with this structure.  
        /// </summary>  
        public ISystemModelContent SystemModelContent
        {
            get
            {
                return _systemModelContent;
            }

            protected set
            {
                // The field is assigned before the transaction is enlisted. The enlisted item
                // still carries the old value as the undo state.
                if (_systemModelContent != value)
                {
                    var oldStructure = _systemModelContent;
                    _systemModelContent = value;
                    TransactionRecruiter.EnlistPropertyItem(this,
                        "SystemModelContent",
                        oldStructure,
                        _systemModelContent,
                        (v, _) => _systemModelContent = v,
                        TransactionHints.Semantic | TransactionHints.Visual);
                }
            }
        }

        public void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
        }

        /// <summary>  
        /// Gets the <see cref="ISystemDiagramLayoutManager"/> used by this diagram content.  
        /// </summary>  
        public virtual ISystemDiagramLayoutManager LayoutManager
        {
            get
            {
                // The box's own manager takes priority. Otherwise this walks up two levels, from
                // nested diagram to parent structure, and inherits that structure's manager. The
                // result is null when there is no such ancestor.
                if (_layoutManager != null)
                {
                    return _layoutManager;
                }

                if (Owner != null)
                {
                    if (Owner.Owner is ISystemDiagramContent parentContent)
                    {
                        return parentContent.LayoutManager;
                    }
                }

                return null;
            }

            set
            {
                if (value != _layoutManager)
                {
                    // This change is recorded but not persisted. The persisted form is
                    // HasLayoutManagerPropertySymbol, which is true only when this box owns a
                    // manager.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this,
                        "LayoutManager",
                        _layoutManager,
                        value,
                        (val, _) => _layoutManager = val,
                        TransactionHints.Visual);
                    _layoutManager = value;
                }
            }
        }

        /// <summary>  
        /// Gets the meta information on whether this content should be visible on the document.  
        /// </summary>  
        public bool IsContentVisible
        {
            get
            {
                return _isContentVisible;
            }

            set
            {
                if (_isContentVisible != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "IsContentVisible", _isContentVisible, value, (val, _) => _isContentVisible = val, TransactionHints.Visual);
                    _isContentVisible = value;
                }
            }
        }

        /// <summary>
        /// Row view applies when the enclosing definition uses stacked tree nodes. Without a
        /// definition it is false.
        /// </summary>
        private bool IsRowView => SystemDiagramDefinition?.UseStackedTreeNodes ?? false;

        /// <summary>  
        /// Called when this diagram element has changed its owner within a transaction.  
        /// </summary>  
        /// <param name="oldOwner">  
        /// The old owner of this diagram element, will contain the value of the root model if this diagram element is being added or removed at the root model.  
        /// </param>  
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // A null oldOwner means the box is newly placed. In row view it takes the port-row
            // facade for connectors and the plain row facade otherwise.
            if (IsRowView && oldOwner == null && SystemModelContent != null)
            {
                ViewFacade = SystemModelContent.IsKind<ConnectorKind>() ? SystemHardwareConstants.RowPortViewFacade : SystemHardwareConstants.RowViewFacade;
            }

            // Moving out of the root diagram into another owner drops the manager the box owned at
            // the root. The getter then falls back to the parent's manager.
            if (oldOwner is SystemDiagramRootDiagram && Owner != null)
            {
                LayoutManager = null; // Prevent a dead layout manager from sneaking around and getting in the way.  
            }
        }

        /// <summary>  
        /// Gets a value indicating whether this element can be deleted.  
        /// </summary>  
        /// <value>  
        /// <see langword="true"/> if this element can be deleted; otherwise, <see langword="false"/>.  
        /// </value>  
        public override bool CanDelete
        {
            // Boxes can never be deleted directly on the diagram.
            get { return false; }
        }

        internal SystemDiagramDefinition SystemDiagramDefinition
        {
            get
            {
                if (_systemDiagramDefinitionBase == null)
                {
                    // The result is cached only when an ancestor is found. A null result is looked
                    // up again on the next call.
                    _systemDiagramDefinitionBase = GetFirstAncestorOfType<SystemDiagramDefinition>();
                }

                return _systemDiagramDefinitionBase;
            }
        }

        /// <summary>  
        /// Creates a new nested diagram for this structure type.  
        /// </summary>  
        /// <returns>The new nested diagram.</returns>  
        public override NestedDiagram CreateNestedDiagram()
        {
            return new SystemDiagramNestedDiagram();
        }

        /// <summary>  
        /// Makes a default border node for the specified line. If a default border node is not desired, return null.  
        /// </summary>  
        /// <param name="startDiagram">Specifies the start point of the line.</param>  
        /// <param name="endDiagram">Specifies the end point of the line.</param>  
        /// <param name="wire">The wire that runs through the border node.</param>  
        /// <param name="intersection">The structure intersection.</param>  
        /// <returns>  
        /// The border node or <see langword="null" />.  
        /// </returns>  
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
        {
            return null;
        }

        /// <summary>  
        /// Gets an enumeration of the visible nested diagrams that each represent a child process.  
        /// </summary>  
        /// <value>  
        /// The visible nested diagrams.  
        /// </value>  
        public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
        {
            get
            {
                // Only display the Parts diagram as the primary nested diagram.  
                return NestedDiagrams.Take(1);
            }
        }

        /// <summary>  
        /// Gets the border node guide for the specified border node.  
        /// </summary>  
        /// <param name="borderNode">  
        /// The border node.  
        /// </param>  
        /// <returns>  
        /// The border node guide.  
        /// </returns>  
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // There are no sub-boundaries, so border nodes may dock anywhere outside all four
            // sides of the box.
            var subBoundries = new List<SMRect>();
            return new RectangleBorderNodeGuide(new SMRect(0f, 0f, Width, Height), RectangleSides.All, BorderNodeDocking.Outside, OuterBorderThickness, subBoundries);
        }

        /// <summary>  
        /// Initializes the specified info.  
        /// </summary>  
        /// <param name="info">The info.</param>  
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            DocumentModelSerializationUtilities.ContentCreateHelper(info, this);
            if (info.ForParse)
            {
                // Upgrade facades before the layout code has a chance to access them.  
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (e, i) =>
                {
                    if (string.Equals(_facade, SystemHardwareConstants.IconViewFacadeName, StringComparison.Ordinal))
                    {
                        _viewFacade = SystemHardwareConstants.IconViewFacade;
                    }
                    else if (string.Equals(_facade, SystemHardwareConstants.RowViewFacadeName, StringComparison.Ordinal))
                    {
                        _viewFacade = SystemHardwareConstants.RowViewFacade;
                    }
                    else if (string.Equals(_facade, SystemHardwareConstants.RowPortViewFacadeName, StringComparison.Ordinal))
                    {
                        _viewFacade = SystemHardwareConstants.RowPortViewFacade;
                    }
                    else
                    {
                        _viewFacade = GetPartsViewFacade();
                    }
                });
            }
        }

        /// <summary>  
        /// Creates the documentation instance. This should not be called outside of the <see cref="NationalInstruments.SourceModel.Element.Documentation"/> property.  
        /// </summary>  
        /// <returns>  
        /// An instance of <see cref="IDocumentation"/> being used for documentation about this element.  
        /// </returns>  
        protected override IDocumentation CreateDocumentation()
        {
            // Without content, the instance name is empty. The local system root then overrides
            // the alias.
            var doc = new Documentation { InstanceName = this.SystemModelContent != null ? this.SystemModelContent.AliasName : string.Empty };

            // Show "Local System Root" as instance name if this is the SC  
            if (IsLocalSystemRoot(SystemModelContent))
            {
                doc.InstanceName = LocalizedStrings.LocalSystemRoot_LabelText;
            }

            // Type metadata is not read while the box is being detached, when the content may be
            // going away.
            if (SystemModelContent != null && !IsDetachedOrDetaching())
            {
                /// In order to show the actual target type instead of simply I/O, we must first retrieve the metadata off the symbol.  
                var displayName = string.Empty;
                PaletteDisplayInfoMetadata paletteDisplayMetadata =
                    PaletteDisplayInfoMetadata.GetFrom(SystemModelContent.GetMetadataFromSymbol());

                // IO content takes the group name even when palette metadata exists. With neither,
                // the name stays empty.
                if (SystemModelContent.IsKind<IOKind>())
                {
                    // For IO, we want to show the localized name of the palette node group name instead of just I/O as the type name.  
                    displayName = SystemHardwareConstants.IoSystemHardwareGroup.Name;
                }
                else if (paletteDisplayMetadata != null)
                {
                    // Otherwise, just display what is specified in the palette node catalog file.  
                    displayName = paletteDisplayMetadata.DisplayName;
                }

                doc.Name = displayName;
            }

            return doc;
        }

        private bool IsLocalSystemRoot(ISystemModelContent content)
        {
            // A root process counts as the local system root when it, or any process below it, is
            // hardware that discovery reports as the local system controller.
            return content is IProcess process
                && process.Parent == null
                && process.SelfAndDescendantProcesses.OfKind<HardwareKind>().Any(DiscoveryUtilities.IsLocalSystemController);
        }

        public MakeSpaceRegions GetMakeSpaceRegionsFromPoint(MakeSpaceHelper helper, SMPoint point)
        {
            return MakeSpaceHelper.GetRegionsFromElementMidpoint(this, point);
        }

        public void BeginMakeSpace(MakeSpaceHelper helper)
        {
        }

        /// <summary>
        /// The manager is told after every move so that layout can react to the new position.
        /// </summary>
        public void MoveDelta(MakeSpaceHelper helper, float deltaX, float deltaY)
        {
            Left += deltaX;
            Top += deltaY;

            if (this.LayoutManager != null)
            {
                this.LayoutManager.OnBoundsChanged();
            }
        }

        public void SizeDelta(MakeSpaceHelper helper, SMRect newBounds)
        {
            this.Bounds = newBounds;

            if (this.LayoutManager != null)
            {
                this.LayoutManager.OnBoundsChanged();
            }
        }

        /// <summary>  
        /// Called when a known nested property in the Strongbox space for this element has been changed during a transaction.  
        /// </summary>  
        /// <param name="item">The item.</param>  
        protected virtual void OnNestedPropertyTransacted(TransactionItem item)
        {
        }

        /// <summary>  
        /// Called when a known property for this element has been transacted during a transaction.  
        /// </summary>  
        /// <param name="item">The changed property item.</param>  
        protected override void OnPropertyTransacted(TransactionItem item)
        {
        }

        /// <summary>  
        /// Adds the specified element and all necessary stuff to the merge script.  
        /// </summary>  
        /// <param name="elementToAdd">Element to add to the merge script.</param>  
        /// <param name="api">The API.</param>  
        /// <returns>True if the element did all the necessary work. False if merge script logic should add all  
        /// referenced elements and wires to the merge script.</returns>  
        public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            // Only the concrete SystemModelContent type is handled. Other content adds nothing,
            // yet the result still reports Handled.
            if (this.SystemModelContent is SystemModelContent content)
            {
                SubstituteUnwantedProperties(elementToAdd, content, api);
                MergeHelpers.AddAdditionalItemToMergeScript(content, api);
            }

            return MergeScriptAddResult.Handled;
        }

        private void SubstituteUnwantedProperties(
            Element elementToAdd,
            SystemModelContent content,
            MergeScriptApi api)
        {
            // This code attempts to make the properties of the merged development clone match the component from which it was merged. It only works if the properties refer to content that was merged too.  
            foreach (var property in content.Values.Select(v => v.Key))
            {
                MergeScriptUtilities.HideSymbolIfReferenceToUnselectedContent(api, content, property);
            }
        }

        /// <summary>  
        /// Gets the items to add to the selection.  
        /// </summary>  
        /// <param name="isPrimary">Whether or not these elements are for the primary selection. If <see langword="false"/>  
        /// then these elements are for a secondary selection, for example the elements on the boundary of the primary selection.</param>  
        /// <returns>  
        /// An <see cref="T:System.Collections.Generic.IEnumerable`1"/> of <see cref="MergeElement" /> instances.  
        /// </returns>  
        public override IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            return MergeSourceHandler.GetItemsToAddToBuilder(isPrimary);
        }

        /// <summary>  
        /// Gets the items to add to the selection.  
        /// </summary>  
        public override IEnumerable<Element> ItemsToAddToSelection
        {
            get { return MergeSourceHandler.ItemsToAddToSelection; }
        }

        /// <summary>  
        /// Gets the nested diagram at the root level that should be the primary nested diagram only when considering invisible tunnels (i.e. tunnels whose endpoint resides in an invisible nested diagram). Otherwise returns null.  
        /// </summary>  
        public virtual NestedDiagram PrimaryNestedDiagramForInvisibleTunnels
        {
            get
            {
                return null;
            }
        }

        /// <summary>  
        /// Adds the fused parameters with values from this merge source to the merge script builder.  
        /// </summary>  
        /// <param name="builder">The builder.</param>  
        public override void AddFusedParameters(MergeScriptBuilder builder)
        {
            MergeSourceHandler.AddFusedParameters(builder);
        }

        /// <summary>  
        /// Processes the specified merge item into the merge target.  
        /// </summary>  
        /// <param name="resolver">The resolver.</param>  
        /// <param name="target">The target.</param>  
        /// <param name="startingMergeLocation">The starting merge location.</param>  
        public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            MergeSourceHandler.ProcessItem(resolver, target, startingMergeLocation);
        }

        /// <summary>  
        /// Finds a process that can adopt the specified child process when its parent is deleted.  
        /// </summary>  
        /// <param name="childProcess">The process whose parent will be deleted.</param>  
        /// <param name="appropriateParent">The process that can adopt the child process.</param>  
        /// <returns>True if an appropriate parent was found. False otherwise.</returns>  
        public virtual bool FindProcessThatCanAdopt(IProcess childProcess, out IProcess appropriateParent)
        {
            return DocumentModelUtilities.FindProcessThatCanAdopt(this, childProcess, out appropriateParent);
        }

        /// <summary>
        /// Copies facade geometry from the source structure. The source's active facade is saved
        /// first, so its live size and terminals are what get copied.
        /// </summary>
        internal void CopySystemDiagramFacades(SystemDiagramStructure structure)
        {
            var sourceFacades = structure.Components.OfType<SystemDiagramFacadeElement>().ToList();
            var destFacades = this.Components.OfType<SystemDiagramFacadeElement>().ToList();

            // First, iterate though all facades that are on the source diagram.  
            foreach (SystemDiagramFacadeElement oldFacade in sourceFacades)
            {
                // Next, if there is a facade on the source that matches the current facade, save its current state to the same facade on the current diagram.  
                if (oldFacade.Name.Equals(structure.Facade))
                {
                    structure.SaveOldFacadeInfo(oldFacade);
                }

                // Next, if the facade being saved is the same as the facade on the source, sync the size, as this is the relevant facade data.  
                if (oldFacade.Name.Equals(this.Facade))
                {
                    this.Width = oldFacade.Size.Width;
                    this.Height = oldFacade.Size.Height;
                }

                // Then, if this diagram does not already have this type of facade stored on it, create a copy of it, and store the source diagram's facade's data in it.  
                var newFacade = destFacades.FirstOrDefault(f => f.Name.Equals(oldFacade.Name));
                if (newFacade != null)
                {
                    // If the facade exists, simply sync the size.  
                    newFacade.Size = oldFacade.Size;
                }
                else
                {
                    // Only the size is copied into a new facade element. Terminal entries are not
                    // carried over.
                    var newViewElement = new SystemDiagramFacadeElement(SystemHardwareConstants.GetViewFacadeFromName(oldFacade.Name)) {Size = oldFacade.Size};
                    this.AddComponent(newViewElement);
                }
            }
        }

        /// <summary>
        /// A persisted true creates a fresh LayoutManager on load; false clears it. An inherited
        /// manager reads as false.
        /// </summary>
        public static readonly PropertySymbol HasLayoutManagerPropertySymbol = ExposeStaticProperty<SystemDiagramStructure>(
            "HasLayoutManager",
            owner => owner._layoutManager != null, (owner, value) => owner.LayoutManager = ((bool)value) ? new LayoutManager(owner) : null,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>  
        /// Gets or sets a value indicating whether this instance is content visible.  
        /// </summary>  
        /// <value>  
        ///   <c>true</c> if this instance is content visible; otherwise, <c>false</c>.  
        /// </value>  
        public static readonly PropertySymbol IsContentVisiblePropertySymbol = ExposeStaticProperty<SystemDiagramStructure>(
            "IsContentVisible",
            obj => obj.IsContentVisible,
            (obj, value) => obj.IsContentVisible = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);
    }
}
