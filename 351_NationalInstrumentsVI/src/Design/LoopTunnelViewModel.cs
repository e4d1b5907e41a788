/*
 * Presents a loop tunnel on a block diagram and lets the user change how it passes data across the
 * loop border. Each mode flag (auto-index, last value, concatenating, conditional) is read from
 * the LoopTunnel model and written inside its own named transaction. Static shell commands route
 * through private handlers to the Process methods, which apply the change through those setters.
 * The context menu and the configuration pane are both built from the model's CanSet and CanToggle
 * answers. The foreground and background images are picked from the current mode flags and the
 * tunnel's docking side.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.VI.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for LoopTunnel
    /// </summary>
    public class LoopTunnelViewModel : TunnelViewModel
    {
        #region Auto Index

        /// <summary>
        /// If the tunnel has AutoIndex. When set, the AutoIndex gets persisted in the transaction.
        /// </summary>
        public bool AutoIndex
        {
            // Reads the flag through GetProperty and casts it to a nullable bool, so
            // ConvertToDefault can turn the nullable result into the plain bool the property
            // returns.
            get { return this.ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.AutoIndex)); }
            set
            {
                // Each assignment opens its own transaction, labelled with the resource string for
                // this edit, so one set is one undoable step.
                using (var transaction = this.TransactionManager.BeginTransaction(VIDiagram.LoopTunnel_UpdateAutoIndex))
                {
                    // The lambda runs against the LoopTunnel model through Execute; the change is
                    // persisted only when Commit is reached before the using block disposes the
                    // transaction.
                    Execute<LoopTunnel>(model => model.AutoIndex = value);
                    transaction.Commit();
                }
            }
        }
        
        #endregion

        #region Last Value

        /// <summary>
        /// If the tunnel is LastValue. When set, the LastValue gets persisted in the transaction.
        /// </summary>
        public bool LastValue
        {
            // Same read path as AutoIndex: the nullable model value is converted to a plain bool
            // by ConvertToDefault.
            get { return this.ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.LastValue)); }
            set
            {
                // A separate transaction label lets this edit be told apart from the other mode
                // changes.
                using (var transaction = this.TransactionManager.BeginTransaction(VIDiagram.LoopTunnel_UpdateLastValue))
                {
                    Execute<LoopTunnel>(model => model.LastValue = value);
                    transaction.Commit();
                }
            }
        }
        
        #endregion

        #region Concatenating

        /// <summary>
        /// If the tunnel is Concatenating. When set, the Concatenating gets persisted in the transaction.
        /// </summary>
        public bool Concatenating
        {
            // Read the same way as the other mode flags, through GetProperty and ConvertToDefault.
            get { return this.ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.Concatenating)); }
            set
            {
                // As with the other flags, the model is changed and committed inside one
                // transaction per assignment.
                using (var transaction = this.TransactionManager.BeginTransaction(VIDiagram.LoopTunnel_UpdateConcatenating))
                {
                    Execute<LoopTunnel>(model => model.Concatenating = value);
                    transaction.Commit();
                }
            }
        }
        #endregion

        #region Model Conditional Properties
        /// <summary>
        /// True if the Tunnel mode can be set to AutoIndex
        /// </summary>
        public virtual bool CanSetAutoIndex
        {
            // Virtual, so a derived view model can override the answer; the context menu, the
            // configuration pane and HandleCanAutoIndex all gate the auto-index command on this
            // value.
            get { return ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.CanSetAutoIndex)); }
        }
        
        /// <summary>
        /// True if the Tunnel mode can be set to Concatenating
        /// </summary>
        public virtual bool CanSetConcatenating
        {
            // Used by the menu count in OnCreateContextMenu and by the radio-group test in
            // CreateCommandContent.
            get { return ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.CanSetConcatenating)); }
        }

        /// <summary>
        /// True if the Tunnel mode can be set to LastValue
        /// </summary>
        public virtual bool CanSetLastValue
        {
            // Also gates the checked state in HandleCanReplaceWithLastValueTunnel, so a tunnel
            // that cannot use last value never shows that option as checked.
            get { return ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.CanSetLastValue)); }
        }

        /// <summary>
        /// True if the Tunnel can be replaced with a shift register
        /// </summary>
        public virtual bool CanChangeToShiftRegister
        {
            // Both shift-register commands check this through HandleCanReplaceWithShiftRegister,
            // and the menu and pane only add them when it is true.
            get { return ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.CanChangeToShiftRegister)); }
        }

        #endregion
        
        /// <summary>
        /// Command group for choosing the mode of the tunnel
        /// </summary>
        public static readonly ICommandEx TunnelModeCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_AppendMode,
            UniqueId = "NI.VIDiagramNodeCommands:LoopStopOrContinueOrInfinite",
            UIType = "choice"
        };

        /// <summary>
        /// Toggles the AutoIndex of the loop tunnel
        /// </summary>
        public static readonly ICommandEx AutoIndexCommand = new ShellSelectionRelayCommand(HandleAutoIndex, HandleCanAutoIndex)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.AutoIndexCommand",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_AutoIndex,
            UIType = "toggle",
            Weight = 0.75
        };

        /// <summary>
        /// Toggles the AutoIndex of the loop tunnel
        /// </summary>
        public static readonly ICommandEx AutoIndexCommandRightRail = new ShellSelectionRelayCommand(HandleAutoIndex, HandleCanAutoIndex)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.AutoIndexCommandRightRail",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_AutoIndex,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/AutoIndexTunnel16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/AutoIndexTunnel32x32.png"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Replace the LoopTunnel with a ShiftRegister
        /// </summary>
        public static readonly ICommandEx ReplaceWithShiftRegisterCommand = new ShellSelectionRelayCommand(HandleReplaceWithShiftRegister, HandleCanReplaceWithShiftRegister)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithShiftRegisterCommand",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_ReplaceWithShiftRegister,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ReplaceWithShiftRegister_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ReplaceWithShiftRegister_32x32.png"),
            Weight = .1,
        };
        
        /// <summary>
        /// Replace the LoopTunnel with a ShiftRegister
        /// </summary>
        public static readonly ICommandEx ReplaceWithShiftRegisterContext = new ShellSelectionRelayCommand(HandleReplaceWithShiftRegister, HandleCanReplaceWithShiftRegister)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithShiftRegisterContext",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_ChangeToShiftRegister,
            Weight = 0.8,
        };

        /// <summary>
        /// Toggles the Concatenating state of the loop tunnel
        /// </summary>
        public static readonly ICommandEx ReplaceWithConcatenatingTunnel = new ShellSelectionRelayCommand(HandleReplaceWithConcatenatingTunnel, HandleCanReplaceWithConcatenatingTunnel)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithConcatenatingTunnel",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_Concatenating,
            UIType = "toggle",
            Weight = .5
        };

        /// <summary>
        /// Toggles the Concatenating state of the loop tunnel
        /// </summary>
        public static readonly ICommandEx ReplaceWithConcatenatingTunnelRightRail = new ShellSelectionRelayCommand(HandleReplaceWithConcatenatingTunnel, HandleCanReplaceWithConcatenatingTunnel)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithConcatenatingTunnelRightRail",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_Concatenating,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConcatenatingTunnel_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConcatenatingTunnel_32x32.png"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Toggles the Last Value state of the loop tunnel
        /// </summary>
        public static readonly ICommandEx ReplaceWithLastValueTunnel = new ShellSelectionRelayCommand(HandleReplaceWithLastValueTunnel, HandleCanReplaceWithLastValueTunnel)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithLastValueTunnel",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_LastValue,
            UIType = "toggle",
            Weight = .25
        };

        /// <summary>
        /// Toggles the Last Value state of the loop tunnel
        /// </summary>
        public static readonly ICommandEx ReplaceWithLastValueTunnelRightRail = new ShellSelectionRelayCommand(HandleReplaceWithLastValueTunnel, HandleCanReplaceWithLastValueTunnel)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithLastValueTunnelRightRail",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_LastValue,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/LastValueTunnel_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/LastValueTunnel_32x32.png"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Toggles the IsConditional state of the loop tunnel
        /// </summary>
        public static readonly ICommandEx ToggleConditionalTunnel = new ShellSelectionRelayCommand(HandleToggleConditionalTunnel, HandleCanToggleConditionalTunnel)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithConditionalTunnel",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_ConditionalOutput,
            UIType = "toggle",
            Weight = .7
        };

        /// <summary>
        /// Toggles the IsConditional state of the loop tunnel
        /// </summary>
        public static readonly ICommandEx ToggleConditionalTunnelRightRail = new ShellSelectionRelayCommand(HandleToggleConditionalTunnel, HandleCanToggleConditionalTunnel)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopTunnel.ReplaceWithConditionalTunnelRightRail",
            LabelTitle = LocalizedStrings.LoopTunnelViewModel_ConditionalOutput,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConditionalTunnel_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConditionalTunnel_32x32.png"),
            UIType = "checkBox"
        };

        /// <summary>
        /// Constructor for LoopTunnelViewModel
        /// </summary>
        /// <param name="model"></param>
        public LoopTunnelViewModel(LoopTunnel model)
            : base(model)
        {
        }

        /// <summary>
        /// The LoopTunnel model of this view model
        /// </summary>
        public LoopTunnel LoopTunnel
        {
            // The cast assumes Element is the LoopTunnel passed to the constructor.
            get { return (LoopTunnel)Element; }
        }


        /// <summary><see cref="NationalInstruments.Controls.BaseGraphicViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Conditional tunnels are checked first, so their images take precedence over the
            // plain mode images; within each branch AutoIndex is tested before Concatenating.
            get
            {
                if (IsConditional)
                {
                    if (AutoIndex)
                    {
                        return new ResourceUri(typeof (MocCommonResource),
                            "Resources/Diagram/StructureTerminals/ConditionalTunnelAutoIndex");
                    }
                    if (Concatenating)
                    {
                        return new ResourceUri(typeof (MocCommonResource),
                            "Resources/Diagram/StructureTerminals/ConditionalTunnelConcatenating");
                    }
                    // Any conditional tunnel that is neither auto-indexing nor concatenating gets
                    // the last-value conditional image.
                    return new ResourceUri(typeof (MocCommonResource),
                        "Resources/Diagram/StructureTerminals/ConditionalTunnelLastValue");
                }
                else
                {
                    if (AutoIndex)
                    {
                        // Any docking other than Top or Bottom gets the side image; for example a
                        // tunnel docked on the left wall of the loop gets ArrayTunnel, and one
                        // docked on the bottom gets ArrayTunnelTopBottom.
                        if (Tunnel.Docking != BorderNodeDocking.Top && Tunnel.Docking != BorderNodeDocking.Bottom)
                        {
                            return new ResourceUri(typeof (MocCommonResource),
                                "Resources/Diagram/StructureTerminals/ArrayTunnel");
                        }
                        else
                        {
                            return new ResourceUri(typeof (MocCommonResource),
                                "Resources/Diagram/StructureTerminals/ArrayTunnelTopBottom");
                        }
                    }
                    else if (Concatenating)
                    {
                        // Uses the same docking split as the auto-index case, so concatenating
                        // tunnels on the top or bottom border get their own image.
                        if (Tunnel.Docking != BorderNodeDocking.Top && Tunnel.Docking != BorderNodeDocking.Bottom)
                        {
                            return new ResourceUri(typeof (MocCommonResource),
                                "Resources/Diagram/StructureTerminals/ConcatenatingTunnel");
                        }
                        else
                        {
                            return new ResourceUri(typeof (MocCommonResource),
                                "Resources/Diagram/StructureTerminals/ConcatenatingTunnelTopBottom");
                        }
                    }
                    // A tunnel that is not conditional, auto-indexing or concatenating falls back
                    // to the base tunnel image.
                    return base.ForegroundUri;
                }
            }
        }

        /// <inheritdoc />
        protected override ResourceUri BackgroundUri
        {
            get
            {
                // Only conditional tunnels swap in their own background; all other modes keep the
                // base background.
                if (IsConditional)
                {
                    return new ResourceUri(typeof (VIResourceKey), "Design/Resources/ConditionalTunnel_Background");
                }
                return base.BackgroundUri;
            }
        }

        /// <summary><see cref="NationalInstruments.Controls.BaseGraphicViewModel.ForegroundImageData"/></summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                // Starts from the base image layout and changes it only for auto-indexing or
                // conditional tunnels.
                var nineGridData = base.ForegroundImageData;
                if (AutoIndex || IsConditional)
                {
                    // A default thickness means no nine-grid slicing, so the image is placed
                    // centred horizontally and at the top instead of being stretched;
                    // concatenating and last-value tunnels keep the base layout.
                    nineGridData.Slicing = default (SMThickness);
                    nineGridData.HorizontalAlignment = HorizontalAlignment.Center;
                    nineGridData.VerticalAlignment = VerticalAlignment.Top;
                }
                return nineGridData;
            }
        }

        /// <summary>
        /// If the tunnel is conditional. When set, the IsConditional gets persisted in the transaction.
        /// </summary>
        public bool IsConditional
        {
            get { return this.ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.IsConditional)); }
            set
            {
                using (var transaction = this.TransactionManager.BeginTransaction(VIDiagram.LoopTunnel_UpdateIsConditional))
                {
                    Execute<LoopTunnel>(model => model.IsConditional = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// True if the tunnel can take the model into the conditional state
        /// </summary>
        public virtual bool CanToggleConditionalTunnel
        {
            get { return this.ConvertToDefault((bool?)GetProperty((LoopTunnel model) => model.CanToggleConditionalTunnel)); }
        }
        
        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handler runs first, and only the three names listed below are raised again
            // from this view model.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "TunnelMode" || propertyName == "AutoIndex" || propertyName == "IsConditional")
            {
                NotifyPropertyChanged(propertyName);
                // ForegroundImageData depends on AutoIndex and IsConditional, so bindings to it
                // must refresh whenever either of those changes.
                NotifyPropertyChanged("ForegroundImageData");
            }

        }

        /// <summary>
        /// Adds a submenu to select whether an output tunnel should auto-index, concatenate, or return the last value.
        /// </summary>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Items are added only while editing and only when this view model is the source of
            // the menu, so with several tunnels selected the menu is built once rather than once
            // per tunnel.
            base.OnCreateContextMenu(args);
            if (args.CurrentKeywords.Contains((BindingKeyword)"Editing") && (args.ViewModelSource == this))
            {
                var menuItem = (ICommandEx) new ShellCommandInstance(TunnelModeCommand) {LabelTitle = LocalizedStrings.LoopTunnelViewModel_AppendMode};
                // The menu reflects the first loop tunnel in the selection, which need not be this
                // view model; with no loop tunnel selected nothing further is added.
                var viewModel = args.Selection.OfType<LoopTunnelViewModel>().FirstOrDefault();
                if (viewModel == null) return;

                // Counts how many of the three modes are allowed; for example, with auto-index and
                // last value allowed but not concatenating the count is 2, so the modes go into
                // the submenu.
                var multiMode = (viewModel.CanSetAutoIndex ? 1 : 0) +
                                (viewModel.CanSetConcatenating ? 1 : 0) +
                                (viewModel.CanSetLastValue ? 1 : 0);
                // With zero or one allowed mode a submenu would be pointless, so any mode item is
                // placed directly on the root menu.
                if (multiMode <= 1)
                {
                    menuItem = MenuPathCommands.RootMenu;
                }

                if (viewModel.CanChangeToShiftRegister)
                {
                    // The shift-register item and its separator are added before the mode items.
                    args.Add(ReplaceWithShiftRegisterContext);
                    args.Add(CommandHelpers.CreateAdjacentSeparator(ReplaceWithShiftRegisterContext, false));
                }

                if (viewModel.CanSetAutoIndex)
                {
                    // The per-menu weights 0.1, 0.2 and 0.3 order the submenu as auto-index, last
                    // value, concatenating, replacing the weights on the static commands.
                    args.Add(new ShellCommandInstance(AutoIndexCommand) { PopupMenuParent = menuItem, Weight = 0.1,
                        LabelTitle = LocalizedStrings.LoopTunnelViewModel_AutoIndex });
                }

                if (viewModel.CanSetConcatenating)
                {
                    args.Add(new ShellCommandInstance(ReplaceWithConcatenatingTunnel) { PopupMenuParent = menuItem,
                        Weight = 0.3, LabelTitle = LocalizedStrings.LoopTunnelViewModel_Concatenating });
                }

                if (viewModel.CanSetLastValue)
                {
                    args.Add(new ShellCommandInstance(ReplaceWithLastValueTunnel) { PopupMenuParent = menuItem, Weight = 0.2,
                        LabelTitle = LocalizedStrings.LoopTunnelViewModel_LastValue });
                }

                if (viewModel.CanToggleConditionalTunnel)
                {
                    // The conditional toggle is added as the static command itself, at the root
                    // and with its own weight, outside the mode submenu.
                    args.Add(ToggleConditionalTunnel);
                }
            }
        }

        internal void ProcessAutoIndex()
        {
            // An output tunnel is set to auto-index rather than toggled, so choosing it again from
            // the radio group leaves it on; an input tunnel toggles, for example from true to
            // false.
            if (LoopTunnel.PrimaryOuterTerminal.Direction == Direction.Output)
            {
                AutoIndex = true;
            }
            else
            {
                AutoIndex = !AutoIndex;
            }
        }
        
        private static void HandleAutoIndex(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Each selected loop tunnel is changed through the AutoIndex setter, so each gets its
            // own transaction.
            selection.OfType<LoopTunnelViewModel>().ForEach(vm => vm.ProcessAutoIndex());
        }

        private static bool HandleCanAutoIndex(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The selection is copied into a list because it is enumerated twice, once for the
            // checked state and once for the enabled result.
            var selectedViewModels = selection.ToList();
            if (parameter is ICheckableCommandParameter checkedParameter)
            {
                // Shown as checked only if every selected loop tunnel auto-indexes; if the
                // selection holds no loop tunnel, All returns true for both tests.
                checkedParameter.IsChecked =
                    selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.AutoIndex));
            }

            return selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.CanSetAutoIndex));
        }

        /// <summary>
        /// Replaces the tunnel with a shift register, or starts matching it with another tunnel.
        /// </summary>
        public void ProcessReplaceWithShift()
        {
            // With a single view model, and another loop tunnel on the same loop whose outer
            // terminal runs the opposite way, the user is asked to pick a partner tunnel instead
            // of converting at once.
            if (IsSingleViewModel && LoopTunnel.Loop.BorderNodes.OfType<LoopTunnel>().Any(t => t != LoopTunnel && !(t.PrimaryOuterTerminal.Direction == LoopTunnel.PrimaryOuterTerminal.Direction)))
            {
                var matchView = new ShiftRegisterMatchToolViewModel();
                // The match tool takes over from here, and the method returns without opening a
                // transaction.
                matchView.Begin(EditControl, LoopTunnel);
                return;
            }
            using (var transaction = TransactionManager.BeginTransaction(VIDiagram.LoopTunnel_ReplaceWithShift))
            {
                // Without a partner to pair with, the tunnel is converted directly inside one
                // transaction.
                Execute<LoopTunnel>(model => model.ConvertToShiftRegister(true));
                transaction.Commit();
            }
        }
        
        private static void HandleReplaceWithShiftRegister(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected loop tunnel is processed; the null-conditional call makes a
            // selection without one a no-op.
            var vm = selection.OfType<LoopTunnelViewModel>().FirstOrDefault();
            vm?.ProcessReplaceWithShift();
        }

        private static bool HandleCanReplaceWithShiftRegister(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var vm = selection.OfType<LoopTunnelViewModel>().FirstOrDefault();
            // The enabled state also depends only on that first loop tunnel.
            return vm != null && vm.CanChangeToShiftRegister;
        }

        /// <inheritdoc /> 
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is added first, and the tunnel's controls follow inside the
            // behaviour group of the configuration pane.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    if (CanChangeToShiftRegister)
                    {
                        context.Add(ReplaceWithShiftRegisterCommand);
                    }
                    // The radio group appears when last value or concatenating is allowed.
                    // When only auto-index can be set, it is shown as a single checkbox.
                    // If none of the three modes can be set, no mode control appears.
                    if (CanSetLastValue || CanSetConcatenating)
                    {

                        // TunnelModeCommand has no handlers of its own; here it only names the
                        // radio group that holds the mode buttons.
                        using (context.AddGroup(TunnelModeCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                        {

                            // Within the radio group the buttons are added in the order
                            // auto-index, last value, concatenating, each only when the model
                            // allows that mode.
                            if (CanSetAutoIndex)
                            {
                                context.Add(AutoIndexCommandRightRail);
                            }
                            if (CanSetLastValue)
                            {
                                context.Add(ReplaceWithLastValueTunnelRightRail);
                            }
                            if (CanSetConcatenating)
                            {
                                context.Add(ReplaceWithConcatenatingTunnelRightRail);
                            }
                        }
                    }
                    else if (CanSetAutoIndex)
                    {
                        // Auto-index as the only allowed mode uses the checkbox factory, so it
                        // shows as an on/off control rather than a one-button radio group.
                        context.Add(AutoIndexCommandRightRail, CheckBoxFactory.ForConfigurationPane);
                    }                   
                    if (CanToggleConditionalTunnel)
                    {
                        // The conditional checkbox stays outside the mode group and is shown
                        // whenever the model allows the toggle.
                        context.Add(ToggleConditionalTunnelRightRail);
                    }
                }
            }
        }

        private static bool HandleCanReplaceWithConcatenatingTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Follows the same pattern as HandleCanAutoIndex: checked only when every selected
            // loop tunnel concatenates, enabled only when each one allows it.
            var selectedViewModels = selection.ToList();
            if (parameter is ICheckableCommandParameter checkedParameter)
            {
                checkedParameter.IsChecked =
                    selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.Concatenating));
            }

            return selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.CanSetConcatenating));
        }

        private static void HandleReplaceWithConcatenatingTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Each selected tunnel sets its flag through its own transaction.
            selection.OfType<LoopTunnelViewModel>().ForEach(vm => vm.ProcessConcatenating());
        }

        internal void ProcessConcatenating()
        {
            // Sets the flag rather than toggling it, so invoking the command on a concatenating
            // tunnel leaves it concatenating.
            Concatenating = true;
        }

        private static bool HandleCanReplaceWithLastValueTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var selectedViewModels = selection.ToList();
            if (parameter is ICheckableCommandParameter checkedParameter)
            {
                // The checked test also requires CanSetLastValue, so a tunnel that reports last
                // value while that mode cannot be set does not make the item appear checked.
                checkedParameter.IsChecked =
                    selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.CanSetLastValue && vm.LastValue));
            }

            // Enabled only when every selected loop tunnel can be set to last value.
            return selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.CanSetLastValue));
        }

        private static void HandleReplaceWithLastValueTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Each selected tunnel is updated one at a time, in its own transaction.
            selection.OfType<LoopTunnelViewModel>().ForEach(vm => vm.ProcessLastValue());
        }

        internal void ProcessLastValue()
        {
            // Like ProcessConcatenating, this sets the flag rather than toggling it, to match the
            // radio-button behaviour.
            LastValue = true;
        }

        private static bool HandleCanToggleConditionalTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Checked only if every selected loop tunnel is conditional, and enabled only if each
            // one can toggle.
            var selectedViewModels = selection.ToList();
            if (parameter is ICheckableCommandParameter checkedParameter)
            {
                checkedParameter.IsChecked =
                    selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.IsConditional));
            }

            return selectedViewModels.OfType<LoopTunnelViewModel>().All(vm => vm.ConvertToDefault(vm.CanToggleConditionalTunnel));
        }

        private static void HandleToggleConditionalTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Each tunnel flips its own state, so a mixed selection is not forced to one value:
            // conditional tunnels turn off and the others turn on.
            selection.OfType<LoopTunnelViewModel>().ForEach(vm => vm.ProcessToggleConditionalTunnel());
        }

        /// <summary>
        /// Toggles the conditional state of the tunnel
        /// </summary>
        public void ProcessToggleConditionalTunnel()
        {
            // Reads the current value and writes its inverse through the setter, which commits the
            // change in its own transaction.
            IsConditional = !IsConditional;
        }
    }
}
