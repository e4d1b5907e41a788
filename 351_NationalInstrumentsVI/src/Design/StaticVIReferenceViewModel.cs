using NationalInstruments;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the VI Reference node based upon the Actor Framework's VI Reference Subvi
    /// </summary>
    public class StaticVIReferenceViewModel :
        ReferenceNodeViewModel,
        IDesignerParent
    {
        #region Member Vars
        static readonly string _uniqueIdPrefix = "NI.StaticVIReferenceViewModel:"; //$NON-NLS-1$

        /// <summary>
        /// shell command for Name label
        /// </summary>
        static readonly ShellSelectionRelayCommand ReferencedVIGroupCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.VIReference_ReferencedVI_LabelTitle,
            UniqueId = _uniqueIdPrefix + "ReferencedVIRelayCommand"  //$NON-NLS-1$
        };

        /// <summary>
        /// shell command for Name property
        /// </summary>
        static readonly ICommandEx ReferencedVINameDisplayCommand = new ShellSelectionRelayCommand(null, OnCanSetReferencedVIRelayCommand)
        {
            LabelTitle = LocalizedStrings.VIReference_ReferencedVI_LabelTitle,
            UniqueId = _uniqueIdPrefix + "ReferencedVINameDisplayCommand"  //$NON-NLS-1$
        };

        /// <summary>
        /// Shell Command for the Configure VI Path Dialog
        /// </summary>
        public static readonly ICommandEx ConfigureStaticVIReferenceCommand = new ShellSelectionRelayCommand(
            new ShellSelectionRelayCommand.ExecuteHandler(OnConfigureStaticVIReference))
        {
            UniqueId = _uniqueIdPrefix + "ConfigureStaticVIReferenceCommand"  //$NON-NLS-1$
        };

        /// <summary>
        /// ShellCommand for the Strictly Typed property
        /// </summary>
        public static readonly ShellSelectionRelayCommand StrictlyTypedRelayCommand = new ShellSelectionRelayCommand(
            new ShellSelectionRelayCommand.ExecuteHandler(OnSetStrictlyTypedRelayCommand),
            new ShellSelectionRelayCommand.CanExecuteHandler(OnCanSetStrictlyTypedRelayCommand))
        {
            LabelTitle = LocalizedStrings.StaticVIReference_StrictlyTyped_LabelTitle,
            UIType = "checkBox",
            UniqueId = _uniqueIdPrefix + "StrictlyTypedRelayCommand"  //$NON-NLS-1$
        };
        #endregion

        /// <summary>
        /// Initializes an instance of the <see cref="StaticVIReferenceViewModel"/> class.
        /// </summary>
        /// <param name="element">A <see cref="StaticVIReference"/> reference.</param>
        public StaticVIReferenceViewModel(StaticVIReference element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override string DisplayText
        {
            get
            {
                return TargetName;
            }
        }

        /// <inheritdoc />
        protected override void UpdateContent()
        {
            // The text is bound to TargetName on this view model, so it refreshes through
            // NotifyPropertyChanged rather than by calling UpdateContent again.
            DisplayTextBlock.SetBinding(TextBlock.TextProperty, new Binding(nameof(TargetName)) { Source = this });
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            this.SetService<IContextHelpNodeVisualService>(new BlankContextHelpVisualService(this));
        }

        /// <inheritdoc />
        protected override string RenderDataPath
        {
            get { return @"Design/Resources/Diagram/Nodes/StaticVIReference"; }
        }

        /// <summary>
        /// Gets the model object.
        /// </summary>
        /// <value>The model object.</value>
        public StaticVIReference StaticVIReference
        {
            get { return Element as StaticVIReference; }
        }

        /// <summary>
        /// The Targetted Vi. Used by the label adapter for display purposes.
        /// </summary>
        public string TargetName
        {
            get
            {
                return StaticVIReference.TargetName.ToUserVisibleString();
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // TargetName is derived from the model's target, so a change to the target property is
            // passed on to the label binding as a TargetName change.
            if (propertyName == StaticVIReference.TargetPropertySymbol.Name)
            {
                NotifyPropertyChanged("TargetName");   //$NON-NLS-1$
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />;
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // With the toggle on, the pane shows a read-only name box plus an ellipsis
                    // browse button. With it off, only static text is shown.
                    if (VIFeatureToggles.IsConfigureVIReferenceNodesFromRightRailEnabled)
                    {
                        AddFilteredTreeViewCommand(context);
                    }
                    else
                    {
                        context.Add(ReferencedVINameDisplayCommand, new StaticTextFactory { CreateLabel = true });
                    }

                    context.Add(StrictlyTypedRelayCommand);
                }
            }
        }

        /// <summary>
        /// create the UI for the selection of a vi from a shell TreeView
        /// </summary>
        /// <param name="context">Command presentation context for adding ShellCommands</param>
        private static void AddFilteredTreeViewCommand(ICommandPresentationContext context)
        {
            ColumnDefinition[] columnDefinitions =
            {
                new ColumnDefinition
                {
                    // The first column takes all leftover width for the name box. The second
                    // column is sized to fit the ellipsis button.
                    Width = new GridLength(1, GridUnitType.Star)
                },
                new ColumnDefinition()
                {
                    Width = GridLength.Auto
                }
            };
            NColumnLayoutFactory columnLayoutFactory = new NColumnLayoutFactory
            {
                CreateLabel = true,
                ColumnDefinitions = columnDefinitions,
                ColumnSpacing = 0
            };
            using (context.AddGroup(ReferencedVIGroupCommand, columnLayoutFactory))
            {
                context.Add(ReferencedVINameDisplayCommand, new TextBoxFactory { CreateLabel = false, IsReadOnly = true });
                // pressing the ellipsis button (VIBrowserButton) should launch a dialog browser to browse to the referenced VI
                context.Add(ConfigureStaticVIReferenceCommand.SetLabelTitle(LocalizedStrings.VISelection_VIBrowserButton_LabelTitle), EllipsisButtonFactory.ForConfigurationPane);
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (var b in base.CommandBindings)
                {
                    yield return b;
                }

                yield return new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick);
            }
        }

        /// <summary>
        /// Opens the target of this static reference.
        /// </summary>
        internal void OpenTarget()
        {
            // Target is cast directly rather than with 'as', so a resolved target that does not
            // implement IDependencyTargetExport throws here; only a null target returns quietly.
            var exportView = (IDependencyTargetExport)Target;

            if (exportView == null)
            {
                return;
            }

            var target = exportView.AssociatedEnvoy;
            if (target == null)
            {
                return;
            }

            // If the target is already open, its existing editor is activated.
            target.Edit(new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.ActivateAny });
        }

        #region Shell Command Methods

        /// <summary>
        /// Sets whether the selected <see cref="StaticVIReference"/>s should be strictly typed.
        /// </summary>
        /// <param name="parameter">Not used. It should contain a <see cref="bool"/> on whether the <see cref="StaticVIReference"/>s are Inlinable or not  </param>
        /// <param name="selection">The set of selected <see cref="IViewModel"/>s</param>
        /// <param name="host">a reference to the ICompositionHost (Composition Services)</param>
        /// <param name="site">The optional ActiveDocumentDataBinding - not used.</param>
        private static void OnSetStrictlyTypedRelayCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ICheckableCommandParameter checkBoxRelayCommandParameter)
            {
                // at this point the widget is disabled if there is no target, but best to double check
                if (checkBoxRelayCommandParameter.IsChecked != null)
                {
                    // References with an empty target are skipped. The first remaining one
                    // supplies the transaction manager, so every change lands in a single undoable
                    // transaction named after the checkbox label.
                    var stvr = selection.GetSelectedModels<StaticVIReference>().Where(t => t.TargetName.IsEmpty == false);
                    if (stvr.Any())
                    {
                        using (var tx = stvr.First().TransactionManager.BeginTransaction(StrictlyTypedRelayCommand.LabelTitle))
                        {
                            foreach (var item in stvr)
                            {
                                item.StrictlyTypedVIReference = checkBoxRelayCommandParameter.IsChecked.Value;
                            }

                            tx.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determine if the model is in a valid state to enable the command
        /// </summary>
        /// <param name="parameter">Not used. It should contain a <see cref="bool"/> on whether the <see cref="StaticVIReference"/>s are Strictly Typed or not  </param>
        /// <param name="selection">The set of selected <see cref="StaticVIReference"/></param>
        /// <param name="host">a reference to the ICompositionHost (Composition Services)</param>
        /// <param name="site">The optional ActiveDocumentDataBinding - not used.</param>
        /// <returns>true if all of the selected items a valid</returns>
        private static bool OnCanSetStrictlyTypedRelayCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var staticVIReferences = selection.GetSelectedModels<StaticVIReference>();
            if (parameter is ICheckableCommandParameter checkableCommandParameter)
            {
                // The checkbox shows the value shared by every selected reference; when the values
                // differ it is expected to fall to the indeterminate state.
                checkableCommandParameter.IsChecked = staticVIReferences.GetCommonValue(vm => vm.StrictlyTypedVIReference);
            }

            // The checkbox is disabled as soon as any selected reference has no target, and stays
            // disabled even when other selected references have one.
            return !staticVIReferences.Any(t => t.TargetName.IsEmpty == true);
        }

        /// <summary>
        /// Determine if the model is in a valid state to enable the command
        /// </summary>
        /// <param name="parameter">Parameter is a rich text string with coloring for Interior labels.</param>
        /// <param name="selection">The set of selected <see cref="StaticVIReference"/></param>
        /// <param name="host">a reference to the ICompositionHost (Composition Services)</param>
        /// <param name="site">The optional ActiveDocumentDataBinding - not used.</param>
        /// <returns>true if all of the selected items a valid</returns>
        private static bool OnCanSetReferencedVIRelayCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var staticVIReferences = selection.GetSelectedModels<StaticVIReference>().ToList();
            if (parameter is TextCommandParameter viNameparameter)
            {
                // This can-execute handler is used to refresh the read-only name display and
                // always allows the command.
                SetReferencedVIName(staticVIReferences, viNameparameter);
            }

            return true;
        }

        /// <summary>
        /// update the VI name display for _one_ or more StaticVIReferences
        /// </summary>
        /// <param name="staticVIReferences">set of static Vi References</param>
        /// <param name="viNameParameter">command parameter to be set</param>
        private static void SetReferencedVIName(ICollection<StaticVIReference> staticVIReferences, TextCommandParameter viNameParameter)
        {
            // A common value with no value means the selected references point to different
            // targets. An empty qualified name means none of them has a target. Both cases are
            // shown as italic placeholder text.
            var hasCommonTarget = staticVIReferences.Select(s => s.TargetName).TryGetCommonValue(out var commonTarget);
            if (!hasCommonTarget)
            {
                viNameParameter.Text = LocalizedStrings.StaticVIReference_ReferencedVI_Multiple;
                viNameParameter.Italicize = true;
            }
            else if (commonTarget == QualifiedName.Empty)
            {
                viNameParameter.Text = LocalizedStrings.StaticVIReference_ReferencedVI_None;
                viNameParameter.Italicize = true;
            }
            else
            {
                viNameParameter.Text = commonTarget.ToUserVisibleString();
                viNameParameter.Italicize = false;
            }
        }

        private IMethodCallTarget Target => StaticVIReference.ResolvedTarget;

        /// <summary>
        /// Double clicking the Shell is a short cut to open the vi selected
        /// </summary>
        /// <param name="sender">the sender of the double click</param>
        /// <param name="args">arguments describing the double click</param>
        private void HandleDoubleClick(object sender, ExecutedRoutedEventArgs args)
        {
            // Only a double-click whose original source is this node's own visual opens the
            // target, so double-clicks on child visuals such as the label or adornments do not
            // open it.
            if (Equals(args.OriginalSource, View.Visual))
            {
                OpenTarget();
            }
        }

        /// <summary>
        /// Configures this <see cref="StaticVIReference"/> by showing the VI selection dialog.
        /// </summary>
        /// <param name="parameter">Not used.</param>
        /// <param name="selection">The set of selected <see cref="IViewModel"/>s</param>
        /// <param name="host">A reference to the <see cref="ICompositionHost"/> (composition services)</param>
        /// <param name="site">The optional <see cref="DocumentEditSite"/>.</param>
        private static void OnConfigureStaticVIReference(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The dialog runs asynchronously and is not awaited. Retargeting happens later through
            // ConfigureSelectedNodes, and only targets that pass IsAccessibleFromActiveVIAsync are
            // offered.
            AsyncHelpers.IgnoreAwait(VIReferenceCommands.CreateTreeViewAndConfigureSelectedNodesAsync(selection, site, ConfigureSelectedNodes, IsAccessibleFromActiveVIAsync));
        }

        internal static void ConfigureSelectedNodes(IEnumerable<IViewModel> selection, Envoy selectedVIEnvoy)
        {
            var staticVIReferences = selection.GetSelectedModels<StaticVIReference>().ToList();
            // An empty selection is only reported. Execution then goes on, and First() will throw
            // on the empty collection.
            if (staticVIReferences.Count == 0)
            {
                Log.ReportErrorInternal(2249059741, "This method shouldn't have been called if there are no StaticVIReference nodes in selection");
            }

            var firstStaticVIRef = staticVIReferences.First();
            var transactionManager = firstStaticVIRef.TransactionManager;
            var transactionTitle = "Set static vi reference target"; //$NON-NLS-1$
            using (var tx = transactionManager.BeginTransaction(transactionTitle))
            {
                foreach (var vir in staticVIReferences)
                {
                    // Every selected reference gets the same relative dependency name, all inside
                    // one transaction, so a single undo reverts the whole retarget.
                    vir.TargetName = selectedVIEnvoy.MakeRelativeDependencyName();
                }

                tx.Commit();
            }
        }

        internal static async Task<bool> IsAccessibleFromActiveVIAsync(Envoy activeVIEnvoy, Envoy potentialTargetVIEnvoy)
        {
            // The access-scope check awaits two signature lookups. Because && short-circuits, it
            // runs only if the owning component already allows static access.
            bool isTargetAccessible =
                IsTargetAccessAllowedByOwningComponent(activeVIEnvoy, potentialTargetVIEnvoy)
                && await IsTargetAccessibleWithAccessScopeRestrictionsAsync(activeVIEnvoy, potentialTargetVIEnvoy);
            return isTargetAccessible;
        }

        private static bool IsTargetAccessAllowedByOwningComponent(Envoy activeVIEnvoy, Envoy potentialTargetVIEnvoy)
        {
            var envoyAccessibilityProvider = potentialTargetVIEnvoy.Host.GetSharedExportedValue<IEnvoyAccessibilityProvider>();
            return envoyAccessibilityProvider.IsStaticallyAccessible(activeVIEnvoy, potentialTargetVIEnvoy);
        }

        private static async Task<bool> IsTargetAccessibleWithAccessScopeRestrictionsAsync(Envoy activeVIEnvoy, Envoy potentialTargetVIEnvoy)
        {
            // Access scope is checked between the types that declare the two VIs, using the
            // target's absolute name and the active VI's relative name.
            var potentialTargetDeclaringType = (await potentialTargetVIEnvoy.GetTypeFromSignatureCacheAsync()).GetDeclaringType();
            var activeVIDeclaringType = (await activeVIEnvoy.GetTypeFromSignatureCacheAsync()).GetDeclaringType();

            var accessScopeVerifyResults = GTypeAccessScopeVerifier.VerifyAccessScope(
                potentialTargetDeclaringType, potentialTargetVIEnvoy.MakeAbsoluteQualifiedName(),
                activeVIDeclaringType, activeVIEnvoy.MakeRelativeDependencyName());
            return accessScopeVerifyResults == GTypeAccessScopeValidity.Valid;
        }

        #endregion

        #region IDesignerParent members
        public ReparentingStyle ReparentingStyle
        {
            // Dropping a call node onto this node never moves or resizes the node itself.
            get { return ReparentingStyle.NoMoveOrResize; }
        }

        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Only a single dropped item is accepted, and it must be a method call;
            // FinishPlacement depends on this when it takes the first item and casts it to
            // MocCommonMethodCall.
            return infos.Count() == 1 && infos.First().Element is MocCommonMethodCall;
        }

        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            return false;
        }

        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // There's nothing to add to this node - just delete the incoming node the next time FinishPlacement is called
        }

        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Children are never added to this node and CanRemoveChildren always returns false, so
            // removing or repositioning children is an invalid request.
            throw new InvalidOperationException();
        }

        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            throw new InvalidOperationException();
        }

        private bool ShouldDeleteNode(MovementSource nodeMovementSource)
        {
            switch (nodeMovementSource)
            {
                case MovementSource.BlockDiagramWithModelDrag:
                case MovementSource.BlockDiagramNextToLoop:
                case MovementSource.BlockDiagramNoDrag:
                case MovementSource.BlockDiagramAutoScroll:
                case MovementSource.Unknown:
                    return true;
                default:
                    return false;
            }
        }

        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            //If node is moved to enclosure, delete the incoming node
            ReparentingInformation incomingInformation = infos.First();
            var methodCall = (MocCommonMethodCall)incomingInformation.Element;
            // The target is copied from the dropped call node before the delete check, so the
            // reference is retargeted whether the incoming node is then removed or kept.
            StaticVIReference.TargetName = methodCall.Target;

            // For these block-diagram movement sources, and for an unknown source, the dropped
            // call node is removed from its diagram once its target has been taken over.
            if (ShouldDeleteNode(incomingInformation.MovementContext.MovementSource))
            {
                methodCall.OwningDiagram.RemoveNode(methodCall);
                return;
            }

            // When the node is kept, it is placed back at the point where the move started,
            // keeping the same offset between the pointer and its top-left corner that it had at
            // drag start.
            var snapOffset = incomingInformation.MovementContext.SnapHelper.StartOffset[(VIMethodCallViewModel)incomingInformation.ViewModel];
            var owningPanel = incomingInformation.EditControl.TryGetVisualForModel(methodCall.Owner);
            // If the owner has no visual in the edit control, the position is measured against the
            // edit panel instead.
            owningPanel = (owningPanel == PlatformVisual.NullVisual) ? incomingInformation.EditControl.EditPanel : owningPanel;
            var modelPosition = DesignerSurfaceProperties.TranslateToModelPosition(owningPanel, incomingInformation.MovementContext.InitialMovePoint.GetPosition(owningPanel));
            methodCall.TopLeft = modelPosition - snapOffset;
        }

        #endregion IDesignerParent members

        #region ICopyableElement members

        /// <summary>
        /// The replacement for the element when pasted is offset this much from its origin.
        /// </summary>
        /// <value>Desire to have it at the mouse pointer location for the post.</value>
        public SMPoint PastePositionOffset { get; private set; }

        #endregion ICopyableElement members
    }
}
