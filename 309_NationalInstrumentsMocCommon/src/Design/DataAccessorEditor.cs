/*
 * Acts as the diagram view model for a data accessor node, which reads from or writes to a data
 * item. It draws the node from type assets and direction-specific vector images. It builds the
 * context menu and configuration pane from shared static commands, whose handlers act on the first
 * DataAccessorEditor in the selection or on every one of them. Model edits run inside user
 * transactions: direction changes, array/scalar toggling, conversion to a constant, duplication
 * and rebinding. AddElement registers this editor as an observer of the accessor's terminal and
 * data item, and ModelPropertyChanged turns the changes it then receives into property
 * notifications, re-renders and a refresh of the cached DataItemEditor and LinkToItem.
 */
using NationalInstruments.Compiler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// View model for one DataAccessor node; most commands are static and receive the selection, so
	/// instance state is only the cached data item editor and link.
	/// </summary>
	public class DataAccessorEditor : NodeViewModel, IDataAccessorEditor
	{
		/// <summary>
		/// Cached editor for the current data item; the DataItemEditor getter replaces it when the
		/// accessor points at a different live data item, and the setter moves the PropertyChanged
		/// subscription to the new instance.
		/// </summary>
		private DataItemEditor _dataItemEditor;

		/// <summary>
		/// Cached link description; null until LinkTo is first read, and recomputed by
		/// ModelPropertyChanged whenever the data item or its name changes.
		/// </summary>
		private LinkToItem _linkTo;

		NationalInstruments.SourceModel.Node IDataAccessorEditor.Model => base.Model;

		public DataAccessorEditor(DataAccessor accessor)
			: base(accessor)
		{
		}

		public override bool CanChangeTemplate => false;

		public override bool CanChangeLabelLocation => true;

		/// <summary>
		/// Resolved on every access from the host's shared StockDiagramUIResources for the current
		/// DataType, so a type change is reflected on the next render without extra caching.
		/// </summary>
		private ITypeAssetProvider TypeAssetProvider => base.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(this, DataType);

		/// <summary>
		/// Layers are produced fresh on each enumeration: a direction-specific background, a mask
		/// tinted with the type's solid color, a centered glyph for the type and array rank, and,
		/// only when the element is connected to a type definition, one extra badge image.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				ITypeAssetProvider typeAssetProvider = TypeAssetProvider;
				ViewModelImageData background = new ViewModelImageData(this);
				ViewModelImageData background2 = new ViewModelImageData(this);
				background2.MaskBrush = typeAssetProvider.SolidColor;
				// The glyph depends on the array rank of DataType and the current window zoom, so
				// zooming or changing rank requires a new enumeration of RenderData.
				NineGridData foreground = typeAssetProvider.GetDiagramGlyph(DataType.GetRankIfArray(), base.EditControl.WindowZoom);
				foreground.HorizontalAlignment = HorizontalAlignment.Center;
				foreground.VerticalAlignment = VerticalAlignment.Center;
				// Read and write accessors use different named shapes from the same
				// DataAccessor.xml resource; the glyph margin differs too, leaving 7 units on the
				// right for read and 9 units on the left for write.
				if (IsRead)
				{
					background.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "ReadBackground;Resources/Diagram/Nodes/DataAccessor.xml");
					background2.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "ReadMask;Resources/Diagram/Nodes/DataAccessor.xml");
					foreground.Margin = new Thickness(0.0, -1.0, 7.0, 0.0);
				}
				else
				{
					background.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "WriteBackground;Resources/Diagram/Nodes/DataAccessor.xml");
					background2.VectorSource = NineGridParsing.LoadVectorImage(typeof(MocCommonResource), "WriteMask;Resources/Diagram/Nodes/DataAccessor.xml");
					foreground.Margin = new Thickness(9.0, -1.0, 0.0, 0.0);
				}
				yield return background;
				yield return background2;
				yield return foreground;
				// The badge resource name ends in "Source" for a read accessor and "Sink" for a
				// write accessor.
				if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(base.Element))
				{
					ViewModelImageData viewModelImageData = new ViewModelImageData(this);
					viewModelImageData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/TypeDef_" + (IsRead ? "Source" : "Sink"));
					yield return viewModelImageData;
				}
			}
		}

		/// <summary>
		/// Adds this node's items only when the menu is built in editing mode for this exact view
		/// model; otherwise only the base items appear. Item placement is controlled by the Weight
		/// values set below.
		/// </summary>
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			NationalInstruments.Core.ICommandEx changeToArrayCommand;
			ShellCommandInstance readWriteToggleCommand;
			base.OnCreateContextMenu(args);
			// Menus raised for another view model in a multi-selection return here, so these items
			// are added once, by the owning node.
			if (!args.CurrentKeywords.Contains(BindingKeyword.Editing) || args.ViewModelSource != this)
			{
				return;
			}
			// The array/scalar item is chosen from the current type: an array data item offers
			// ChangeToScalarCommand, a scalar one offers ChangeToArrayCommand.
			if (DataAccessor.DataItem.DataType.IsArray())
			{
				changeToArrayCommand = ChangeToScalarCommand;
			}
			else
			{
				changeToArrayCommand = ChangeToArrayCommand;
			}
			ShellCommandInstance item;
			// The direction item always offers the opposite direction of the accessor's current
			// one.
			if (IsRead)
			{
				item = new ShellCommandInstance(MakeWriteCommand)
				{
					LabelTitle = GetReadWriteTitle(new DataAccessorEditor[1] { this }, verbose: true, read: true),
					SmallImageSource = null
				};
			}
			else
			{
				item = new ShellCommandInstance(MakeReadCommand)
				{
					LabelTitle = GetReadWriteTitle(new DataAccessorEditor[1] { this }, verbose: true, read: false),
					SmallImageSource = null
				};
			}
			readWriteToggleCommand = item;
			args.Add(readWriteToggleCommand);
			ShellCommandInstance menuItem = new ShellCommandInstance(ChangeToConstantCommand)
			{
				SmallImageSource = null
			};
			args.Add(menuItem);
			// When this accessor is the only one on its data item, the array/scalar toggle is
			// offered; with two or more accessors, Find Terminals takes its place.
			if (DataAccessorCount == 1)
			{
				menuItem = new ShellCommandInstance(changeToArrayCommand)
				{
					Weight = 0.116,
					SmallImageSource = null
				};
				args.Add(menuItem);
			}
			else
			{
				menuItem = new ShellCommandInstance(FindTerminalsCommand)
				{
					Weight = 0.113,
					SmallImageSource = null
				};
				args.Add(menuItem);
			}
			menuItem = new ShellCommandInstance(DuplicateTerminalCommand)
			{
				Weight = 0.6,
				SmallImageSource = null
			};
			args.Add(menuItem);
			// Separators weighted 0.59 and 0.79 sit just below the duplicate item (0.6) and the
			// unplace item (0.8).
			menuItem = new ShellCommandInstance(CommandHelpers.SeparatorItem)
			{
				Weight = 0.59
			};
			args.Add(menuItem);
			menuItem = new ShellCommandInstance(DataTerminalUnplaceCommand)
			{
				Weight = 0.8,
				SmallImageSource = null
			};
			args.Add(menuItem);
			menuItem = new ShellCommandInstance(CommandHelpers.SeparatorItem)
			{
				Weight = 0.79
			};
			args.Add(menuItem);
			// Accessors connected to a type definition get no type picker at all.
			if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(base.Model))
			{
				return;
			}
			// For any selection at most one of the three predicates can be true, because they
			// require mutually exclusive enum and ring conditions, so at most one picker is added.
			if (ShouldTypePickerBeVisible(args.Selection))
			{
				TypePickerHelpers.AddContextMenuTypePicker(args, DataAccessorCommands.DataAccessorDataTypeCommand, base.EditSite);
			}
			else if (ShouldEnumTypePickerBeVisible(args.Selection))
			{
				TypePickerHelpers.AddContextMenuTypePicker(args, DataAccessorCommands.EnumDataAccessorDataTypeCommand, base.EditSite);
			}
			else if (ShouldRingTypePickerBeVisible(args.Selection))
			{
				TypePickerHelpers.AddContextMenuTypePicker(args, DataAccessorCommands.RingDataAccessorDataTypeCommand, base.EditSite);
			}
		}

		/// <summary>
		/// True only when the selection holds at least one DataAccessorEditor and every one has a
		/// set, numeric, non-enum element type and a first binding that is not to a ring selector,
		/// not to a "DataSource" property and not to a byte viewer. Array types are judged by their
		/// element type, so an array of a numeric type qualifies like the scalar.
		/// </summary>
		public static bool ShouldTypePickerBeVisible(IEnumerable<IViewModel> selection)
		{
			IEnumerable<DataAccessorEditor> editors = selection.OfType<DataAccessorEditor>();
			if (!editors.Any())
			{
				return false;
			}
			return editors.All(delegate(DataAccessorEditor editor)
			{
				ValriTor elementType = editor.DataType.GetElementTypeIfArrayUsingEphemeral();
				if (!elementType.IsUnset())
				{
					DataItemBinding dataItemBinding = editor.DataItem.GetBindings().FirstOrDefault();
					// A null first binding fails this test, so unbound numeric accessors get no
					// standard type picker.
					return elementType.IsNumeric() && !elementType.IsEnumeration() && dataItemBinding != null && !(dataItemBinding.Bindable.Element is IRingSelectorModel) && dataItemBinding.PropertyName != "DataSource" && !(dataItemBinding.Bindable.Element is IByteViewerModel);
				}
				return false;
			});
		}

		/// <summary>
		/// True only when every selected editor has a set element type that is a numeric
		/// enumeration; unlike the standard picker, no binding is required. An empty selection
		/// gives false.
		/// </summary>
		public static bool ShouldEnumTypePickerBeVisible(IEnumerable<IViewModel> selection)
		{
			IEnumerable<DataAccessorEditor> editors = selection.OfType<DataAccessorEditor>();
			if (!editors.Any())
			{
				return false;
			}
			return editors.All(delegate(DataAccessorEditor editor)
			{
				ValriTor elementType = editor.DataType.GetElementTypeIfArrayUsingEphemeral();
				if (elementType.IsUnset())
				{
					return false;
				}
				editor.DataItem.GetBindings().FirstOrDefault();
				return elementType.IsNumeric() && elementType.IsEnumeration();
			});
		}

		/// <summary>
		/// True only when every selected editor has a numeric, non-enum element type and its first
		/// binding targets a ring selector; an unset type or missing binding gives false for that
		/// editor.
		/// </summary>
		public static bool ShouldRingTypePickerBeVisible(IEnumerable<IViewModel> selection)
		{
			IEnumerable<DataAccessorEditor> editors = selection.OfType<DataAccessorEditor>();
			if (!editors.Any())
			{
				return false;
			}
			return editors.All(delegate(DataAccessorEditor editor)
			{
				ValriTor elementType = editor.DataType.GetElementTypeIfArrayUsingEphemeral();
				if (elementType.IsUnset())
				{
					return false;
				}
				DataItemBinding dataItemBinding = editor.DataItem.GetBindings().FirstOrDefault();
				return elementType.IsNumeric() && !elementType.IsEnumeration() && dataItemBinding != null && dataItemBinding.Bindable.Element is IRingSelectorModel;
			});
		}

		/// <summary>
		/// Every selected editor must have a set element type and a first binding to an element
		/// implementing IConfigurableAdaptToType. There is no emptiness check here, so a selection
		/// without editors yields true, as All over nothing is true.
		/// </summary>
		private static bool ShouldAdaptToDiagramTypeBeVisible(IEnumerable<IViewModel> selection)
		{
			return selection.OfType<DataAccessorEditor>().All(delegate(DataAccessorEditor editor)
			{
				if (!editor.DataType.GetElementTypeIfArrayUsingEphemeral().IsUnset())
				{
					DataItemBinding dataItemBinding = editor.DataItem.GetBindings().FirstOrDefault();
					if (dataItemBinding?.Bindable.Element is IConfigurableAdaptToType)
					{
						return true;
					}
				}
				return false;
			});
		}

		/// <summary>
		/// Every selected editor must have a set element type and a first binding to an IArrayModel
		/// element; a missing binding counts as false.
		/// </summary>
		private static bool ShouldArrayDimensionsAndSizeBeVisible(IEnumerable<IViewModel> selection)
		{
			return selection.OfType<DataAccessorEditor>().All(delegate(DataAccessorEditor editor)
			{
				if (editor.DataType.GetElementTypeIfArrayUsingEphemeral().IsUnset())
				{
					return false;
				}
				DataItemBinding dataItemBinding = editor.DataItem.GetBindings().FirstOrDefault();
				return dataItemBinding != null && dataItemBinding.Bindable.Element is IArrayModel;
			});
		}

		/// <summary>
		/// True when no selected editor is a read accessor, which includes a selection with no
		/// editors.
		/// </summary>
		private static bool AllSelectedItemsAreIndicators(IEnumerable<IViewModel> selection)
		{
			return !selection.OfType<DataAccessorEditor>().Any((DataAccessorEditor editor) => editor.IsRead);
		}

		/// <summary>
		/// Builds the configuration pane in a fixed order: header, label settings, behavior
		/// (direction radio group and connector pane connection), representation type picker,
		/// adapt-to-source, array dimensions and size, and documentation. Each group is closed by
		/// its using block before the next one is opened.
		/// </summary>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			_ = (DataAccessor)(object)base.Model;
			using (context.AddConfigurationPaneHeaderContent())
			{
				AddConfigurationPanelHeaderContent(context);
			}
			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
				{
					using (context.AddGroup(NodeCommands.LabelSubgroupCommand))
					{
						context.Add(NodeCommands.ToggleLabelVisibleCommand);
						context.Add(NodeCommands.LabelPositionCommand, ChoiceComboBoxFactory.ForConfigurationPane);
						context.Add(NodeCommands.AutoSizeLabelCommand);
					}
				}
				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					using (context.AddGroup(DirectionHeaderCommand, RadioGroupLayoutFactory.ForConfigurationPane))
					{
						context.Add(MakeReadCommand);
						context.Add(MakeWriteCommand);
					}
					context.Add(CommandHelpers.SeparatorItem);
					using (context.AddGroup(IconAndConnectorPaneDocumentEditViewModel.ConnectionHeaderCommand))
					{
						context.Add(DataItemCommands.DataItemConnectedCommand);
						context.Add(IconAndConnectorPaneDocumentEditViewModel.EditConnectorPaneCommand);
					}
				}
				using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
				{
					if (ShouldTypePickerBeVisible(context.Selection))
					{
						// The adapt-to-source message is shown above the numeric type picker only
						// when every selected editor is bound to an array control and all of them
						// write.
						if (ShouldArrayDimensionsAndSizeBeVisible(context.Selection) && AllSelectedItemsAreIndicators(context.Selection))
						{
							context.Add(AdaptToTypeCommands.AdaptToSourceMessageCommand, new StaticTextFactory
							{
								CreateLabel = false
							});
						}
						TypePickerHelpers.AddTypePicker(context, DataAccessorCommands.DataAccessorDataTypeCommand);
						TypePickerHelpers.AddDropDownHeaderTypePicker(context, DataAccessorCommands.DataAccessorDataTypeCommand);
					}
					else if (ShouldEnumTypePickerBeVisible(context.Selection))
					{
						TypePickerHelpers.AddTypePicker(context, DataAccessorCommands.EnumDataAccessorDataTypeCommand);
						TypePickerHelpers.AddDropDownHeaderTypePicker(context, DataAccessorCommands.EnumDataAccessorDataTypeCommand);
					}
					else if (ShouldRingTypePickerBeVisible(context.Selection))
					{
						TypePickerHelpers.AddTypePicker(context, DataAccessorCommands.RingDataAccessorDataTypeCommand);
						TypePickerHelpers.AddDropDownHeaderTypePicker(context, DataAccessorCommands.RingDataAccessorDataTypeCommand);
					}
				}
				// The adapt-to-type group appears only when every selected editor is bound to a
				// control that supports configurable adapting.
				if (ShouldAdaptToDiagramTypeBeVisible(context.Selection))
				{
					using (context.AddGroup(ConfigurationPaneCommands.AdaptToSourceGroupCommand))
					{
						context.Add(AdaptToTypeCommands.AdaptToTypeCommand);
					}
				}
				if (ShouldArrayDimensionsAndSizeBeVisible(context.Selection))
				{
					// Inside the dimensions section the message is repeated only when adapting is
					// also available and all selected accessors are write accessors.
					if (ShouldAdaptToDiagramTypeBeVisible(context.Selection) && AllSelectedItemsAreIndicators(context.Selection))
					{
						using (context.AddGroup(ConfigurationPaneCommands.DimensionsAndSizeGroupCommand))
						{
							context.Add(AdaptToTypeCommands.AdaptToSourceMessageCommand, new StaticTextFactory
							{
								CreateLabel = false,
								TextTrimming = TextTrimming.None
							});
						}
					}
					ArrayViewerCommands.AddDimensionsAndSizeSection(context);
				}
				using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPane))
				{
					context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
					context.Add(HelpCommonHelpers.ReferenceHelpCommand);
				}
			}
		}

		/// <summary>
		/// Reuses RenderData, keeps only entries that are NineGridData and forces them to vertical
		/// centering; because RenderData builds new layer objects on each enumeration, this does
		/// not change what the node itself draws.
		/// </summary>
		public override IEnumerable<NineGridData> IconData
		{
			get
			{
				foreach (RenderData item in RenderData)
				{
					if (item is NineGridData nineGridData)
					{
						nineGridData.VerticalAlignment = VerticalAlignment.Center;
						yield return nineGridData;
					}
				}
			}
		}

		/// <summary>
		/// Icon view is a plain control styled by the "Stock_Icon" resource, 15 units high, bound
		/// to this view model so it can draw IconData.
		/// </summary>
		public override PlatformVisual CreateIconView()
		{
			return new Control
			{
				Style = (TryFindResource("Stock_Icon") as Style),
				Height = 15.0,
				DataContext = this
			};
		}

		public bool CanFindControls => DataItemEditor.CanFindControls;

		/// <summary>
		/// True when the data item has at least one accessor other than this one, i.e. there is
		/// another terminal to find.
		/// </summary>
		public bool CanFindTerminals => DataItem.DataAccessors.Any((DataAccessor d) => d != DataAccessor);

		public override bool IsShowInPaletteAvailable => false;

		/// <summary>
		/// Commands below are static and shared by every DataAccessorEditor; each handler looks at
		/// the selection passed to it rather than at an instance.
		/// </summary>
		public static readonly ICommandEx ShowControlCommand = new ShellSelectionRelayCommand(HandleShowControl, HandleCanShowControl)
		{
			UniqueId = "DataAccessorEditor.ShowControlCommand",
			LabelTitle = LocalizedStrings.DataAccessor_HideControlName,
			Weight = 0.02
		};

		/// <summary>
		/// Menu parent for the find commands: it has no handler, and FindControlsCommand and
		/// FindDataItemCommand attach under it through PopupMenuParent.
		/// </summary>
		public static readonly ICommandEx DataAccessorFindCommand = new ShellRelayCommand
		{
			UniqueId = "DataAccessorEditor.DataAccessorFindCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_DataAccessorFindCommandName,
			PopupMenuParent = MenuPathCommands.RootMenu,
			Weight = 11.0 / 100.0
		};

		public static readonly ICommandEx FindControlsCommand = new ShellSelectionRelayCommand(HandleFindControls, HandleCanFindControls)
		{
			UniqueId = "DataAccessorEditor.FindControlsCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_FindControlsCommandName,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/FindControls_16x16.png"),
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/FindControls_32x32.png"),
			PopupMenuParent = DataAccessorFindCommand,
			Weight = 1.0
		};

		public static readonly ICommandEx FindTerminalsCommand = new ShellSelectionRelayCommand(HandleFindTerminals, HandleCanFindTerminals)
		{
			UniqueId = "DataAccessorEditor.FindTerminalsCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_FindTerminalsCommand,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/FindTerminals_16x16.png"),
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/FindTerminals_32x32.png"),
			Weight = 3.0
		};

		public static readonly ICommandEx FindDataItemCommand = new ShellSelectionRelayCommand(HandleFindDataItem, HandleCanFindDataItem)
		{
			UniqueId = "DataAccessorEditor.FindDataItemCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_FindDataItemCommandName,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/FindOnConnectorPane_16x16.png"),
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/FindOnConnectorPane_32x32.png"),
			PopupMenuParent = DataAccessorFindCommand,
			Weight = 2.0
		};

		public static readonly ShellSelectionRelayCommand DataTerminalUnplaceCommand = new ShellSelectionRelayCommand(OnUnplaceTerminal, OnCanUnplaceTerminal)
		{
			UniqueId = "DataAccessorEditor.DataTerminalUnplaceCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_DataTerminalUnplaceCommandName,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/MoveToUnplacedItemsTray_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/MoveToUnplacedItemsTray_16x16.png"),
			Weight = 4.1
		};

		public static readonly NationalInstruments.Core.ICommandEx ChangeToArrayCommand = new ShellSelectionRelayCommand(HandleChangeToArray, HandleCanChangeToArray)
		{
			UniqueId = "DataAccessorEditor.ChangeToArrayCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_ChangeToArrayCommandName,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/ScalarToArray_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/ScalarToArray_16x16.png"),
			Weight = 0.01
		};

		public static readonly NationalInstruments.Core.ICommandEx ChangeToScalarCommand = new ShellSelectionRelayCommand(HandleChangeToScalar, HandleCanChangeToScalar)
		{
			UniqueId = "DataAccessorEditor.ChangeToScalarCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_ChangeToScalarCommandName,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/ArrayToScalar_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/ArrayToScalar_16x16.png"),
			Weight = 0.1
		};

		public static readonly NationalInstruments.Core.ICommandEx ChangeToConstantCommand = new ShellSelectionRelayCommand(HandleChangeToConstant, HandleCanChangeToConstant)
		{
			UniqueId = "DataAccessorEditor.ChangeToConstantCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_ChangeToConstantCommandName,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/change_to_constant16.png"),
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/change_to_constant32.png"),
			Weight = 0.13
		};

		public static readonly NationalInstruments.Core.ICommandEx DuplicateTerminalCommand = new ShellSelectionRelayCommand(HandleDuplicateTerminal)
		{
			UniqueId = "DataAccessorEditor.DuplicateTerminalCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_DuplicateTerminalCommandName,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/duplicateTerminal16x16.png"),
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/duplicateTerminal32x32.png"),
			PopupMenuParent = MenuPathCommands.RootMenu,
			Weight = 0.3
		};

		/// <summary>
		/// Header of the read/write radio group; executing it does nothing, and its can-execute
		/// handler only swaps the header label between normal and local wording.
		/// </summary>
		public static readonly NationalInstruments.Core.ICommandEx DirectionHeaderCommand = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, HandleCanExecuteDirectionHeader)
		{
			UniqueId = "NI.MocCommon:DataAccessor.DirectionHeaderCommand",
			LabelTitle = LocalizedStrings.DataAccessorEditor_NormalDirection,
			UIType = "radioGroup"
		};

		/// <summary>
		/// Labeled "Control" and shown as a toggle; HandleCanMakeRead rewrites the label and
		/// checked state each time it is queried.
		/// </summary>
		public static readonly NationalInstruments.Core.ICommandEx MakeReadCommand = new ShellSelectionRelayCommand(HandleMakeRead, HandleCanMakeRead)
		{
			UniqueId = "NI.MocCommon:DataAccessor.MakeReadCommand",
			LabelTitle = LocalizedStrings.Control,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToRead_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToRead_16x16.png"),
			UIType = "toggle",
			Weight = 0.12
		};

		/// <summary>
		/// Labeled "Indicator" and shown as a toggle with the same weight as MakeReadCommand;
		/// HandleCanMakeWrite rewrites its label and checked state.
		/// </summary>
		public static readonly NationalInstruments.Core.ICommandEx MakeWriteCommand = new ShellSelectionRelayCommand(HandleMakeWrite, HandleCanMakeWrite)
		{
			UniqueId = "NI.MocCommon:DataAccessor.MakeWriteCommand",
			LabelTitle = LocalizedStrings.Indicator,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToWrite_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/DataAccessors/ChangeToWrite_16x16.png"),
			UIType = "toggle",
			Weight = 0.12
		};

		public DataAccessor DataAccessor => (DataAccessor)(object)base.Element;

		/// <summary>
		/// Getter reads the property through GetProperty rather than the model directly; setter
		/// ignores null and any accessor that is no longer live, otherwise it assigns inside its
		/// own user transaction.
		/// </summary>
		public DataItem DataItem
		{
			get
			{
				return (DataItem)base.GetProperty((DataAccessor m) => m.DataItem);
			}
			set
			{
				if ((value != null) && (DataAccessor.State == ElementState.Live))
				{
					using IActiveTransaction t = base.TransactionManager.BeginTransaction("Change Data Item", TransactionPurpose.User);
					DataAccessor.DataItem = value;
					t.Commit();
				}
			}
		}

		/// <summary>
		/// Falls back to SolvaNia.Void when the accessor has no data item, so type checks on an
		/// unbound accessor see that value instead of null.
		/// </summary>
		public ValriTor DataType
		{
			get
			{
				DataItem dataItem = DataItem;
				if (dataItem != null)
				{
					return dataItem.DataType;
				}
				return SolvaNia.Void;
			}
		}

		/// <summary>
		/// Creates the editor on first use, and again when the accessor now points at a different
		/// data item that is non-null and live; if the new data item is null or not live, the
		/// previous editor is kept.
		/// </summary>
		public DataItemEditor DataItemEditor
		{
			get
			{
				if ((_dataItemEditor == null) || ((_dataItemEditor.DataItem != DataItem) && (DataItem != null) && (DataItem.State == ElementState.Live)))
				{
					DataItemEditor = new DataItemEditor(DataItem);
				}
				return _dataItemEditor;
			}
			// Unsubscribes from the old editor before subscribing to the new one, so a replaced
			// editor no longer raises context help refreshes here; the value must be non-null.
			private set
			{
				if (_dataItemEditor != null)
				{
					_dataItemEditor.PropertyChanged -= DataItemEditorOnPropertyChanged;
				}
				_dataItemEditor = value;
				_dataItemEditor.PropertyChanged += DataItemEditorOnPropertyChanged;
				NotifyPropertyChanged("DataItemEditor");
			}
		}

		public string DataItemName
		{
			get
			{
				return DataAccessor.DataItemName;
			}
			private set
			{
				DataAccessor.DataItemName = value;
			}
		}

		/// <summary>
		/// Returns the write image only for write accessors; read accessors and an unknown
		/// direction both get the read image.
		/// </summary>
		public ImageSource DirectionSmallImage
		{
			get
			{
				ImageSource dependencyObject = MakeReadCommand.LargeImageSource;
				if (IsWrite)
				{
					dependencyObject = MakeWriteCommand.LargeImageSource;
				}
				return dependencyObject;
			}
		}

		public bool IsRead
		{
			get
			{
				return AccessorDirection == DataAccessorDirection.Read;
			}
			// true runs ChangeToRead and false runs ChangeToWrite, each in its own transaction;
			// the context help refresh afterwards uses First, so at least one
			// IContextHelpNodeVisualService must be registered.
			set
			{
				if (value)
				{
					ChangeToRead();
				}
				else
				{
					ChangeToWrite();
				}
				QueryService<IContextHelpNodeVisualService>().First().NotifyContextHelpVisualUpdated(base.View);
			}
		}

		public bool IsWrite
		{
			get
			{
				return AccessorDirection == DataAccessorDirection.Write;
			}
			// Mirror of IsRead: true runs ChangeToWrite and false runs ChangeToRead, followed by
			// the same context help refresh.
			set
			{
				if (value)
				{
					ChangeToWrite();
				}
				else
				{
					ChangeToRead();
				}
				QueryService<IContextHelpNodeVisualService>().First().NotifyContextHelpVisualUpdated(base.View);
			}
		}

		public LinkToItem LinkTo
		{
			// Computed lazily on first read and then served from the cache until
			// ModelPropertyChanged resets it.
			get
			{
				if (_linkTo == null)
				{
					_linkTo = GetLinkToItem();
				}
				return _linkTo;
			}
			// Ignores an unchanged value, null and LinkToPlaceholder; otherwise the target links
			// this editor first and only then becomes the cached value.
			set
			{
				if ((_linkTo != value) && (value != null) && !(value is LinkToPlaceholder))
				{
					value.LinkTo(this);
					_linkTo = value;
					NotifyPropertyChanged("LinkTo");
				}
			}
		}

		public NodeTerminal Terminal => DataAccessor.Terminal;

		public Direction TerminalDirection => Terminal.Direction;

		/// <summary>
		/// Maps the model's Direction: Output becomes Write, any other value becomes Read, and a
		/// missing value gives null.
		/// </summary>
		public DataAccessorDirection? AccessorDirection
		{
			get
			{
				Direction? direction = (Direction?)base.GetProperty((DataAccessor m) => m.Direction);
				DataAccessorDirection? result = null;
				if (direction.HasValue)
				{
					result = DataAccessorDirection.Read;
					if (direction == Direction.Output)
					{
						result = DataAccessorDirection.Write;
					}
				}
				return result;
			}
			// Write sets Direction.Output; any other value, including null, sets Direction.Input.
			// TerminalDirection is announced here, and ModelPropertyChanged announces the other
			// direction properties when the change arrives.
			set
			{
				Execute(delegate (DataAccessor model)
				{
					DataAccessorDirection? dataAccessorDirection = value;
					if (dataAccessorDirection == DataAccessorDirection.Write)
					{
						model.Direction = Direction.Output;
					}
					else
					{
						model.Direction = Direction.Input;
					}
				});
				NotifyPropertyChanged("TerminalDirection");
			}
		}

		public bool IsInOrInOut => DataItem.IsInOrInOut;

		public bool IsOutOrInOut => DataItem.IsOutOrInOut;

		public DataItemUsage Usage => DataItem.Usage;

		/// <summary>
		/// Enumerates the data item's accessors on every read; it is 1 when this is the only
		/// accessor, which decides several menu and label choices.
		/// </summary>
		public int DataAccessorCount => DataItem.DataAccessors.Count();

		/// <summary>
		/// After a fresh placement (not a paste), if the data item has no binding or its bound
		/// control sits in the unplaced items tray, the label enters text editing so the new
		/// accessor can be named at once.
		/// </summary>
		public override void Placed(PlacementReleaseEventArgs args)
		{
			base.Placed(args);
			if (args.Status == PlacementStatus.Placed && !args.IsPaste)
			{
				DataItemBinding binding = DataItem.GetBindings().FirstOrDefault();
				if (binding == null || binding.Bindable.Element.Owner is PanelUnplacedItems)
				{
					(base.EditControl.TryGetViewModelForModel(DataAccessor.Label) as DiagramLabelViewModel)?.BeginTextEdit();
				}
			}
		}

		/// <summary>
		/// Keeps all base bindings and adds a double-click binding handled by HandleDoubleClick.
		/// </summary>
		protected override IEnumerable<CommandBinding> CommandBindings
		{
			get
			{
				foreach (CommandBinding commandBinding in base.CommandBindings)
				{
					yield return commandBinding;
				}
				yield return new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick);
			}
		}

		/// <summary>
		/// Does nothing unless the type is a data value reference, external or not. Otherwise it
		/// rewraps the inner element type; for example, an external reference to some type with
		/// isExternal false becomes a plain data value reference to that same type.
		/// </summary>
		public void SetIsExternalDataValueReference(bool isExternal)
		{
			ValriTor dataType = DataType;
			if (!dataType.IsDataValueReference() && !dataType.IsExternalDataValueReference())
			{
				return;
			}
			ValriTor innerType = dataType.GetElementType();
			base.TransactionManager.Transact("Change externalness of DataValueReference", TransactionPurpose.User, delegate
			{
				Execute(delegate (DataAccessor model)
				{
					model.DataItem.DataType = ((!isExternal) ? innerType.MakeDataValueReference() : innerType.MakeExternalDataValueReference());
				});
			});
		}

		/// <summary>
		/// Replaces the accessor with one on a new data item of the toggled type, carrying over
		/// name, properties and the first array element as scalar values, then selects the
		/// replacement in the active designer. The inner transaction groups the data item creation
		/// and replacement, and the outer Transact supplies the user-visible undo entry.
		/// </summary>
		public void ToggleArrayAndScalar()
		{
			List<Element> newItems = new List<Element>();
			ICompositionHost host = DataAccessor.File.Host;
			DesignerEditControlViewModel editControl = DesignerEditControl.GetActiveDesigner(host);
			base.TransactionManager.Transact("Change to array or scalar", TransactionPurpose.User, delegate
			{
				Execute(async delegate (DataAccessor model)
				{
					DataAccessor newDataAccessor = null;
					using (IActiveTransaction activeTransaction = model.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.User))
					{
						// An array type turns into its element type; any other type turns into an
						// array of the current type.
						ValriTor newType = DataAccessor.DataItem.DataType.IsArray() ? DataType.GetElementType() : DataType.MakeArray();
						// When going from array to scalar, the first element of each array becomes
						// the new value; for example, a current value of {3, 4} gives 3. A scalar
						// value fails the Array cast, so both values are null when going to an
						// array.
						Array currentValue = DataAccessor.DataItem.CurrentValue as Array;
						Array defaultValue = DataAccessor.DataItem.DefaultValue as Array;
						object firstCurrentValue = GetFirstElement(currentValue);
						object firstDefaultValue = GetFirstElement(defaultValue);
						DataItem dataItem = SourceModel.DataItem.CreateDataItemForType(model.DataItem.DataItemOwner, newType, DataItem.Name, firstDefaultValue, firstCurrentValue);
						IEnumerable<Element> newElements = null;
						// The second argument is true when the accessor reads (Direction.Input),
						// so the new default elements keep the same direction.
						newElements = await dataItem.CreateDefaultElementsAsync(model.OwningDiagram, model.Direction == Direction.Input, null);
						if (newElements != null)
						{
							newDataAccessor = newElements.OfType<DataAccessor>().FirstOrDefault();
						}
						model.TransferProperties(newDataAccessor);
						model.ReplaceDataAccessorAndRelatedElements(newDataAccessor);
						activeTransaction.Commit();
					}
					// Only a live replacement is selected, and only when an active designer was
					// found before the edit began.
					if (newDataAccessor != null && newDataAccessor.State == ElementState.Live && editControl != null)
					{
						newItems.Add(newDataAccessor);
					}
				});
			});
			if (newItems.Any())
			{
				SelectionToolViewModel.GetSelectionTool(editControl)?.SelectItems(newItems);
			}
		}

		/// <summary>
		/// Builds a literal from the terminal's current value, which is read before any change, and
		/// creates it asynchronously before the transaction opens. It then merges the literal into
		/// the diagram in place of the accessor, rewires the connection, copies the label, deletes
		/// the accessor and selects the new constant.
		/// </summary>
		public async Task ChangeToConstantAsync()
		{
			ICompositionHost host = DataAccessor.File.Host;
			DesignerEditControlViewModel editControl = DesignerEditControl.GetActiveDesigner(host);
			List<Element> newItems = new List<Element>();
			object currentBeforeValue = DataAccessor.GetCurrentValueForTerminal(DataAccessor.Terminal);
			Literal constant;
			MergeScriptBuildResult constantResult = await LiteralHelpers.CreateConstantFromTerminalAsync(DataAccessor.Terminal, currentBeforeValue, DataAccessor.ItemBindingControlElement);
			using (IActiveTransaction activeTransaction = DataAccessor.TransactionManager.BeginTransaction("Change to constant", TransactionPurpose.User))
			{
				constant = constantResult.MergeInto<Literal>(DataAccessor.OwningDiagram);
				constant.Top = DataAccessor.Top;
				// Right-aligns the constant with the accessor: with Left 100, Width 40 and a
				// constant 30 wide, the constant's left is 110, so both right edges are at 140.
				constant.Left = DataAccessor.Left + (DataAccessor.Width - constant.Width);
				// The constant's output takes over whatever terminal the accessor's terminal was
				// wired to, before the accessor is deleted.
				constant.OutputTerminal.ConnectedTerminal = DataAccessor.Terminal.ConnectedTerminal;
				LiteralHelpers.CreateLabelFromText(constant, DataAccessor.Label.Text, LabelPosition.TopLeft);
				DataAccessor.Delete();
				activeTransaction.Commit();
			}
			// If the merged constant did not stay live after commit, nothing is selected.
			if (constant.State != ElementState.Live)
			{
				return;
			}
			if (editControl != null)
			{
				newItems.Add(constant);
			}
			if (editControl != null && newItems.Any())
			{
				SelectionToolViewModel.GetSelectionTool(editControl)?.SelectItems(newItems);
			}
		}

		/// <summary>
		/// Adds the new item to the accessor's data item owner first when it is not already there,
		/// so the accessor only ever points at an item its owner holds; assigning the same item
		/// changes nothing, though the transaction is still committed.
		/// </summary>
		public void ConnectToDataItem(DataItem newItem)
		{
			using (IActiveTransaction actTrans = base.TransactionManager.BeginTransaction("Connect to a different Data Item.", TransactionPurpose.User))
			{
				Execute(delegate (DataAccessor model)
				{
					if (model.DataItem != newItem)
					{
						IDataItemOwner dataItemOwner = model.GetDataItemOwner();
						if (!dataItemOwner.DataItems.Contains(newItem))
						{
							dataItemOwner.AddDataItem(newItem);
						}
						model.DataItem = newItem;
					}
				});
				actTrans.Commit();
			}
		}

		/// <summary>
		/// A single selected accessor with a placement tool available starts an interactive
		/// placement at the mouse position, and the duplicate is created only when placement
		/// happens. Otherwise every selected model is duplicated in one transaction and the copies
		/// become the selection.
		/// </summary>
		public void DuplicateTerminal()
		{
			if (PlacementViewModel.GetPlacementTool(base.EditControl) is PlacementViewModel placementViewModel && IsSingleViewModel)
			{
				Func<Node> elementFactory = () => DataAccessor.DuplicateDataAccessor();
				placementViewModel.BeginPlacement(elementFactory, UIPosition.GetCurrentMousePosition(base.EditControl.EditPanel));
				return;
			}
			List<Element> newItems = new List<Element>();
			base.TransactionManager.Transact("Duplicate Terminal.", TransactionPurpose.User, delegate
			{
				Execute(delegate (DataAccessor model)
				{
					newItems.Add(model.DuplicateDataAccessor());
				});
			});
			if (SelectionToolViewModel.GetSelectionTool(base.EditControl) is SelectionToolViewModel selectionToolViewModel)
			{
				selectionToolViewModel.SelectItems(newItems);
			}
		}

		/// <summary>
		/// Skips the work when the current single binding already targets the same proxy and
		/// property. Otherwise it uses the data item already bound to that property, or creates
		/// one, adds it to the owner, copies its properties from the proxy, names it and binds it;
		/// the accessor is then pointed at that item.
		/// </summary>
		public void SetSingleBinding(IPanelBindable proxy, PropertySymbol propertyIdentifier)
		{
			DataItemBinding singleBinding = DataItemEditor.SingleBinding;
			if (singleBinding == null || singleBinding.PropertySymbol != propertyIdentifier || singleBinding.Bindable != proxy)
			{
				using IActiveTransaction t = base.TransactionManager.BeginTransaction("Change Property Binding", TransactionPurpose.User);
				Execute(delegate (DataAccessor model)
				{
					DataItem datItem = proxy.GetDataItemForBoundProperty(propertyIdentifier);
					if (datItem == null)
					{
						datItem = new DataItem();
						IDataItemOwner dataItemOwner = model.GetDataItemOwner();
						dataItemOwner.AddDataItem(datItem);
						datItem.UpdateDataItemProperties(proxy, propertyIdentifier);
						datItem.Name = datItem.MakeDefaultName();
						dataItemOwner.BindingManager.SetBinding(proxy, propertyIdentifier, datItem);
						datItem.Name = datItem.MakeDefaultName();
						dataItemOwner.BindingManager.SetBinding(proxy, propertyIdentifier, datItem);
					}
					model.DataItem = datItem;
				});
				t.Commit();
			}
		}

		/// <summary>
		/// Changes arriving after the accessor stops being live are dropped before base handling.
		/// Property names cover both the accessor and its data item, which this editor also
		/// observes through AddElement.
		/// </summary>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			if (DataAccessor.State != ElementState.Live)
			{
				return;
			}
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			bool linkChanged = false;
			if (propertyName == "Direction")
			{
				NotifyPropertyChanged("IsRead");
				NotifyPropertyChanged("IsWrite");
				NotifyPropertyChanged("DirectionSmallImage");
				NotifyPropertyChanged("TerminalDirection");
				InvalidateRender();
			}
			// When the accessor moves to another data item, observation moves from the old item to
			// the new one, so later DataType and Name changes of the new item still reach this
			// method.
			if (propertyName == "DataItem")
			{
				NotifyPropertyChanged("DataItem");
				NotifyPropertyChanged("DataItemEditor");
				NotifyPropertyChanged("Name");
				if (transactionItem is TypedPropertyTransactionItem<DataItem> typedPropertyTransactionItem)
				{
					if (typedPropertyTransactionItem.OldValue != null)
					{
						base.NotificationManager.RemoveObserver(typedPropertyTransactionItem.OldValue as Element, this);
					}
					base.NotificationManager.AddObserver(typedPropertyTransactionItem.NewValue as Element, this);
				}
				linkChanged = true;
			}
			if (propertyName == "Name")
			{
				NotifyPropertyChanged("Name");
				linkChanged = true;
			}
			if (propertyName == "DataType")
			{
				NotifyPropertyChanged("DataType");
				InvalidateRender();
			}
			if (propertyName == "CallDirection")
			{
				NotifyPropertyChanged("IsInOrInOut");
				NotifyPropertyChanged("IsOutOrInOut");
				NotifyPropertyChanged("Usage");
			}
			if (propertyName == "DataAccessors")
			{
				NotifyPropertyChanged("DataAccessorCount");
			}
			// A changed data item or name invalidates the cached link, which is rebuilt eagerly
			// here rather than on the next read.
			if (linkChanged)
			{
				_linkTo = GetLinkToItem();
				NotifyPropertyChanged("LinkTo");
			}
			if (propertyName == "TypeAppearanceProperty")
			{
				NotifyPropertyChanged("DataSource");
				InvalidateRender();
			}
		}

		/// <summary>
		/// Registers for changes on the accessor's terminal and current data item; RemoveElement
		/// must undo the same two registrations.
		/// </summary>
		protected override void AddElement(Element element)
		{
			base.AddElement(element);
			DataAccessor dataAccessor = (DataAccessor)element;
			base.NotificationManager.AddObserver(dataAccessor.Terminal, this);
			base.NotificationManager.AddObserver(dataAccessor.DataItem, this);
		}

		/// <summary>
		/// Removes observation of the terminal and of the data item current at removal time, which
		/// ModelPropertyChanged keeps in step with the accessor.
		/// </summary>
		protected override void RemoveElement(Element element)
		{
			base.RemoveElement(element);
			DataAccessor dataAccessor = (DataAccessor)element;
			base.NotificationManager.RemoveObserver(dataAccessor.Terminal, this);
			base.NotificationManager.RemoveObserver(dataAccessor.DataItem, this);
		}

		/// <summary>
		/// DefaultChangeReadWrite may first switch the bound control to a control; the accessor
		/// direction is set to Read inside the same transaction.
		/// </summary>
		private void ChangeToRead()
		{
			using (IActiveTransaction actTrans = base.TransactionManager.BeginTransaction("Change to Read", TransactionPurpose.User))
			{
				Execute(delegate (DataAccessor model)
				{
					if (!this.DefaultChangeReadWrite(model, Directionality.Control))
					{
						this.AccessorDirection = DataAccessorDirection.Read;
					}
				});
				actTrans.Commit();
			}
		}

		/// <summary>
		/// Same sequence as ChangeToRead, using the indicator directionality and the Write
		/// direction.
		/// </summary>
		private void ChangeToWrite()
		{
			using (IActiveTransaction actTrans = base.TransactionManager.BeginTransaction("Change to Write", TransactionPurpose.User))
			{
				Execute(delegate (DataAccessor model)
				{
					if (!this.DefaultChangeReadWrite(model, Directionality.Indicator))
					{
						this.AccessorDirection = DataAccessorDirection.Write;
					}
				});
				actTrans.Commit();
			}
		}

		/// <summary>
		/// Switches the bound UI control's directionality only when the data item has exactly one
		/// binding, that binding is a UIModel's default property, and no other accessor shares the
		/// data item. It returns false on every path, so both callers always go on to set the
		/// accessor direction as well.
		/// </summary>
		private bool DefaultChangeReadWrite(DataAccessor model, Directionality directionality)
		{
			IEnumerable<DataItemBinding> bindings = model.DataItem.GetBindings();
			if (bindings.HasExactly(1))
			{
				DataItemBinding binding = bindings.First();
				if (binding.Bindable.Element is UIModel && !(from d in model.DataItem.DataAccessors
					where d != model
					select d).Any() && binding.IsDefaultProperty)
				{
					binding.Bindable.SetDirectionality(directionality);
				}
			}
			return false;
		}

		private LinkToItem GetLinkToItem()
		{
			return LinkToItem.GetLinkToItem(DataAccessor.DataItem);
		}

		/// <summary>
		/// Only a change of SelectedDataType on the data item editor triggers a context help
		/// refresh for this node.
		/// </summary>
		private void DataItemEditorOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (propertyChangedEventArgs.PropertyName == "SelectedDataType")
			{
				QueryService<IContextHelpNodeVisualService>().First().NotifyContextHelpVisualUpdated(base.View);
			}
		}

		/// <summary>
		/// Returns null for a null or empty collection, otherwise the first item;
		/// ToggleArrayAndScalar relies on this to seed scalar values from arrays.
		/// </summary>
		private static object GetFirstElement(System.Collections.IEnumerable collection)
		{
			if (collection == null)
			{
				return null;
			}
			System.Collections.IEnumerator enumerator = collection.GetEnumerator();
			if (!enumerator.MoveNext())
			{
				return null;
			}
			return enumerator.Current;
		}

		private void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
		{
			// Only double-clicks whose original source is this node's own visual open the bound
			// controls; clicks routed from other visuals are ignored.
			if (e.OriginalSource == base.View.Visual)
			{
				DataItemEditor.FindControls(sender as FrameworkElement);
			}
		}

		/// <summary>
		/// Acts on the first selected editor: finds the control bound to its data item and, if it
		/// is a VisualModel, flips its Visible flag inside a transaction.
		/// </summary>
		private static void HandleShowControl(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (DataItemEditor.FindControlForDataItem(dataAccessorEditor.DataItem) is VisualModel visualModel)
			{
				using IActiveTransaction t = dataAccessorEditor.Element.TransactionManager.BeginTransaction("Show or hide the control", TransactionPurpose.User);
				visualModel.Visible = !visualModel.Visible;
				t.Commit();
			}
		}

		/// <summary>
		/// For a selected editor, the label reads Hide when the bound control is visible and Show
		/// when it is hidden. It returns false when there is no VisualModel control or the
		/// parameter is not checkable.
		/// </summary>
		private static bool HandleCanShowControl(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor != null)
			{
				VisualModel visualModel = DataItemEditor.FindControlForDataItem(dataAccessorEditor.DataItem) as VisualModel;
				if (parameter is CheckableCommandParameter checkableParameter && visualModel != null)
				{
					checkableParameter.LabelTitle = visualModel.Visible ? LocalizedStrings.DataAccessor_HideControlName : LocalizedStrings.DataAccessor_ShowControlName;
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Only the first selected editor is used, with its view as the anchor for the find
		/// operation.
		/// </summary>
		private static void HandleFindControls(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor != null)
			{
				dataAccessorEditor.DataItemEditor.FindControls(dataAccessorEditor.View);
			}
		}

		/// <summary>
		/// Every selected editor must have valid models and report that its data item editor can
		/// find controls.
		/// </summary>
		private static bool HandleCanFindControls(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return selection.OfType<DataAccessorEditor>().All((DataAccessorEditor vm) => vm.ModelsAreValid() && vm.CanFindControls);
		}

		private static void HandleFindTerminals(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor != null)
			{
				dataAccessorEditor.DataItemEditor.FindTerminals(dataAccessorEditor.View);
			}
		}

		/// <summary>
		/// Every selected editor must have valid models and at least one other accessor on its data
		/// item.
		/// </summary>
		private static bool HandleCanFindTerminals(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return selection.OfType<DataAccessorEditor>().All((DataAccessorEditor vm) => vm.ModelsAreValid() && vm.CanFindTerminals);
		}

		private static void HandleFindDataItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor != null)
			{
				dataAccessorEditor.DataItemEditor.FindDataItem(dataAccessorEditor.View);
			}
		}

		/// <summary>
		/// Finding the data item requires every selected editor's data item editor to report
		/// ForCall.
		/// </summary>
		private static bool HandleCanFindDataItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return selection.OfType<DataAccessorEditor>().All((DataAccessorEditor vm) => vm.ModelsAreValid() && vm.DataItemEditor.ForCall);
		}

		/// <summary>
		/// Unplacing is allowed only when every selected accessor reports CanUnplace.
		/// </summary>
		private static bool OnCanUnplaceTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return selection.OfType<DataAccessorEditor>().All((DataAccessorEditor editor) => editor.DataAccessor.CanUnplace());
		}

		/// <summary>
		/// Only the first selected editor is unplaced; its selection is toggled before the accessor
		/// is moved, and CanUnplace is checked again at execution time.
		/// </summary>
		private static void OnUnplaceTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (selection.OfType<DataAccessorEditor>().FirstOrDefault() is { } dataAccessorEditor)
			{
				SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(dataAccessorEditor);
				if (dataAccessorEditor.DataAccessor.CanUnplace())
				{
					selectionTool.ToggleSelection(dataAccessorEditor, true);
					dataAccessorEditor.DataAccessor.Unplace();
				}
			}
		}

		/// <summary>
		/// Both array and scalar commands call the same toggle, whose direction comes from the
		/// current type rather than from the command used.
		/// </summary>
		private static void HandleChangeToArray(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (selection.OfType<DataAccessorEditor>().FirstOrDefault() is { } dataAccessorEditor)
			{
				dataAccessorEditor.ToggleArrayAndScalar();
			}
		}

		/// <summary>
		/// False without a selected editor, with invalid models, when the type is already an array,
		/// when no binding manager exists, or when the data item is bound to any "DataSource"
		/// property.
		/// </summary>
		private static bool HandleCanChangeToArray(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor != null)
			{
				if (!dataAccessorEditor.ModelsAreValid())
				{
					return false;
				}
				DataAccessor dataAccessor = dataAccessorEditor.DataAccessor;
				if (dataAccessor.DataItem.DataType.IsArray())
				{
					return false;
				}
				DataItemBindingManager bindingManager = (dataAccessorEditor.Model as DataAccessor)?.GetDataItemOwner().BindingManager;
				if (bindingManager == null)
				{
					return false;
				}
				foreach (DataItemBinding item in from b in bindingManager.GetBindings()
					where b.PropertyName == "DataSource"
					select b)
				{
					if (item != null && item.DataItem == dataAccessor.DataItem)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		private static void HandleChangeToScalar(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (selection.OfType<DataAccessorEditor>().FirstOrDefault() is { } dataAccessorEditor)
			{
				dataAccessorEditor.ToggleArrayAndScalar();
			}
		}

		/// <summary>
		/// Same rules as HandleCanChangeToArray, reversed for arrays: it needs an array type whose
		/// element type is not void, and it is still refused for items bound to a "DataSource"
		/// property.
		/// </summary>
		private static bool HandleCanChangeToScalar(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor != null)
			{
				if (!dataAccessorEditor.ModelsAreValid())
				{
					return false;
				}
				DataAccessor dataAccessor = dataAccessorEditor.DataAccessor;
				if (!dataAccessor.DataItem.DataType.IsArray() || dataAccessor.DataItem.DataType.GetElementType().IsVoid())
				{
					return false;
				}
				DataItemBindingManager bindingManager = (dataAccessorEditor.Model as DataAccessor)?.GetDataItemOwner().BindingManager;
				if (bindingManager == null)
				{
					return false;
				}
				foreach (DataItemBinding item in from b in bindingManager.GetBindings()
					where b.PropertyName == "DataSource"
					select b)
				{
					if (item != null && item.DataItem == dataAccessor.DataItem)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		private static void HandleChangeToConstant(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor != null)
			{
				// The conversion is started without awaiting, so the command returns before the
				// constant is created and selected.
				dataAccessorEditor.ChangeToConstantAsync().IgnoreAwait();
			}
		}

		/// <summary>
		/// Needs a selected editor with valid models whose terminal reports that a constant can be
		/// made from it.
		/// </summary>
		private static bool HandleCanChangeToConstant(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			if (dataAccessorEditor == null || !dataAccessorEditor.ModelsAreValid())
			{
				return false;
			}
			return dataAccessorEditor.DataAccessor.Terminal.CanCreateConstantFromTerminal();
		}

		private static void HandleDuplicateTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (selection.OfType<DataAccessorEditor>().FirstOrDefault() is { } dataAccessorEditor)
			{
				dataAccessorEditor.DuplicateTerminal();
			}
		}

		/// <summary>
		/// With one selected accessor whose data item has two or more accessors, the wording is
		/// Read/Write, otherwise Control/Indicator; verbose picks the "change to" variants. Without
		/// any editor, the result is the prefix when verbose and empty otherwise.
		/// </summary>
		private static string GetReadWriteTitle(IEnumerable<IViewModel> selection, bool verbose, bool read)
		{
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().FirstOrDefault();
			string result = string.Empty;
			if (verbose)
			{
				result = LocalizedStrings.DataAccessorChangeTo_Prefix;
			}
			if (dataAccessorEditor != null)
			{
				if (selection.Count() == 1 && dataAccessorEditor.DataAccessorCount > 1)
				{
					if (verbose)
					{
						result = (read ? LocalizedStrings.DataAccessorChangeToRead : LocalizedStrings.DataAccessorChangeToWrite);
					}
					else
					{
						result = (read ? LocalizedStrings.Read : LocalizedStrings.Write);
					}
				}
				else if (verbose)
				{
					result = (read ? LocalizedStrings.DataAccessorChangeToControl : LocalizedStrings.DataAccessorChangeToIndicator);
				}
				else
				{
					result = (read ? LocalizedStrings.Control : LocalizedStrings.Indicator);
				}
			}
			return result;
		}

		/// <summary>
		/// The header uses local direction wording when exactly one accessor is selected and its
		/// data item has several accessors, and normal wording otherwise.
		/// </summary>
		private static bool HandleCanExecuteDirectionHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (!ElementViewModel.ModelsAreValid(selection.OfType<DataAccessorEditor>()))
			{
				return false;
			}
			DataAccessorEditor dataAccessorEditor = selection.OfType<DataAccessorEditor>().First();
			if (selection.Count() == 1 && dataAccessorEditor.DataAccessorCount > 1)
			{
				parameter.LabelTitle = LocalizedStrings.DataAccessorEditor_LocalDirection;
			}
			else
			{
				parameter.LabelTitle = LocalizedStrings.DataAccessorEditor_NormalDirection;
			}
			return true;
		}

		/// <summary>
		/// Wraps all selected editors in one outer transaction from the first editor's manager;
		/// each IsRead assignment opens its own nested transaction inside it.
		/// </summary>
		private static void HandleMakeRead(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (selection.OfType<DataAccessorEditor>().Any())
			{
				using IActiveTransaction t = selection.OfType<DataAccessorEditor>().First().Element.TransactionManager.BeginTransaction("Make Read", TransactionPurpose.User);
				foreach (DataAccessorEditor item in selection.OfType<DataAccessorEditor>())
				{
					item.IsRead = true;
				}
				t.Commit();
			}
		}

		/// <summary>
		/// The checked state is the common IsRead value across the selection; the label is verbose
		/// only when a ContextMenuInfo service is present, i.e. in a context menu.
		/// </summary>
		private static bool HandleCanMakeRead(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<DataAccessorEditor> editors = selection.OfType<DataAccessorEditor>();
			if (!ElementViewModel.ModelsAreValid(editors))
			{
				return false;
			}
			CheckableCommandParameter.SetChecked(parameter, editors.GetCommonBoolean((DataAccessorEditor a) => a.IsRead));
			parameter.LabelTitle = GetReadWriteTitle(selection, parameter.QueryService<ContextMenuInfo>().FirstOrDefault() != null, read: true);
			return true;
		}

		/// <summary>
		/// Mirror of HandleMakeRead, assigning IsWrite under one outer "Make Write" transaction.
		/// </summary>
		private static void HandleMakeWrite(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (selection.OfType<DataAccessorEditor>().Any())
			{
				using IActiveTransaction t = selection.OfType<DataAccessorEditor>().First().Element.TransactionManager.BeginTransaction("Make Write", TransactionPurpose.User);
				foreach (DataAccessorEditor item in selection.OfType<DataAccessorEditor>())
				{
					item.IsWrite = true;
				}
				t.Commit();
			}
		}

		/// <summary>
		/// Mirror of HandleCanMakeRead, using the common IsWrite value and the write wording.
		/// </summary>
		private static bool HandleCanMakeWrite(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<DataAccessorEditor> editors = selection.OfType<DataAccessorEditor>();
			if (!ElementViewModel.ModelsAreValid(editors))
			{
				return false;
			}
			CheckableCommandParameter.SetChecked(parameter, editors.GetCommonBoolean((DataAccessorEditor a) => a.IsWrite));
			parameter.LabelTitle = GetReadWriteTitle(selection, parameter.QueryService<ContextMenuInfo>().FirstOrDefault() != null, read: false);
			return true;
		}

		/// <summary>
		/// Disconnecting sets the call direction to None. Connecting prefers the direction reported
		/// by the bound controls and, if that is None, derives it from the accessor: Input gives
		/// Input, anything else gives Output.
		/// </summary>
		internal void HandleConnect(bool connect)
		{
			if (this.DataItemEditor != null)
			{
				if (!connect)
				{
					this.DataItemEditor.CallDirection = ParameterCallDirection.None;
					return;
				}
				ParameterCallDirection parameterCallDirection = DataItem.GetControlsParameterDirection();
				if (parameterCallDirection == ParameterCallDirection.None)
				{
					parameterCallDirection = ((DataAccessor.Direction == Direction.Input) ? ParameterCallDirection.Input : ParameterCallDirection.Output);
				}
				this.DataItemEditor.CallDirection = parameterCallDirection;
			}
		}

		/// <summary>
		/// True when there is no data item editor or when it reports being connected.
		/// </summary>
		internal bool HandleCanConnect()
		{
			return this.DataItemEditor == null || this.DataItemEditor.IsConnected;
		}

		/// <summary>
		/// Selecting the node also selects its label view model when one exists, and the label's
		/// result then replaces the base result.
		/// </summary>
		public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
		{
			bool result = base.Select(mode, source, elementSelection, position);
			if (base.EditControl.TryGetViewModelForModel(DataAccessor.Label) is ElementViewModel selectableItem)
			{
				result = selectableItem.Select(mode, source, elementSelection, position);
			}
			return result;
		}

		/// <summary>
		/// Deselecting mirrors Select, so the label never stays selected after the node is
		/// deselected.
		/// </summary>
		public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
		{
			base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
			if (base.EditControl.TryGetViewModelForModel(DataAccessor.Label) is ElementViewModel selectableItem)
			{
				selectableItem.Deselect(wasHardSelected, deselectSoftSelectionOnly);
			}
		}

		/// <summary>
		/// When no ancestor supplies an IDataTypeGalleryEditor, the data item editor is offered as
		/// that service.
		/// </summary>
		public override QueryResult<T> QueryService<T>()
		{
			QueryResult<T> result = base.QueryService<T>();
			if (typeof(T) == typeof(IDataTypeGalleryEditor) && !result.Any())
			{
				result = new QueryResult<T>(DataItemEditor as T);
			}
			return result;
		}

		/// <summary>
		/// Once a view is bound, it stays hit-testable while running so the debugging tool can
		/// interact with the node.
		/// </summary>
		protected override void OnBoundViewChanged(PlatformVisual oldView)
		{
			base.OnBoundViewChanged(oldView);
			if (!base.View.IsEmpty)
			{
				DebuggingToolViewModel.SetIsRuntimeHitTestVisible(base.View, true);
			}
		}

		public override void CreateContextHelpServices()
		{
			base.CreateContextHelpServices();
			// Registers the node's own help service with an empty help id and the element's
			// instance name as display name.
			SetService((IContextHelpInfoService)new DataAccessorContextHelpInfoService(this, string.Empty, base.Element.Documentation.InstanceName, providesContextHelp: true));
		}

		/// <summary>
		/// A cluster that is not encapsulated gets the cluster palette category as replacements.
		/// Otherwise the base elements are used, falling back to type-based elements only if they
		/// are already loaded.
		/// </summary>
		public override IEnumerable<IPaletteItemViewModel> ContextPaletteElements
		{
			get
			{
				if (DataType.IsCluster() && !DataType.IsEncapsulated())
				{
					return ContextPaletteHelper.GetReplacementPaletteItemViewModelsByIds(new string[1] { "NI.LabVIEW.VI:PaletteCategory.Cluster" }, this);
				}
				IEnumerable<IPaletteItemViewModel> paletteElements = base.ContextPaletteElements;
				if (!paletteElements.Any())
				{
					paletteElements = ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded(this, DataType, out var _);
				}
				return paletteElements;
			}
		}

		/// <summary>
		/// Help service that prefers documentation written by the user on the linked control over
		/// the built-in XML documentation.
		/// </summary>
		private sealed class DataAccessorContextHelpInfoService : NodeContextHelpInfoService
		{
			private readonly DataAccessorEditor _viewModel;

			public DataAccessorContextHelpInfoService(DataAccessorEditor viewModel, string helpId, string displayName, bool providesContextHelp)
				: base(viewModel, helpId, displayName, providesContextHelp)
			{
				_viewModel = viewModel;
				base.OverridesXmlDocumentationWithUserCreatedDocumentation = true;
			}

			/// <summary>
			/// Completes synchronously: it returns the linked VisualModel's documentation for the
			/// help type, or an empty string when the accessor is not linked to a control or no
			/// documentation exists.
			/// </summary>
			public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
			{
				string result = null;
				if (_viewModel.LinkTo is LinkToControl linkToControl && linkToControl.Proxy.Element is VisualModel element)
				{
					result = UserCreatedDocumentation.GetDocumentationForHelpType(element, type);
				}
				TaskCompletionSource<string> taskCompletionSource = new TaskCompletionSource<string>();
				if (result == null)
				{
					taskCompletionSource.SetResult(string.Empty);
				}
				else
				{
					taskCompletionSource.SetResult(result);
				}
				return taskCompletionSource.Task;
			}
		}
	}
}
