/*
 * Acts as the editor view model for a data port node. It draws the port as a three-layer image
 * that is mirrored for input and output. It builds configuration-pane commands for direction,
 * connector-pane state, representation and design throughput, and it forwards selection to the
 * port's label. The constructor subscribes to the port, its terminal and the diagram model, and
 * ModelPropertyChanged turns their changes into property notifications and re-renders. The
 * commands are static and shared by all instances, so each handler acts on the current selection
 * rather than on one view model. DataType changes go through a user transaction and then refresh
 * the visuals.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using LocalizedStrings = NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Base implementation of the view model for the <see cref="SourceModel.DataPort"/> class.
    /// </summary>
    public class DataPortViewModel : DataInitializationContextViewModel
    {
        #region Shared Members

        /// <summary>
        /// Prefix passed to GenerateUniqueCommandId for every command declared here, so all their
        /// ids share one namespace.
        /// </summary>
        private static readonly string _commandPrefix = "DataPort".NotLocalized();
        /// <summary>
        /// Handed to the representation group in CreateCommandContent; its handler,
        /// UpdateDataTypeCommand, decides for the whole selection.
        /// </summary>
        private static readonly DataTypeCommand _dataTypeCommand = new DataTypeCommand(UpdateDataTypeCommand);

        /// <summary>
        /// Group header that wraps the design throughput editor in CreateCommandContent.
        /// </summary>
        private static readonly ICommandEx _designConstraintsGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.DataPortViewModel_DesignConstraints_Label,
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "DesignConstraintsGroup"),
            Weight = 0.45,
        };

        /// <summary>
        /// Header of the radio-button group that holds ChangeToInputCommand and
        /// ChangeToOutputCommand, so the two appear as one exclusive choice.
        /// </summary>
        private static readonly ICommandEx _directionGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.DataPortViewModel_Direction_Label,
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "DirectionGroup"),
            Weight = .1,
        };

        /// <summary>
        /// Its execute handler is a no-op. Its can-execute handler mirrors IsOnConnectorPane into
        /// the checkbox value and then returns false, so the box shows the model state but cannot
        /// be toggled from here.
        /// </summary>
        private static readonly ICommandEx _onConnectorPaneCommand = new ShellSelectionRelayCommand(
            ShellDocumentCommandHelpers.HandleNoop,
            CanPutOnConnectorPane)
        {
            UIType = "checkBox",
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "OnConnectorPane"),
            LabelTitle = LocalizedStrings.DataPortViewModel_OnConnectorPane_Label,
        };

        /// <summary>
        /// The <see cref="ICommandEx"/> that changes a <see cref="PortBase"/> to an input.
        /// </summary>
        public static readonly ICommandEx ChangeToInputCommand = new ShellSelectionRelayCommand(OnChangeToInputPort, CanChangeToInputPort)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ChangeToInput"),
            LabelTitle = LocalizedStrings.DataPortViewModel_ChangeToInput_Label,
            UIType = "toggle",
            LargeImageSource =
            ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToRead_32x32.png"),
            SmallImageSource =
            ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToRead_16x16.png"),
        };

        /// <summary>
        /// The <see cref="ICommandEx"/> that changes a <see cref="PortBase"/> to an output.
        /// </summary>
        public static readonly ICommandEx ChangeToOutputCommand = new ShellSelectionRelayCommand(OnChangeToOutputPort, CanChangeToOutputPort)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ChangeToOutput"),
            LabelTitle = LocalizedStrings.DataPortViewModel_ChangeToOutput_Label,
            UIType = "toggle",
            LargeImageSource =
            ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToWrite_32x32.png"),
            SmallImageSource =
                ResourceHelpers.LoadBitmapImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToWrite_16x16.png"),
        };

        /// <summary>
        /// The <see cref="ICommandEx"/> that edits the design throughput of a <see cref="DataPort"/>.
        /// </summary>
        public static readonly ICommandEx DesignThroughputCommand = new ShellSelectionRelayCommand(OnExecuteDesignThroughput, CanExecuteDesignThroughput)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "Throughput"),
            LabelTitle = LocalizedStrings.DataPortViewModel_Throughput_Label,
            LargeImageSource =
                ResourceHelpers.LoadBitmapImage(typeof(DataPortViewModel), "Editor/Resources/Throughput_32x32.png"),
            SmallImageSource =
                ResourceHelpers.LoadBitmapImage(typeof(DataPortViewModel), "Editor/Resources/Throughput_16x16.png"),
        };

        /// <summary>
        /// Constructs a new <see cref="DataPortViewModel"/> object for the <see cref="SourceModel.DataPort"/>.
        /// </summary>
        /// <param name="node">The <see cref="SourceModel.DataPort"/>.</param>
        public DataPortViewModel(PortBase node) : base(node, node.DataInitialization, LocalizedStrings.DataPortViewModel_SimulationData_Group_Label, true, true, true)
        {
            // All three subscriptions are needed because ModelPropertyChanged reacts to changes on
            // the port itself and on its terminal. Without the terminal subscription, type and
            // direction changes would not redraw the node.
            PortBaseNode.AddObserver(this);
            PortBaseNode.Terminal.AddObserver(this);
            PortBaseNode.DspDiagramModel.AddObserver(this);
        }

        /// <summary>
        /// Maps model changes to view notifications. A throughput change on this port raises the
        /// Throughput property. A data type or direction change on the terminal rebuilds the
        /// visuals and invalidates the render.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base class handles its own properties first; the checks below only add to that.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // ReferenceEquals limits this to this port's own changes, since the same handler also
            // receives terminal and diagram model changes.
            if (ReferenceEquals(modelElement, PortBaseNode)
                && propertyName.Equals(PortBase.ThroughputInSamplesPerSecondPropertyName))
            {
                NotifyPropertyChanged(SharedPropertyNames.ThroughputPropertyName);
            }

            if (ReferenceEquals(modelElement, PortBaseNode.Terminal))
            {
                if (propertyName.Equals(SharedPropertyNames.DataTypePropertyName)
                    || propertyName.Equals(SharedPropertyNames.DirectionPropertyName))
                {
                    // The direction decides which background, mask and margins RenderData uses,
                    // and the data type decides the glyph and brush. Both must therefore be
                    // re-read and redrawn.
                    NotifyVisualsChanged();
                    InvalidateRender();
                }
            }
        }

        public override bool CanChangeLabelLocation => true;

        public override bool CanChangeTemplate => false;

        #endregion

        /// <summary>
        /// Selecting the port also selects its label when a label view model exists. The returned
        /// hard-selection flag then comes from the label; otherwise it is the base result.
        /// </summary>
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            bool hardSelected = base.Select(mode, source, elementSelection, position);

            if (EditControl.TryGetViewModelForModel(Model.Label) is IElementViewModel label)
            {
                hardSelected = label.Select(mode, source, elementSelection, position);
            }

            return hardSelected;
        }

        /// <summary>
        /// Mirrors Select: deselects the port, then its label if the edit control has a view model
        /// for it.
        /// </summary>
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
            EditControl.TryGetViewModelForModel(Model.Label)?.Deselect(wasHardSelected, deselectSoftSelectionOnly);
        }

        /// <summary>
        /// Passes true only for input ports, so the data initialization commands appear only on
        /// inputs. The array, representation and throughput entries are then added inside a second
        /// configuration pane block.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            CreateCommonCommandContent(context, PortBaseNode.Direction == Direction.Input);

            using (context.AddConfigurationPaneContent())
            {
                AddArrayConfigurationCommandsIfNeeded(context);
                ViewModelUtilities.AddRepresentationGroup(context, this, InnerType, _dataTypeCommand);

                using (context.AddGroup(_designConstraintsGroupCommand))
                {
                    // The numeric box is limited to 0 to 1000 and shows millions of samples per
                    // second. This matches the divide by 1e6 and the clamp at 1000 in the
                    // throughput handlers.
                    context.Add(
                        DesignThroughputCommand,
                        new NumericTextBoxFactory(PFTypes.Double, new NationalInstruments.Controls.Range<double>(0,1000)));
                }
            }
        }

        /// <summary>
        /// Builds the header and the behavior, visual style and documentation groups. It is
        /// protected so derived view models can reuse this layout and add their own entries.
        /// </summary>
        protected void CreateCommonCommandContent(ICommandPresentationContext context, bool addDataInitializationCommands)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                AddConfigurationPanelHeaderContent(context);
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    ViewModelUtilities.AddRadioButtonGroup(
                        context,
                        _directionGroupCommand,
                        ChangeToInputCommand,
                        ChangeToOutputCommand);

                    context.Add(_onConnectorPaneCommand);
                }

                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(NodeCommands.ToggleLabelVisibleCommand);

                    context.Add(
                        NodeCommands.LabelPositionCommand,
                        ChoiceComboBoxFactory.ForConfigurationPane);

                    context.Add(NodeCommands.AutoSizeLabelCommand);
                }

                using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPane))
                {
                    context.Add(NationalInstruments.ContextualHelp.HelpCommonHelpers.ContextHelpNoToggleCommand);

                    context.Add(NationalInstruments.ContextualHelp.HelpCommonHelpers.ReferenceHelpCommand);
                }

                // The caller decides this; CreateCommandContent passes true only for input ports.
                if (addDataInitializationCommands)
                {
                    AddDataInitializationCommandContent(context);
                }
            }
        }

        // VISIBLE VIEWMODEL SECTION
        public override IEnumerable<NineGridData> IconData => ViewModelUtilities.CompositeIconImage(this.RenderData);

        /// <summary>
        /// Yields three layers in order: a background stretched across the auto-sized width, a mask
        /// tinted with DataTypeBrush, and the data type glyph centred vertically. Input and output
        /// use mirrored geometry.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var style = new ViewModelImageData(this) { HorizontalAlignment = HorizontalAlignment.Stretch };
                var maskImage = new ViewModelImageData(this) { MaskBrush = DataTypeBrush };
                // The glyph is fetched for the current zoom, so it changes when the editor zoom
                // changes.
                NineGridData foregroundImage = Host.GetSharedExportedValue<StockDiagramUIResources>()
                    .GetDataTypeGlyph(this, DataType, EditControl.WindowZoom, SupportedImageResolutions);
                foregroundImage.VerticalAlignment = VerticalAlignment.Center;

                // For an input, the mask sits on the right and the wider 17-unit slice and 13-unit
                // glyph margin are on the right. The output branch swaps both to the left.
                if (PortBaseNode.Direction == Direction.Input)
                {
                    style.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "ReadBackground;Resources/Diagram/Nodes/DataAccessor.xml");
                    maskImage.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "ReadMask;Resources/Diagram/Nodes/DataAccessor.xml");

                    foregroundImage.Margin = new Thickness(4, -1, 13, 0);
                    foregroundImage.HorizontalAlignment = HorizontalAlignment.Center;

                    maskImage.HorizontalAlignment = HorizontalAlignment.Right;

                    // The nine-grid slicing is left 12, top 10, right 17, bottom 5. Only the
                    // middle stretches, so the mask-side edge keeps its 17 units as the node
                    // widens.
                    style.Slicing = new Thickness(12, 10, 17, 5);
                }
                else
                {
                    style.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "WriteBackground;Resources/Diagram/Nodes/DataAccessor.xml");
                    maskImage.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "WriteMask;Resources/Diagram/Nodes/DataAccessor.xml");

                    foregroundImage.Margin = new Thickness(13, -1, 4, 0);
                    foregroundImage.HorizontalAlignment = HorizontalAlignment.Center;

                    maskImage.HorizontalAlignment = HorizontalAlignment.Left;

                    style.Slicing = new Thickness(17, 10, 12, 5);
                }

                yield return style;
                yield return maskImage;
                yield return foregroundImage;
            }
        }

        /// <summary>
        /// Only the width follows content, which is why the background uses
        /// HorizontalAlignment.Stretch.
        /// </summary>
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.AutoSizeHorizontal;

        /// <summary>
        /// Both lists are empty, so no terminals are offered for configuration here.
        /// </summary>
        public override IEnumerable<WireableTerminal> ConfigurableInputTerminals => Enumerable.Empty<WireableTerminal>();

        public override IEnumerable<WireableTerminal> ConfigurableOutputTerminals => Enumerable.Empty<WireableTerminal>();

        /// <summary>
        /// Virtual so derived view models can colour the mask differently; by default the brush is
        /// chosen from InnerType.
        /// </summary>
        protected virtual Brush DataTypeBrush => Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, InnerType).Brush;

        /// <summary>
        /// Returns null if the port has no terminals.
        /// </summary>
        public override Terminal TerminalToConfigure => PortBaseNode.Terminals.FirstOrDefault();

        /// <summary>
        /// Reads straight from the port. The setter wraps all changes in one user transaction named
        /// "Change Type" and refreshes the visuals after the transaction is disposed.
        /// </summary>
        protected override ValriTor DataType
        {
            get
            {
                return PortBaseNode.DataType;
            }

            set
            {
                using (var trans = PortBaseNode.TransactionManager.BeginTransaction("Change Type", TransactionPurpose.User))
                {
                    // With the automatic option selected, only the adapt flag is set and the
                    // passed value is not applied; the type then follows the wire.
                    if (DataTypeOption is AutoDataTypeOption)
                    {
                        PortBaseNode.AdaptToWiredType = true;
                    }
                    else
                    {
                        PortBaseNode.AdaptToWiredType = false;
                        var newDataType = value;
                        // DataType still returns the old type here because the assignment comes
                        // below. If the old type is a fixed-size array of 8, the new element type
                        // is wrapped as a fixed-size array of 8 too, so the length survives a
                        // representation change.
                        if (DataType.IsFixedSizeArray())
                        {
                            var oldSize = DataType.GetOneDimFixedSize();
                            newDataType = newDataType.MakeFixedSizeArray((long)oldSize);
                        }

                        PortBaseNode.DataType = newDataType;
                    }

                    trans.Commit();
                }

                NotifyVisualsChanged();
            }
        }

        /// <summary>
        /// The automatic option is reported only for output ports that adapt to the wired type.
        /// Otherwise the first registered option compatible with InnerType is returned, or null if
        /// none fits.
        /// </summary>
        public override DataTypeOption SelectedDataOption
        {
            get
            {
                // An input port with AdaptToWiredType set falls through to the compatibility
                // search.
                if (PortBaseNode.AdaptToWiredType
                    && PortBaseNode.Direction == Direction.Output)
                {
                    return RegisteredOptions.FirstOrDefault(option => option is AutoDataTypeOption);
                }
                else
                {
                    return RegisteredOptions.FirstOrDefault((DataTypeOption option) =>
                    {
                        return option.IsCompatibleType(InnerType);
                    });
                }
            }
        }

        /// <summary>
        /// The separator and the two constant-conversion commands are added only when the menu was
        /// raised for this view model itself, not when the event comes from another source.
        /// </summary>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            if (ReferenceEquals(this, args.ViewModelSource))
            {
                args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    PopupMenuParent = MenuPathCommands.RootMenu,
                    Weight = 0.01,
                });

                args.Add(new ShellCommandInstance(DspLiteralCommands.ChangeToConstantCommand));
                args.Add(new ShellCommandInstance(DspLiteralCommands.ChangeToStreamConstantCommand));
            }
        }

        /// <summary>
        /// Virtual so derived ports can lock their direction. Both direction commands are enabled
        /// only when every selected data port allows it.
        /// </summary>
        public virtual bool CanChangeDirection => true;

        #region Command Handlers

        /// <summary>
        /// hasOutputOnly is true when every selected DataPortViewModel is an output. This includes
        /// a selection with none, because All returns true on an empty sequence.
        /// </summary>
        private static bool UpdateDataTypeCommand(ICommandParameter command, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var hasOutputOnly = selection.OfType<DataPortViewModel>()
                .All(viewModel => viewModel.PortBaseNode.Direction == Direction.Output);
            return ViewModelUtilities.UpdateDataTypeCommand<DataPortViewModel>(command, hasOutputOnly);
        }

        /// <summary>
        /// Puts the current throughput in millions into the parameter, for example 2,500,000
        /// samples per second shows as 2.5. It always reports the command as enabled.
        /// </summary>
        private static bool CanExecuteDesignThroughput(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.SetParameterValue<DataPort>(
                parameter,
                selection,
                dataPort => dataPort.ThroughputInSamplesPerSecond / 1e6);
            return true;
        }

        /// <summary>
        /// Reads and writes in millions of samples per second within one configuration transaction
        /// over all selected DataPort models.
        /// </summary>
        private static void OnExecuteDesignThroughput(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.TransactConfigurationValueChange<DataPort, double>(
                parameter,
                selection,
                dataPort => dataPort.ThroughputInSamplesPerSecond / 1e6,
                (dataPort, newValue) =>
                {
                    // Clamps to 1000 before scaling. For example, 2.5 becomes 2,500,000, and 5000
                    // is cut to 1000 and becomes 1,000,000,000, which still fits in an int.
                    var throughput = (ulong)(Math.Min(newValue, 1000) * 1e6);
                    dataPort.ThroughputInSamplesPerSecond = (int)throughput;
                });
        }

        private static bool CanPutOnConnectorPane(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Setting the command value for the checkbox to match the model
            MultirateCommandHelpers.SetParameterValue<PortBase>(parameter, selection, node => node.IsOnConnectorPane);
            return false;
        }

        /// <summary>
        /// The constructor only accepts a PortBase, so this cast holds for every instance.
        /// </summary>
        private PortBase PortBaseNode => (PortBase)Model;

        #region Input

        /// <summary>
        /// The toggle shows as checked when the selected ports are inputs, and it is enabled only
        /// if every selected data port allows a direction change.
        /// </summary>
        private static bool CanChangeToInputPort(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Setting the command value for the checkbox to match the model
            MultirateCommandHelpers.SetParameterValue<PortBase>(parameter, selection, node => node.Direction == Direction.Input);
            return selection.OfType<DataPortViewModel>().All((portViewModel) => portViewModel.CanChangeDirection);
        }

        /// <summary>
        /// The setter ignores the new value and calls ChangeThisToInputPort on each selected port
        /// inside the transaction.
        /// </summary>
        private static void OnChangeToInputPort(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.TransactConfigurationValueChange<PortBase, bool>(
                          true,
                          selection,
                          node => node.Direction == Direction.Input,
                          (node, newValue) => node.ChangeThisToInputPort(),
                          null);
        }

        #endregion

        #region Output

        /// <summary>
        /// Same as the input case, but the toggle shows as checked for output ports.
        /// </summary>
        private static bool CanChangeToOutputPort(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Setting the command value for the checkbox to match the model
            MultirateCommandHelpers.SetParameterValue<PortBase>(parameter, selection, node => node.Direction == Direction.Output);
            return selection.OfType<DataPortViewModel>().All((portViewModel) => portViewModel.CanChangeDirection);
        }

        /// <summary>
        /// Calls ChangeThisToOutputPort on each selected port; the bool value passed in is not
        /// used.
        /// </summary>
        private static void OnChangeToOutputPort(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.TransactConfigurationValueChange<PortBase, bool>(
                          true,
                          selection,
                          node => node.Direction == Direction.Output,
                          (node, newValue) => node.ChangeThisToOutputPort(),
                          null);
        }

        #endregion

        /// <summary>
        /// The property names are passed as plain strings, so renaming RenderData, SelectedDataType
        /// or SelectedDataOption means updating them here. Reselect runs last, after all three
        /// notifications are raised.
        /// </summary>
        void NotifyVisualsChanged()
        {
            NotifyPropertyChanged("RenderData");
            NotifyPropertyChanged("SelectedDataType");
            NotifyPropertyChanged("SelectedDataOption");
            Reselect();
        }

        #endregion
    }
}
