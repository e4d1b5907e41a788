using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Base class for Case Structure Tunnel View Models
    /// </summary>
    public abstract class StackedStructureTunnelViewModel : BorderNodeViewModel, ISearchablePresentation
    {
        #region Constructor
        /// <summary>
        /// Stacked structure Tunnel ViewModel constructor
        /// </summary> 
        /// <param name="element">Model element</param>
        protected StackedStructureTunnelViewModel(StackedStructureTunnel element)
            : base(element)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the tunnel model element
        /// </summary>
        public new StackedStructureTunnel Model
        {
            get { return (StackedStructureTunnel)base.Model; }
        }

        /// <summary>
        /// Gets the view model wrapping the stacked structure. 
        /// Use the covariant StructureViewModel property if code relies on polymorphism for the view.
        /// </summary>
        public new StackedStructureViewModel StructureViewModel
        {
            get { return (StackedStructureViewModel)base.StructureViewModel; }
        }

        /// <summary>
        /// Gets or sets whether this tunnel value is defaulted if not connected
        /// </summary>
        public bool DefaultIfUnwired
        {
            get { return (ConvertToDefault(GetProperty<StackedStructureTunnel>(model => model.DefaultIfUnwired))); }

            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Update DefaultIfUnwired"))
                {
                    Execute<StackedStructureTunnel>(model => model.DefaultIfUnwired = value);
                    transaction.Commit();
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Create linked tunnel on the structure's other side and connect unwired cases.
        /// </summary>
        public void CreateAndWireLinkedTunnelUnwiredCases()
        {
            // The link can only be made directly when no link exists yet and the tunnel has a
            // connected tunnel. Otherwise the user picks the partner tunnel through the match
            // tool, which is told to wire the unwired cases too.
            if (Model.LinkedTunnel == null && Model.HasConnectedTunnel)
            {
                using (var transaction = this.TransactionManager.BeginTransaction("Create And Wire Linked Tunnel Unwired Cases"))
                {
                    // Creating the link and wiring the unwired cases run in one transaction, so
                    // one undo step reverses both.
                    this.Execute<StackedStructureTunnel>((t => t.CreateLinkedTunnel()));
                    this.Execute<StackedStructureTunnel>(t => t.WireLinkedTunnelUnwiredCases());
                    transaction.Commit();
                }
            }
            else
            {
                CreateLinkedTunnelWithTool(true);
            }
        }

        /// <summary>
        /// Create linked tunnel on the other side of the structure
        /// </summary>
        public void CreateLinkedTunnel()
        {
            // Same precondition as CreateAndWireLinkedTunnelUnwiredCases, but the unwired cases
            // are not wired, and the tool path receives false.
            if(Model.LinkedTunnel == null && Model.HasConnectedTunnel)
            {
                using (var transaction = this.TransactionManager.BeginTransaction("Create And Wire Linked Tunnel Unwired Cases"))
                {
                    Execute<StackedStructureTunnel>(t => t.CreateLinkedTunnel());
                    transaction.Commit();
                }
            }

            else
            {
                CreateLinkedTunnelWithTool(false);
            }
        }

        /// <summary>
        /// Creates a <see cref="LinkedTunnelMatchToolViewModel"/>
        /// </summary>
        /// <param name="wireUnwiredCases">Wires unwired cases</param>
        public void CreateLinkedTunnelWithTool(bool wireUnwiredCases)
        {
            // The match tool starts only for a single view model, and only when the structure has
            // another tunnel whose outer direction is the opposite of this one's. If not, the call
            // does nothing.
            if (IsSingleViewModel)
            {
                // Only enter the match tool if there are two tunnels that can match one another.
                if (Model.StackedStructure.StackedStructureTunnels.Any(t => t != Model && t.PrimaryOuterTerminal.Direction != Model.PrimaryOuterTerminal.Direction))
                {
                    var tool = new LinkedTunnelMatchToolViewModel(wireUnwiredCases);
                    tool.Begin(base.EditControl, this.Model);
                }
            }
        }

        /// <summary>
        /// Clears the linked tunnel
        /// </summary>
        public void ClearLinkedTunnel()
        {
            using (var transaction = this.TransactionManager.BeginTransaction("Clear Linked Tunnel"))
            {
                Execute<StackedStructureTunnel>(t => t.ClearLinkedTunnel());
                transaction.Commit();
            }
        }

        /// <summary>
        /// Goes to and highlights this tunnel's linked tunnel.
        /// </summary>
        public void FindLinkedTunnel()
        {
            // Does nothing when there is no linked tunnel or it has no tunnel view model in this
            // edit control.
            var viewModel = this.EditControl.TryGetViewModelForModel(this.Model.LinkedTunnel) as StackedStructureTunnelViewModel;

            if (viewModel != null)
            {
                DesignerNodeHelpers.FlashFrameworkElement(viewModel.View);
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Create the necessary <see cref="RenderData"/> for the element to render it's background
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Draw background
                yield return BackgroundImageData;
                // Stacked structure selectors are drawn using a special image which uses a follow border mask.
                var resourceUri = InputsNotSatisfied && DefaultIfUnwired
                    ? new ResourceUri(typeof (MocCommonResource),
                        @"Resources/Diagram/StructureTerminals/FilledBlockTunnel")
                    : InputsNotSatisfied
                        ? new ResourceUri(typeof (MocCommonResource),
                            @"Resources/Diagram/StructureTerminals/EmptyBlockTunnel")
                        : new ResourceUri(typeof (PlatformFrameworkResourceKey), @"SourceModel/Design/Resources/Tunnel");

                // A slicing of 4 keeps the image's 4-unit border unscaled while the middle
                // stretches to fit the tunnel bounds.
                var foregroundImageData = new ViewModelImageData(this)
                {
                    ImageUri = resourceUri,
                    Slicing = new SMThickness(4),
                    MaskBrush = MaskBrush,
                    // The follow border mask stratagy only works with stretch alignments.
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                };
                yield return foregroundImageData;
            }
        }

        /// <summary>
        /// Gets a value indicating whether if there is an input terminal, is it satisfied?
        /// </summary>
        /// <value><c>true</c> if [inputs not satisfied]; otherwise, <c>false</c>.</value>
        public bool InputsNotSatisfied
        {
            get
            {
                // True only for an output tunnel where at least one case's inner terminal is not
                // connected. It is false when there is no outer terminal, and false for input
                // tunnels.
                return Tunnel.PrimaryOuterTerminal != null && Tunnel.PrimaryOuterTerminal.Direction == Direction.Output && Tunnel.PrimaryInnerTerminals.Cast<Terminal>().Any(t => !t.Connected);
            }
        }

        /// <summary>
        /// Construct the glyphs for the stacked structure tunnel
        /// </summary>
        /// <param name="renderDataCollection">
        /// The current collection to be appended with relevant render data.
        /// </param>
        protected override void CreateGlyphData(RenderDataCollection renderDataCollection)
        {
            base.CreateGlyphData(renderDataCollection);

            foreach (BorderNodeTerminal terminal in Model.Terminals.OfType<BorderNodeTerminal>())
            {
                // only add the glyphdata for terminals we can see in this view
                if (terminal.Role == BorderNodeTerminalRole.Conditional)
                {
                    var diagram = terminal.Diagram as StackedStructureDiagram;
                    if (diagram != null && diagram.IsSelected)
                    {
                        foreach (var glyphData in TerminalGlyphHelpers.GetGlyphData(this, terminal))
                        {
                            // only in selected (current) cases
                            renderDataCollection.Add(glyphData);
                        }
                    }
                }
                else
                {
                    foreach (var glyphData in TerminalGlyphHelpers.GetGlyphData(this, terminal))
                    {
                        // always
                        renderDataCollection.Add(glyphData);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the view model is rebound to a new element.
        /// </summary>
        /// <param name="oldElement">The old element.</param>
        /// <param name="newElement">The new element.</param>
        protected override void Rebind(Element oldElement, Element newElement)
        {
            // Observers are moved to the new element's terminals: unhook from the current tunnel's
            // outer and inner terminals before base.Rebind swaps the element, then hook up the new
            // ones, so no stale terminal keeps notifying this view model.
            this.NotificationManager.RemoveObserver(base.Tunnel.PrimaryOuterTerminal, this);
            foreach (BorderNodeTerminal terminal in base.Tunnel.PrimaryInnerTerminals)
            {
                this.NotificationManager.RemoveObserver(terminal, this);
            }
            base.Rebind(oldElement, newElement);
            // These loops must follow base.Rebind, because Tunnel only refers to the new element's
            // terminals after the rebind.
            foreach (BorderNodeTerminal terminal2 in base.Tunnel.PrimaryInnerTerminals)
            {
                this.NotificationManager.AddObserver(terminal2, this);
            }
            this.NotificationManager.AddObserver(base.Tunnel.PrimaryOuterTerminal, this);
        }

        /// <summary>
        /// Whether the target tunnel can set the default if unwired.
        /// </summary>
        public bool CanSetDefaultIfUnwired
        {
            get { return (ConvertToDefault(GetProperty<StackedStructureTunnel>(model => model.CanSetDefaultIfUnwired))); }
        }

        /// <summary>
        /// Whether the target tunnel can set the linked tunnel.
        /// </summary>
        public bool CanSetLinkedTunnel
        {
            get { return (ConvertToDefault(GetProperty<StackedStructureTunnel>(model => model.CanSetLinkedTunnel))); }
        }

        /// <summary>
        /// Whether it is an output or unknown one.
        /// </summary>
        public bool IsOutputOrUnknownTunnel
        {
            get { return (ConvertToDefault(GetProperty<StackedStructureTunnel>(model => model.IsOutputOrUnknownTunnel))); }
        }

        /// <summary>
        /// Gets whether the tunnel has a linked tunnel.  This value is read-only.
        /// </summary>
        public bool HasLinkedTunnel
        {
            get { return (ConvertToDefault(GetProperty<StackedStructureTunnel>(model => model.HasLinkedTunnel))); }
        }

        /// <summary>
        /// Notification of a model property change
        /// </summary>
        /// <param name="modelElement">model element</param>
        /// <param name="propertyName">name of property that changed</param>
        /// <param name="transactionItem">Change command</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // These properties change which tunnel image is chosen in RenderData, so the
            // foreground image is refreshed.
            if (propertyName == "Direction"
                || propertyName == "ConnectedTerminal"
                || propertyName == "DefaultIfUnwired")
            {
                NotifyPropertyChanged("ForegroundImageData");
            }
            if (propertyName == "DefaultIfUnwired")
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Comnponent Addded.  Hooks up observers to the tunnel's terminals
        /// </summary>
        /// <param name="owner">Identifies what owns the added component.  Normally the container that the element was added to.  In rare cases, this can be null</param>
        /// <param name="newComponent">The element that was added to the document.</param>
        /// <param name="insertedAtIndex">The insertion point within the owner element</param>
        /// <param name="transactionItem">The transaction item associated with the notification.  Useful for retrieving info about the command.</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            var borderNodeTerminal = newComponent as BorderNodeTerminal;
            // Only terminals that belong to this tunnel are observed, which matches the observers
            // handled in Rebind.
            if(borderNodeTerminal != null && (Tunnel.PrimaryInnerTerminals.Contains(borderNodeTerminal) || Tunnel.PrimaryOuterTerminal == borderNodeTerminal))
            {
                NotificationManager.AddObserver(borderNodeTerminal, this);
            }
            // A terminal was added or removed, which can change the InputsNotSatisfied result, so
            // the image is refreshed either way.
            NotifyPropertyChanged("ForegroundImageData");
        }

        /// <summary>
        /// Component removed.  Unhooks observers from the tunnel's removed terminals
        /// </summary>
        /// <param name="owner">Identifies what owns the removed component.</param>
        /// <param name="oldComponent">The element that was removed from the document.</param>
        /// <param name="transactionItem">The transaction item associated with the notification.</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            var borderNodeTerminal = oldComponent as BorderNodeTerminal;
            if (borderNodeTerminal != null && (Tunnel.PrimaryInnerTerminals.Contains(borderNodeTerminal) || Tunnel.PrimaryOuterTerminal == borderNodeTerminal))
            {
                NotificationManager.RemoveObserver(borderNodeTerminal, this);
            }
            NotifyPropertyChanged("ForegroundImageData");
        }

        /// <summary>
        /// Create the command content to display in the context menu.
        /// </summary>
        /// <param name="context">The context into which the commands are to be added.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                context.Add(DefaultIfUnwiredCommand);
            }
        }
        #endregion


        #region Commands
        /// <summary>
        /// Gets the command to set the <see cref="DefaultIfUnwired"/> property.
        /// </summary>
        public static readonly ICommandEx DefaultIfUnwiredCommand = new ShellSelectionRelayCommand(HandleDefaultIfUnwired, HandleCanDefaultIfUnwired)
        {
            UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.DefaultIfUnwired",
            LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_DefaultIfUnwiredCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/FilledBlockTunnel16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/FilledBlockTunnel16x16.png"),
            UIType = "checkBox",
            Weight = 0.1
        };

        private static void HandleDefaultIfUnwired(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only tunnels that allow the setting are counted and changed, so tunnels that do not
            // allow it in a mixed selection are left as they are.
            var tunnels = selection.OfType<StackedStructureTunnelViewModel>().Where(t => t.CanSetDefaultIfUnwired);

            // The check state is taken once, before any tunnel changes, so every tunnel in the
            // selection gets the same new value.
            var isChecked = IsChecked(tunnels);

            foreach (var t in tunnels)
            {
                // Toggle rule for a mixed selection: if every tunnel is already defaulted (true),
                // all are cleared; if none or only some are (false or null), all are set. For
                // example, with 2 of 3 checked, all 3 become true.
                t.DefaultIfUnwired = !isChecked.HasValue || !isChecked.Value;
            }
        }

        private static bool? IsChecked(IEnumerable<StackedStructureTunnelViewModel> tunnels)
        {
            // Tri-state result: true when all tunnels are defaulted, false when none are, and null
            // for a mix. An empty sequence gives a count of 0 equal to Count() of 0, so it returns
            // true; HandleCanDefaultIfUnwired returns before calling this on an empty selection.
            var tunnelsCount = tunnels.Where(t => t.DefaultIfUnwired).Count();
            if (tunnelsCount == tunnels.Count())
            {
                return true;
            }
            
            if(tunnelsCount == 0)
            {
                return false;
            }
            
            return null;
        }

        private static bool HandleCanDefaultIfUnwired(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as CheckableCommandParameter;

            var tunnels = selection.OfType<StackedStructureTunnelViewModel>().Where(t => t.CanSetDefaultIfUnwired);

            if (!tunnels.Any())
            {
                return false;
            }

            if (checkableCommandParameter != null)
            {
                // The checkbox shows the same tri-state value that HandleDefaultIfUnwired uses to
                // decide the toggle direction.
                checkableCommandParameter.IsChecked = IsChecked(tunnels);
            }
            return true;
        }

        /// <summary>
        /// Gets the command to create a linked tunnel and wire the unwired cases.
        /// </summary>
        public static readonly ICommandEx CreateAndWireUnwiredCasesCommand = new ShellSelectionRelayCommand(HandleCreateAndWireUnwiredCases, HandleCanCreateAndWireUnwiredCases)
        {
            UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.CreateAndWireUnwiredCases",
            LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_CreateAndWireUnwiredCasesCommandName,          
            Weight = 0.2
        };

        static bool HandleCanLinkedTunnelRibbon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // First() throws on a selection with no tunnel view model. The Visible flag hides the
            // linked-tunnel item for input tunnels.
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            var isOutputOrUnknownTunnel = tunnelVM.IsOutputOrUnknownTunnel;
            parameter.Visible = isOutputOrUnknownTunnel;
            return isOutputOrUnknownTunnel && tunnelVM.CanSetLinkedTunnel;
        }

        static void HandleCreateAndWireUnwiredCases(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // First() throws rather than returning null, so this null check never catches an empty
            // selection.
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            if (tunnelVM != null)
            {
                tunnelVM.CreateAndWireLinkedTunnelUnwiredCases();
            }
        }

        static bool HandleCanCreateAndWireUnwiredCases(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            return tunnelVM.CanSetLinkedTunnel;
        }

        /// <summary>
        /// Gets the command to create a linked tunnel.
        /// </summary>
        public static readonly ICommandEx CreateLinkedTunnelCommand = new ShellSelectionRelayCommand(HandleCreateLinkedTunnel, HandleCanCreateLinkedTunnel)
        {
            UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.CreateLinkedTunnel",
            LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_CreateLinkedTunnelCommandName,
            Weight = 0.3
        };

        static void HandleCreateLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            if (tunnelVM != null)
            {
                tunnelVM.CreateLinkedTunnel();
            }
        }

        static bool HandleCanCreateLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            return tunnelVM.CanSetLinkedTunnel;
        }

        /// <summary>
        /// Gets the command to clear the tunnel's linked tunnel.
        /// </summary>
        public static readonly ICommandEx ClearLinkedTunnelCommand = new ShellSelectionRelayCommand(HandleClearLinkedTunnel, HandleCanClearLinkedTunnel)
        {
            UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.ClearLinkedTunnel",
            LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_ClearLinkedTunnelCommandName,
            Weight = 0.5
        };

        static void HandleClearLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            if (tunnelVM != null)
            {
                tunnelVM.ClearLinkedTunnel();
            }
        }

        /// <summary>
        /// Gets the command to find the tunnel's linked tunnel.
        /// </summary>
        public static readonly ICommandEx FindLinkedTunnelCommand = new ShellSelectionRelayCommand(HandleFindLinkedTunnel, HandleCanFindLinkedTunnel)
        {
            UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.FindLinkedTunnel",
            LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_FindLinkedTunnelCommandName,
            Weight = 0.4
        };

        static void HandleFindLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            if (tunnelVM != null)
            {
                tunnelVM.FindLinkedTunnel();
            }
        }

        static bool HandleCanClearLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            return tunnelVM.HasLinkedTunnel;
        }

        static bool HandleCanFindLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var tunnelVM = selection.OfType<StackedStructureTunnelViewModel>().First();
            return tunnelVM.HasLinkedTunnel;
        }

        #region Replace with Case Selector Tunnel
        /// <summary>
        /// Gets the command to replace a case tunnel with a case selector tunnel.
        /// </summary>
        public static readonly ICommandEx ReplaceWithCaseSelectorCommand = new ShellSelectionRelayCommand(HandleReplaceWithCaseSelector, HandleCanReplaceWithCaseSelector)
        {
            UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.ReplaceWithCaseSelector",
            LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_ReplaceWithCaseSelectorCommandName,
            Weight = 0.2
        };

        static void HandleReplaceWithCaseSelector(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var caseTunnelVM = selection.OfType<CaseTunnelViewModel>().First();
            CaseTunnel caseTunnel = caseTunnelVM.CaseTunnel;
            CaseStructure caseStructure = caseTunnel.CaseStructure;
            CaseSelector caseSelector = caseStructure.Selector;

            // Both the position swap and the rewiring run in one transaction, so the replacement
            // undoes as a single step.
            using (var transaction = caseStructure.TransactionManager.BeginTransaction("Replace with Case Selector"))
            {
                // swap the bounds of the two tunnels
                var caseTunnelBounds = caseTunnel.Bounds;
                var caseSelectorBounds = caseSelector.Bounds;

                // Each keeps its own size but takes the other's location, so the two elements
                // trade places on the border.
                caseTunnel.Bounds = new SMRect(caseSelectorBounds.Location, caseTunnelBounds.Size());
                caseSelector.Bounds = new SMRect(caseTunnelBounds.Location, caseSelectorBounds.Size());

                // map their terminals together
                IEnumerable<Mapping<Terminal>> terminalMappings = TerminalMapper.GetTerminalMapper(caseTunnel).MapTerminalsForReplace(caseTunnel.Terminals, caseSelector.Terminals, TerminalMatchCondition.SameDirection);
                foreach (var terminalMapping in terminalMappings)
                {
                    //swap wires
                    WireableTerminal.SwapConnectedTerminals(terminalMapping.From, terminalMapping.To);
                }
                transaction.Commit();
            }
        }

        static bool HandleCanReplaceWithCaseSelector(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var caseTunnelVM = selection.OfType<CaseTunnelViewModel>().First();
            CaseTunnel caseTunnel = caseTunnelVM.CaseTunnel;
            // Only tunnels whose outer terminal is an input, meaning they carry data into the
            // structure, can replace the selector.
            return caseTunnel.OuterTerminal.Direction == Direction.Input;
        }
        #endregion
        #endregion

        /// <summary>
        /// Check if the necessary ViewModel edits the model element.
        /// </summary>
        /// <param name="modelElement">The model element to match.</param>
        /// <returns>True if the ViewModel edits the specified model element, false otherwise.</returns>
        public bool EditsModelElement(Element modelElement)
        {
            // Always claims the element, so searches stop at this view model, and
            // FindViewModelForModelElement then decides what to show.
            return true;
        }

        /// <summary>
        /// Find the ViewModel that edits the specified model element. When the element is a terminal on one of
        /// this structure's diagrams, that diagram is selected.
        /// </summary>
        /// <param name="modelElement">The model element to match.</param>
        /// <param name="options">Options for search.</param>
        /// <param name="findComplete">Action that is called when the search is complete.</param>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // For a terminal on one of this structure's case diagrams, that case is selected so
            // the terminal becomes visible. findComplete is never called here.
            if (modelElement is Terminal)
            {
                var terminalModel = modelElement as Terminal;

                if (terminalModel.Diagram is StackedStructureDiagram && StructureViewModel.Structure.NestedDiagrams.Contains((StackedStructureDiagram)terminalModel.Diagram))
                {
                    // Switch to the diagram for the terminals
                    StructureViewModel.SelectDiagram((StackedStructureDiagram)terminalModel.Diagram);
                }
            }
        }

        /// <summary>
        /// Create context menu for StackedStructureTunnel node
        /// </summary>
        /// <param name="args">The event args for this routed event.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            
            // Items are added only when editing and only for the element that the menu was opened
            // on.
            if (args.GetBindingKeywords().Contains((BindingKeyword)"Editing") && args.ViewModelSource == this)
            {
                if (CanSetDefaultIfUnwired)
                {
                    // The context-menu copy drops the small image.
                    var defaultIfUnwiredCommand = new ShellCommandInstance(DefaultIfUnwiredCommand) { SmallImageSource = null };
                    args.Add(defaultIfUnwiredCommand);
                    args.Add(defaultIfUnwiredCommand.CreateAdjacentSeparator(true));
                }

                if (IsOutputOrUnknownTunnel)
                {
                    args.Add(CreateAndWireUnwiredCasesCommand);
                    args.Add(CreateLinkedTunnelCommand);
                    args.Add(FindLinkedTunnelCommand);
                    args.Add(ClearLinkedTunnelCommand);
                }

                // An outer direction of Input means data flows into the structure. Only such
                // non-selector case tunnels get the replace command, which matches
                // HandleCanReplaceWithCaseSelector.
                bool isOutputTunnel = this.Model.OuterTerminal.Direction == Direction.Input;
                // The first selected item is checked, not this view model, so the command applies
                // to that selection.
                var firstCaseTunnelVM = args.Selection.FirstOrDefault() as CaseTunnelViewModel;             
                if (firstCaseTunnelVM != null && !(firstCaseTunnelVM.CaseTunnel is CaseSelector) && isOutputTunnel)
                {
                    args.Add(ReplaceWithCaseSelectorCommand);
                }
            }
        }        
    }
}
