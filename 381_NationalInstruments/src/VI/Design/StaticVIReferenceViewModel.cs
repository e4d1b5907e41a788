using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The ViewModel for the <see cref="StaticVIReference"/> node.
    /// </summary>
    public class StaticVIReferenceViewModel : NodeViewModel, IDesignerParent
    {
        /// <summary>
        /// Shared prefix so each command's UniqueId is distinct from other nodes' commands.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.StaticVIReferenceViewModel:";

        /// <summary>
        /// Constructor
        /// </summary>
        public StaticVIReferenceViewModel(StaticVIReference element) : base(element)
        {
        }

        #region Presentation
        private TextBlock _staticVIReferenceDisplay;

        /// <summary>
        /// The content of the desktop element for the <see cref="StaticVIReference"/> (ContentPresenter).
        /// </summary>
        public override object Content
        {
            get
            {
                // Created once and reused, so the binding to TargetName is set up a single time
                // per view model.
                if (_staticVIReferenceDisplay == null)
                {
                    // The left margin of 25 leaves room for the node image drawn behind the text;
                    // long names are cut with an ellipsis.
                    _staticVIReferenceDisplay = new TextBlock() { TextTrimming = TextTrimming.CharacterEllipsis, Margin = new Thickness(25, 0, 5, 0), HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Center };
                    // The path string must match the TargetName property name, which
                    // ModelPropertyChanged raises on target changes.
                    _staticVIReferenceDisplay.SetBinding(TextBlock.TextProperty, new Binding { Source = this, Path = new PropertyPath("TargetName") });
                }
                return _staticVIReferenceDisplay;
            }
        }

        /// <summary>
        /// Gets whether the template of this node can be changed.
        /// </summary>
        /// <returns>False</returns>
        public override bool CanChangeTemplate
        {
            // The template is fixed for this node.
            get { return false; }
        }

        /// <summary>
        /// Gets the description of the node's  graphic that should be displayed in the diagram.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The image fills the whole node, stretching with it.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(this, "Design/Resources/StaticVIReference".NotLocalized()),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = Stretch.Fill
                };
            }
        }

        /// <summary>
        /// The data needed to show this node as an icon. This is displayed on places like the palette, libraries, etc.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // Height 20 scales the icon for palettes and lists.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(this, "Design/Resources/StaticVIReference".NotLocalized()),
                    Height = 20
                };
            }
        }

        /// <inheritdoc/>
        public override ViewSizeMode ViewSizeMode { get { return ViewSizeMode.NoResize; } }
        #endregion Presentation

        /// <summary>
        /// Return the StaticVIReference that is related to the NodeViewModel.
        /// </summary>
        public StaticVIReference StaticVIReference
        {
            get { return Element as StaticVIReference; }
        }

        /// <summary>
        /// Returns the name of the invoked method.
        /// </summary>
        public string TargetName
        {
            // Throws if the element is not a StaticVIReference, because the cast above yields
            // null.
            get { return StaticVIReference.TargetName.ToString(); }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A change of the target property is surfaced as TargetName, the name the text block
            // binds to.
            if (propertyName == SourceModel.StaticVIReference.TargetPropertySymbol.Name)
            {
                NotifyPropertyChanged("TargetName");
            }
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Gets the command in <paramref name="context"/> for creating common commands. 
        /// </summary>
        /// <param name="context">The presentation context on which commands are constructed. The context is <see cref="ICommandPresentationContext.Configuration">configuration</see></param>
        /// <remarks>If a command presentation should be constructed, this method is called with the appropriate context. Typically, this method
        /// is the primary means of adding commands to the UI.</remarks>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // Order here sets pane order: referenced name, then drag-and-drop hint, then the
                // strict-typing checkbox.
                context.Add(ReferencedVIRelayCommand, new StaticTextFactory());
                AddHelpTextCommand(context);
                context.Add(StrictlyTypedRelayCommand);
            }
        }

        private static void AddHelpTextCommand(ICommandPresentationContext context)
        {
            context.Add(HelpTextCommand, new StaticTextFactory()
            {
                Text = LocalizedStrings.StaticVIReferenceDragDropNote,
                CreateLabel = false,
                TextWrapping = TextWrapping.Wrap
            });
        }

        /// <summary>
        /// This is the command used to display the name of the invoked method in the configuration pane.
        /// </summary>
        public static readonly Controls.Shell.ShellSelectionRelayCommand ReferencedVIRelayCommand = new Controls.Shell.ShellSelectionRelayCommand(null, OnCanSetReferencedVIRelayCommand)
        {
            LabelTitle = LocalizedStrings.StaticVIReference_ReferencedVI_LabelTitle,
            UIType = "textBox",
            UniqueId = _uniqueIdPrefix + "ReferencedVIRelayCommand"
        };

        /// <summary>
        /// The implementation for checking whether <see cref="ReferencedVIRelayCommand"/> can be executed.
        /// </summary>
        /// <returns>always returns <c>true</c>.</returns>
        private static bool OnCanSetReferencedVIRelayCommand(ICommandParameter parameter, IEnumerable<IViewModel> viewModels, ICompositionHost host, DocumentEditSite editSite)
        {
            // Called to refresh the display; the command has no execute handler, so the text box
            // only shows the name.
            var staticVIReferences = viewModels.GetSelectedModels<StaticVIReference>();
            var viNameParameter = parameter as TextCommandParameter;
            if (viNameParameter != null)
            {
                SetReferencedVIName(staticVIReferences, viNameParameter);
            }
            return true;
        }
        private static void SetReferencedVIName(ICollection<StaticVIReference> staticVIReferences, TextCommandParameter viNameParameter)
        {
            // Null means the selected nodes hold different targets.
            var commonTargetName = staticVIReferences.GetCommonValue(s => s.TargetName);
            if (commonTargetName == null)
            {
                viNameParameter.Text = LocalizedStrings.StaticVIReference_ReferencedVI_Multiple;
                viNameParameter.Italicize = true;
            }
            else if (commonTargetName == QualifiedName.Empty)
            {
                viNameParameter.Text = LocalizedStrings.StaticVIReference_ReferencedVI_None;
                viNameParameter.Italicize = true;
            }
            else
            {
                // Italic is turned off so that a real name looks different from the placeholder
                // texts.
                viNameParameter.Text = commonTargetName.Value.ToUserVisibleString();
                viNameParameter.Italicize = false;
            }
        }

        /// <summary>
        /// Open the target of selected node in a target framework editor.
        /// </summary>
        internal void OpenTarget()
        {
            //Open editor for target.
            if (Target == null) return;
            // Target is resolved from the model on each read, so it is read once into a local
            // here.
            var qualifiedTarget = Target.QualifiedTarget;
            // Nothing opens when the target cannot be resolved to a qualified target.
            if (qualifiedTarget == null) return;
            // Brings an already open editor to the front rather than opening a second one.
            qualifiedTarget.Edit(new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.BringToFront });
        }

        /// <summary>
        /// This is the command used to display whether the Static VI Reference node is strictly typed in the configuration pane.
        /// </summary>
        public static readonly Controls.Shell.ShellSelectionRelayCommand StrictlyTypedRelayCommand = new Controls.Shell.ShellSelectionRelayCommand(OnSetStrictlyTypedRelayCommand, OnCanSetStrictlyTypedRelayCommand)
        {
            LabelTitle = LocalizedStrings.StaticVIReference_StrictlyTyped_LabelTitle,
            UIType = "checkBox",
            UniqueId = _uniqueIdPrefix + "StrictlyTypedRelayCommand"
        };

        /// <summary>
        /// The method to execute when setting the strictly typed state of the Static VIReference node to true from the command palette.
        /// </summary>
        private static void OnSetStrictlyTypedRelayCommand(ICommandParameter parameter, IEnumerable<IViewModel> viewModels, ICompositionHost host, DocumentEditSite editSite)
        {
            var param = parameter as ICheckableCommandParameter;
            // A null IsChecked is the mixed state; clicking it does nothing here.
            if (param != null && param.IsChecked != null)
            {
                // Nodes with no target are skipped, matching the rule that disables the command
                // when any selected node is empty.
                var selectedVIReferences = viewModels.GetSelectedModels<StaticVIReference>().Where(t => !t.TargetName.IsEmpty);
                if (selectedVIReferences.Any())
                {
                    // One transaction covers all selected nodes, so a single undo reverts them
                    // together; the label doubles as the undo name.
                    using (var transaction = selectedVIReferences.First().TransactionManager.BeginTransaction(StrictlyTypedRelayCommand.LabelTitle))
                    {
                        foreach (var t in selectedVIReferences)
                        {
                            t.StrictlyTypedVIReference = param.IsChecked.Value;
                        }
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the Strictly Typed state to set the the checkbox state of the Command that appears in the Command palette.
        /// According to the Controls.Shell.ShellSelectionRelayCommand class, the SelectedElements parameter will contain the selected StaticVIReference nodes.
        /// Gets `true` when the selected nodes' `StrictlyTypedVIReference` is all checked; Gets `False`` when the selected nodes' strictlyTypedVIReferences are all 
        /// unchecked; Gets `null` when the nodes are mixed.
        /// </summary>
        /// <param name="parameter">Command Parameter that'll be used to retrieve the Strictly Typed state</param>
        /// <param name="viewModels">Selected ViewModels upon which this command is executed</param>
        /// <param name="host">Composition Host for the command</param>
        /// <param name="editSite">DocumentEditSite for the command</param>
        /// <returns>True if no selected node has an empty target</returns>
        private static bool OnCanSetStrictlyTypedRelayCommand(ICommandParameter parameter, IEnumerable<IViewModel> viewModels, ICompositionHost host, DocumentEditSite editSite)
        {
            var staticVIReferences = viewModels.GetSelectedModels<StaticVIReference>();
            var param = parameter as ICheckableCommandParameter;
            if (param != null)
            {
                // Null when the selected nodes differ, which shows the checkbox as mixed.
                param.IsChecked = staticVIReferences.GetCommonValue(vm => vm.StrictlyTypedVIReference);
            }

            // Disabled if any selected node has no target, since strict typing needs a target.
            var anyIsEmpty = staticVIReferences.Any(t => t.TargetName.IsEmpty);
            return !anyIsEmpty;
        }

        /// <summary>
        /// This is the command used to display a text to tell the user how to drag a node onto a node in the configuration pane.
        /// </summary>
        public static readonly ShellCommandInstance HelpTextCommand = new Controls.Shell.ShellRelayCommand() { UniqueId = _uniqueIdPrefix + "HelpTextCommand" }.SetParameter(new TextCommandParameter { Italicize = true, Brush = PlatformBrushes.NIBlackBrush, FontWeight = System.Windows.FontWeights.Medium});

        /// <inheritdoc />
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (var commandBinding in base.CommandBindings) yield return commandBinding;
                // Base bindings are kept and double-click is added after them.
                yield return new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick);
            }
        }

        /// <summary>
        /// Gets the target this Static VI Reference refers to.
        /// </summary>
        private IMethodCallTarget Target
        {
            get { return StaticVIReference.ResolvedTarget; }
        }

        /// <summary>
        /// Handles a double click event on the node if it should invoke the reference.
        /// </summary>
        private void HandleDoubleClick(object sender, ExecutedRoutedEventArgs args)
        {
            // Reacts only when the node's own visual was clicked, not a child inside it.
            if (Equals(args.OriginalSource, View.Visual)) OpenTarget();
        }

        #region IDesignerParent Members
        /// <inheritdoc />
        public ReparentingStyle ReparentingStyle { get { return ReparentingStyle.CreateNewChild; } }

        /// <summary>
        /// Initial screening for children being added to this parent.
        /// </summary>
        /// <param name="infos">information about the children</param>
        /// <returns>true if the child can be added at all.</returns>
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Accepts exactly one dropped method call; several elements at once are refused.
            return infos.Count() == 1 && (infos.First().Element is MocCommonMethodCall);
        }

        /// <inheritdoc />
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // A dropped call is consumed, never held as a child, so there is nothing to remove.
            return false;
        }

        /// <inheritdoc />
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Unreachable while CanRemoveChildren returns false.
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            // Children are never kept, so there are no positions to update.
            throw new NotSupportedException();
        }

        private bool ShouldDeleteNode(MovementSource nodeMovementSource)
        {
            // For these sources the dropped call is deleted after its target is taken; for other
            // sources it stays and is moved back below.
            switch (nodeMovementSource)
            {
                case MovementSource.Drop:
                case MovementSource.Paste:
                case MovementSource.UserInteraction:
                case MovementSource.XySetter:
                case MovementSource.Resize:
                    return true;
                default:
                    return false;
            }
        }

        /// <inheritdoc />
        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            // CanAddChildren guarantees exactly one method call here, so First and the cast hold.
            var info = infos.First();
            var node = (MocCommonMethodCall) info.Element;
            // The target is copied before any removal so it survives the node being deleted.
            StaticVIReference.TargetName = (node).Target;
            if (ShouldDeleteNode(info.MovementContext.MovementSource))
            {
                ((Connectable) node).Diagram.RemoveNode(node);
                return;
            }
            // Subtracting the grab offset from the pointer position puts the node back where the
            // user grabbed it, e.g. pointer at (100,50) with offset (10,5) gives top-left (90,45).
            var startOffset = (SMPoint) info.MovementContext.SnapHelper.StartOffset[(VIMethodCallViewModel) info.ViewModel];
            var adjustedPoint = (SMPoint) DesignerSurfaceProperties.TranslateToModelPosition(info.EditControl.EditPanel, info.MovementContext.InitialMovePoint.GetPosition(info.EditControl.EditPanel));
            node.TopLeft = adjustedPoint - startOffset;
        }

        /// <inheritdoc />
        public SMPoint PastePositionOffset { get; private set; }
        #endregion IDesignerParent Members
    }
}
