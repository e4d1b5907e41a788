/*
 * Presents a left or right shift register tunnel on a block diagram, choosing its layered images
 * from the paired left register's history depth and wiring shell commands to add history, remove
 * history and convert to plain tunnels. Each register view model reaches its pair through
 * LeftShiftRegister, so every drawing and command decision goes through the left register's
 * HistoryDepth, Connected flag and RightShiftRegister link. The four commands are static and
 * shared by every instance. They are offered in the editing context menu and in the configuration
 * pane's behavior group. Their static handlers map the shell selection, registers or their child
 * terminals, back to register view models and run each model change inside its own committed
 * transaction.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Accepts only left or right shift registers as its model. Left registers are vertically
    /// resizable and draw history-depth art, while right registers always draw as depth 1.
    /// </summary>
    public class ShiftRegisterViewModel : BorderNodeViewModel
    {
        /// <summary>
        /// Shell command used to add a new history to selected left/right shift registers.
        /// </summary>
        public static readonly ICommandEx AddHistoryCommand = new ShellSelectionRelayCommand(HandleAddHistory)
        {
            UniqueId = "ShiftRegisterViewModel.AddHistoryCommand",
            LabelTitle = LocalizedStrings.ShiftRegisterViewModel_AddHistoryCommandName
        };

        /// <summary>
        /// Shell command used to remove history from selected left/right shift registers.
        /// </summary>
        public static readonly ICommandEx RemoveHistoryCommand = new ShellSelectionRelayCommand(HandleRemoveHistory, HandleCanRemoveHistory)
        {
            UniqueId = "ShiftRegisterViewModel.RemoveHistoryCommand",
            LabelTitle = LocalizedStrings.ShiftRegisterViewModel_RemoveHistoryCommandName
        };

        /// <summary>
        /// Shell command used to convert selected left/right shift register tunnels to left/right tunnels.
        /// </summary>
        public static readonly ICommandEx ConvertToTunnelsCommand = new ShellSelectionRelayCommand(HandleConvertToTunnels, HandleCanConvertToTunnels)
        {
            UniqueId = "ShiftRegisterViewModel.ConvertToTunnelsCommand",
            LabelTitle = LocalizedStrings.ShiftRegisterViewModel_ConvertToTunnelsCommandName
        };

        /// <summary>
        /// The shell context menu command used to handle convert to tunnels.
        /// </summary>
        public static readonly ICommandEx ConvertToTunnelsContext = new ShellSelectionRelayCommand(HandleConvertToTunnels, HandleCanConvertToTunnels)
        {
            UniqueId = "ShiftRegisterViewModel.ConvertToTunnelsContext",
            LabelTitle = LocalizedStrings.ShiftRegisterViewModel_ConvertToTunnelsContextName,
            Weight = 0.6
        };

        /// <summary>
        /// Create a new instance of a <see cref="ShiftRegisterViewModel"/>.
        /// </summary>
        /// <param name="model"></param>
        public ShiftRegisterViewModel(Tunnel model)
            : base(model)
        {
            // Rejecting every other Tunnel type here is what lets LeftShiftRegister below cast to
            // RightShiftRegister without a type check.
            if (!(model is LeftShiftRegister) && !(model is RightShiftRegister))
            {
                throw new ArgumentException("ShiftRegisterViewModel can only be used with shift registers.");
            }
        }

        /// <summary>
        /// Returns the <see cref="LeftShiftRegister"/>.
        /// </summary>
        public LeftShiftRegister LeftShiftRegister
        {
            get 
            {
                // A left model is returned as is. A right model is cast and asked for its paired
                // left register, so both halves of a pair report the same LeftShiftRegister.
                return (Model as LeftShiftRegister) ?? ((RightShiftRegister) Model).LeftShiftRegister;
            }
        }

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                 // A right register yields null here, so isLeft is false and depth is forced to 1
                 // for it whatever the pair's history depth is.
                 LeftShiftRegister leftShiftRegister = Element as LeftShiftRegister;
                bool isLeft = leftShiftRegister != null;
                int depth = isLeft ? leftShiftRegister.HistoryDepth : 1;

                // Shared folder prefix, joined to each image name below to build the resource
                // path.
                string baseName = LocalizationHelpers.NotLocalized("Resources/Diagram/StructureTerminals/");

                // Depth 1 reuses the base class's background and foreground images instead of
                // building depth-specific layers.
                if (depth == 1)
                {
                    yield return BackgroundImageData;
                    yield return ForegroundImageData;
                }
                else if (depth == 2)
                {
                    // All three depth-2 layers share this slicing. The middle layer is stretched
                    // horizontally, while the bottom layer stays centered.
                    SMThickness slicing = new SMThickness(3, 0, 3, 0);
                    yield return new ViewModelImageData(this)
                    { 
                        Slicing = slicing,
                        ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + LocalizationHelpers.NotLocalized("ShiftReg_Depth2_Background")),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch
                    };
                    // Only the foreground and bottom layers carry MaskBrush. The background layer
                    // is drawn unmasked.
                    yield return new ViewModelImageData(this)
                    { 
                        Slicing = slicing,
                        MaskBrush = MaskBrush,
                        ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + LocalizationHelpers.NotLocalized("ShiftReg_Depth2")),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch
                    };
                    yield return new ViewModelImageData(this)
                    { 
                        Slicing = slicing,
                        MaskBrush = MaskBrush,
                        ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + LocalizationHelpers.NotLocalized("ShiftReg_Depth2_Bottom")),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                    };
                }
                else
                {
                    // Every depth other than 1 or 2 lands here, so for example a HistoryDepth of 4
                    // or 7 still uses the depth-3 images, with the middle layer filled and the
                    // bottom layer stretched and centered.
                    SMThickness slicing = new SMThickness(13, 10, 0, 10);
                    yield return new ViewModelImageData(this)
                    { 
                        Slicing = slicing,
                        SlicingStretchMode = SlicingStretchMode.Fill,
                        ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + LocalizationHelpers.NotLocalized("ShiftReg_Depth3_Background"))
                    };
                    yield return new ViewModelImageData(this)
                    { 
                        Slicing = slicing,
                        MaskBrush = MaskBrush,
                        SlicingStretchMode = SlicingStretchMode.Fill,
                        ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + LocalizationHelpers.NotLocalized("ShiftReg_Depth3")),
                    };
                    yield return new ViewModelImageData(this)
                    { 
                        Slicing = slicing,
                        MaskBrush = MaskBrush,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        SlicingStretchMode = SlicingStretchMode.Stretch,
                        ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + LocalizationHelpers.NotLocalized("ShiftReg_Depth3_Bottom"))
                    };
                }

                // The tunnel glyph is chosen by side only, not by depth, and is yielded after the
                // depth layers in every branch.
                string tunneledName;
                if (isLeft)
                {
                    tunneledName = LocalizationHelpers.NotLocalized("ShiftRegTunnel");
                }
                else
                {
                    tunneledName = LocalizationHelpers.NotLocalized("ShiftReg_Right");
                }
                // This closing image has no slicing or mask, so it keeps its own size and is
                // centered.
                yield return new ViewModelImageData(this)
                    { 
                        ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + tunneledName),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                    };
            }
        }

        /// <inheritdoc />
        public override bool Resizable
        {
            get
            {
                // Only left registers resize, which matches RenderData, where only a left register
                // can show more than one depth level.
                return Model is LeftShiftRegister;
            }
        }

        /// <inheritdoc />
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // Resizing is limited to the vertical axis, and a right register reports no
                // directions, consistent with Resizable.
                return Model is LeftShiftRegister ? ResizeDirections.Vertical : ResizeDirections.None;
            }
        }
 
        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // A DataType change also re-raises ForegroundImageData, because the depth-1 rendering
            // yields that image and bindings would otherwise keep the old one.
            if (propertyName == "DataType")
            {
                NotifyPropertyChanged("DataType");
                NotifyPropertyChanged("ForegroundImageData");
            }
        }

        /// <summary>
        /// Called when context menu event occurs.
        /// </summary>
        /// <param name="args">The exposed routed event args.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The history and conversion commands are added only when the menu request carries the
            // "Editing" binding keyword. Otherwise only the base class's items appear.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains(LocalizationHelpers.NotLocalized("Editing")))
            {
                args.Add(AddHistoryCommand);
                args.Add(RemoveHistoryCommand);
                // The context-menu variant of convert is a separate command instance with its own
                // label and weight but the same handlers. The separator that follows is placed
                // adjacent to it.
                args.Add(ConvertToTunnelsContext);
                args.Add(CommandHelpers.CreateAdjacentSeparator(ConvertToTunnelsContext, false));
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The nested using blocks scope the pane content and the behavior group, so the three
            // commands land inside that group and both scopes close when disposed.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                context.Add(ConvertToTunnelsCommand);
                context.Add(AddHistoryCommand);
                context.Add(RemoveHistoryCommand);
            }
        }

        #region Command Handlers

        /// <summary>
        /// Selection may hold the register itself or one of its child terminals; both are mapped to
        /// the register view model. Each left register is processed once, however many ways it
        /// was picked.
        /// </summary>
        private static void HandleAddHistory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A selected terminal counts only when its parent view model is a shift register view
            // model. It is then replaced by that parent so the rest of the handler deals only with
            // registers.
            IEnumerable<ShiftRegisterViewModel> terminals = selection.OfType<TerminalViewModel>()
                                                                     .Where(x => x.ParentViewModel is ShiftRegisterViewModel)
                                                                     .Select(x => x.ParentViewModel as ShiftRegisterViewModel);
            selection.OfType<ShiftRegisterViewModel>().Concat(terminals).GroupBy(vm => vm.LeftShiftRegister).Select(g => g.First()).ForEach(vm =>
            {
                // If AddHistory throws, the using disposes the transaction without reaching
                // Commit.
                using (var transaction = vm.TransactionManager.BeginTransaction("Add history"))
                {
                    vm.LeftShiftRegister.AddHistory();
                    transaction.Commit();
                }
            });
        }

        private static void HandleRemoveHistory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<ShiftRegisterViewModel> terminals = selection.OfType<TerminalViewModel>()
                                                                     .Where(x => x.ParentViewModel is ShiftRegisterViewModel)
                                                                     .Select(x => x.ParentViewModel as ShiftRegisterViewModel);
            // Grouping by the left register matters here too: if both halves of one pair are
            // selected, only one history level is removed instead of two.
            selection.OfType<ShiftRegisterViewModel>().Concat(terminals).GroupBy(vm => vm.LeftShiftRegister).Select(g => g.First()).ForEach(vm =>
            {
                using (var transaction = vm.TransactionManager.BeginTransaction("Remove history"))
                {
                    // Each register gets its own transaction, which is committed only after
                    // RemoveHistory returns.
                    vm.LeftShiftRegister.RemoveHistory();
                    transaction.Commit();
                }
            });
        }

        private static bool HandleCanRemoveHistory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<ShiftRegisterViewModel> terminals = selection.OfType<TerminalViewModel>()
                                                                     .Where(x => x.ParentViewModel is ShiftRegisterViewModel)
                                                                     .Select(x => x.ParentViewModel as ShiftRegisterViewModel);

            IEnumerable<ShiftRegisterViewModel> registers = selection.OfType<ShiftRegisterViewModel>().Concat(terminals);
            // An empty selection disables the command. Otherwise every selected register's left
            // half must have more than one history level, so removal never runs on a register
            // already at depth 1.
            return registers.Any() && registers.All(vm => vm.LeftShiftRegister.HistoryDepth > 1);
        }

        private static void HandleConvertToTunnels(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<ShiftRegisterViewModel> terminals = selection.OfType<TerminalViewModel>()
                                                                     .Where(x => x.ParentViewModel is ShiftRegisterViewModel)
                                                                     .Select(x => x.ParentViewModel as ShiftRegisterViewModel);
            // ToList fixes the selection mapping once before the loop starts changing the model.
            var registers = selection.OfType<ShiftRegisterViewModel>().Concat(terminals).ToList();
            registers.OfType<ShiftRegisterViewModel>().ForEach(vm =>
            {
                using (var transaction = vm.TransactionManager.BeginTransaction("Convert to tunnels"))
                {
                    // The call always goes through the left register to its right partner, so
                    // selecting either half converts the same pair.
                    vm.LeftShiftRegister.RightShiftRegister.ConvertToTunnels();
                    transaction.Commit();
                }
            });
        }

        private static bool HandleCanConvertToTunnels(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<ShiftRegisterViewModel> terminals = selection.OfType<TerminalViewModel>()
                                                                     .Where(x => x.ParentViewModel is ShiftRegisterViewModel)
                                                                     .Select(x => x.ParentViewModel as ShiftRegisterViewModel);
            var registers = selection.OfType<ShiftRegisterViewModel>().Concat(terminals).ToList();
            // With no register or register terminal in the selection, conversion is disabled.
            if (registers.Any())
            {
                // Each register qualifies only at history depth 1 and when the left half, or an
                // existing right partner, is connected. For example, a depth-2 register or a
                // depth-1 pair with neither side connected makes the whole selection fail.
                return registers.All(vm => (vm.LeftShiftRegister.HistoryDepth == 1 && (vm.LeftShiftRegister.Connected ||
                                                                                        (vm.LeftShiftRegister.RightShiftRegister != null &&
                                                                                         vm.LeftShiftRegister.RightShiftRegister.Connected))));
            }
            return false;
        }

        #endregion
    }
}
