/*
 * Presents a stream constant node in the diagram editor. It draws a nine-grid background and a
 * mask colored by the data type, and hosts an inline text box whose text and read-only state are
 * bound to Value and ReadOnly. It also builds the configuration pane and the context menu. Edits
 * typed into the text box go through Value, which parses the comma-separated tokens for the
 * element type, caps their number and writes ManualData inside a user transaction. The constructor
 * registers the view model as an observer of the data initialization element, and OnDataChanged
 * and ModelPropertyChanged then raise the property-change notifications that make bindings and the
 * property grid reread their values.
 */
using ComponentModel=System.ComponentModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.NativeTarget;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
  /// <summary>
  /// View model for the Stream Constant node
  /// </summary>
  public class StreamConstantViewModel : DataInitializationContextViewModel
  {
    #region Member fields

    /// <summary>
    /// Created on the first read of Content and reused after that, so its bindings are set up only
    /// once.
    /// </summary>
    TransactedTextBox _contentEditor;

    /// <summary>
    /// These names are passed to NotifyPropertyChanged and to bindings, which resolve properties by
    /// name, so each string must match the name of the property it refers to.
    /// </summary>
    static readonly string _contentPropertyName = LocalizationHelpers.NotLocalized("Content");
    static readonly string _readOnlyPropertyName = LocalizationHelpers.NotLocalized("ReadOnly");
    static readonly string _valuePropertyName = LocalizationHelpers.NotLocalized("Value");
    static readonly string _selectedDataTypePropertyName = LocalizationHelpers.NotLocalized("SelectedDataType");
    static readonly string _selectedDataOptionPropertyName = LocalizationHelpers.NotLocalized("SelectedDataOption");

    /// <summary>
    /// Shared by every instance and handed to the representation group in CreateCommandContent.
    /// </summary>
    static readonly DataTypeCommand _dataTypeCommand = new DataTypeCommand(UpdateDataTypeCommand);

    #endregion

    #region Constructors

    /// <summary>
    /// The base receives the node, its data initialization, the pane label and three flags.
    /// Observer registration comes before RefreshData, so changes on the data initialization
    /// element reach this view model from the start.
    /// </summary>
    public StreamConstantViewModel(StreamConstant node) : base(node, node.DataInitialization,
      LocalizedStrings.StreamConstantViewModel_ConstantData_Label, true, true, false)
    {
      DataInitialization.AsElement.AddObserver(this);
      DataInitialization.RefreshData();
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Value and ReadOnly feed the text box bindings, so raising both makes the editor reread its
    /// text and whether it is editable.
    /// </summary>
    protected override void OnDataChanged()
    {
      NotifyPropertyChanged(_readOnlyPropertyName);
      NotifyPropertyChanged(_valuePropertyName);
    }

    /// <summary>
    /// The selection, host and site are ignored; all of the work is done by the shared utility for
    /// this view model type.
    /// </summary>
    static bool UpdateDataTypeCommand(ICommandParameter command, IEnumerable<IViewModel> selection, ICompositionHost host,
      DocumentEditSite site)
    {
      return ViewModelUtilities.UpdateDataTypeCommand<StreamConstantViewModel>(command, false);
    }

    /// <summary>
    /// Only changes to this node's own data type property are handled here; changes on other
    /// elements, and other properties, are left to the base.
    /// </summary>
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      if (ReferenceEquals(modelElement, StreamConstantNode))
      {
        if (propertyName.Equals(
            SharedPropertyNames.DataTypePropertyName))
        {
          // Data Type has changed so we need to update the mask image, and notify the property grid that both the
          // Data Option and Data Type properties should be refreshed.
          InvalidateRender();
          // Value and Content are refreshed too, because the value's parsing and the text box
          // margin depend on the data type and on whether it is an array.
          NotifyPropertyChanged(_valuePropertyName);
          NotifyPropertyChanged(_contentPropertyName);
          NotifyPropertyChanged(_selectedDataOptionPropertyName);
          NotifyPropertyChanged(_selectedDataTypePropertyName);
          NotifyPropertyChanged(SharedPropertyNames.DataTypePropertyName);
        }
      }
    }
    #endregion

    #region Properties

    /// <summary>
    /// A direct cast, so it throws InvalidCastException if the model is not a StreamConstant.
    /// </summary>
    StreamConstant StreamConstantNode => (StreamConstant) Model;

    /// <summary>
    /// The as cast yields null when the node's data initialization is some other type; the members
    /// below dereference the result directly.
    /// </summary>
    DataInitialization DataInitialization => StreamConstantNode.DataInitialization as DataInitialization;
    
    public override bool CanChangeTemplate => false;

    public override bool CanChangeLabelLocation => true;

    #endregion

    #region Methods

    /// <inheritdoc />
    public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection,
      UIPosition position)
    {
      // The node is selected first, then its label view model if one exists; when a label exists,
      // its result replaces the node's result as the return value.
      bool result = base.Select(mode, source, elementSelection, position);
      IElementViewModel labelViewMode = EditControl.TryGetViewModelForModel(Model.Label);
      if (labelViewMode != null)
      {
        result = labelViewMode.Select(mode, source, elementSelection, position);
      }
      return result;
    }

    /// <inheritdoc />
    public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
    {
      base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
      // Mirrors Select so the label never stays selected after its node is deselected.
      EditControl.TryGetViewModelForModel(Model.Label)?.Deselect(wasHardSelected, deselectSoftSelectionOnly);
    }

    // Use the following to fit glyphs to our node.
    public override ViewSizeMode ViewSizeMode => ViewSizeMode.ShrinkToFit | ViewSizeMode.Restricted;

    /// <summary>
    /// Returns an empty sequence, so no output terminals are offered for configuration.
    /// </summary>
    public override IEnumerable<WireableTerminal> ConfigurableOutputTerminals => Enumerable.Empty<WireableTerminal>();

    /// <inheritdoc />
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        // Arrays use different artwork with a wider left border, so the nine-grid slicing changes
        // as well: the left slice is 23 for an array and 13 for a scalar, while the other edges
        // stay at 9, 13 and 4.
        bool isArray = DataType.IsArray();
        Thickness border = isArray
          ? new Thickness(23, 9, 13, 4)
          : new Thickness(13, 9, 13, 4);
        string image = isArray ? LocalizationHelpers.NotLocalized("Background;Editor/NodeResources/StreamArrayConstant_96.xml") :
                                 LocalizationHelpers.NotLocalized("Background;Editor/NodeResources/StreamConstant_96.xml");
        // The background and the mask use the same slicing and stretch alignment, so they scale
        // identically and stay aligned at any node size.
        var backgroundImage = new ViewModelImageData(this)
        {
          VectorSource = NineGridParsing.LoadVectorImage(typeof(DspDiagramResourceLocator), image),
          HorizontalAlignment = HorizontalAlignment.Stretch,
          VerticalAlignment = VerticalAlignment.Stretch,
          Slicing = border
        };
        image = isArray ? LocalizationHelpers.NotLocalized("Mask;Editor/NodeResources/StreamArrayConstant_96.xml") :
                          LocalizationHelpers.NotLocalized("Mask;Editor/NodeResources/StreamConstant_96.xml");
        // The mask brush comes from the data type, which is why ModelPropertyChanged calls
        // InvalidateRender when the type changes.
        var maskImage = new ViewModelImageData(this)
        {
          VectorSource = NineGridParsing.LoadVectorImage(typeof(DspDiagramResourceLocator), image),
          HorizontalAlignment = HorizontalAlignment.Stretch,
          VerticalAlignment = VerticalAlignment.Stretch,
          Slicing = border,
          MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType)
        };
        // The background is yielded before the mask.
        yield return backgroundImage;
        yield return maskImage;
      }
    }

    public override object Content
    {
      get
      {
        // The bindings use the relative paths Value, ReadOnly and the shared tooltip name.
        if (_contentEditor == null)
        {
          _contentEditor = new TransactedTextBox()
          {
            MaxWidth = 300,
            TextBrush = PlatformBrushes.Text,
            Margin = LiteralLayoutData.NumericTextContentMargin,
			TextWrapping = TextWrapping.NoWrap,
            TextTrimming = SMTextTrimming.CharacterEllipsis
          };

          _contentEditor.SetBinding(TextBox.TextProperty, new Binding(_valuePropertyName));
          _contentEditor.SetBinding(TextBoxBase.IsReadOnlyProperty, new Binding(_readOnlyPropertyName));
          _contentEditor.SetBinding(FrameworkElement.ToolTipProperty,
            new Binding(SharedPropertyNames.ToolTipPropertyName));
        }
        // Set on every read, after the initializer's margin, so the left inset follows the current
        // artwork: 24 for an array and 13 for a scalar, matching the 23 and 13 left slices in
        // RenderData.
        _contentEditor.Margin = DataType.IsArray() ? new Thickness(24, 0, 14, 2) : new Thickness(13, 0, 14, 2);
        return _contentEditor;
      }
    }

    /// <summary>
    /// Gets/Sets the Value to be displayed as the node content
    /// </summary>
    public string Value
    {
      // A null formatted value is shown as an empty string.
      get { return DataInitialization.FormattedData ?? string.Empty; }
      set
      {
        // When the text equals the current formatted data, nothing happens and no transaction is
        // opened.
        if (value != DataInitialization.FormattedData)
        {
          // Each token is parsed for this type in the current culture and then converted back to a
          // string.
          ValriTor elementType = DataType.GetElementTypeIfArray();
          string[] tokenized = DataInitialization.ParseCommaSeparatedData(value).Select(token =>
            DataTypeHelpers.ParseDataForType(token, elementType,
              CultureInfo.CurrentCulture).ToString()).ToArray();
          // Ensure that we don't go over the max number of elements - if the user goes over, we'll just ignore the rest.
          int numberOfElements = Math.Min(tokenized.Length, DataInitialization.MaxNumberOfElements);
          // For example, if MaxNumberOfElements were 3 and the user typed four values, Math.Min(4,
          // 3) keeps only the first three tokens, which are joined with
          // SharedConstants.DataDelimiter.
          StringBuilder builder = new StringBuilder(string.Join(SharedConstants.DataDelimiter, tokenized, 0,
            numberOfElements));
          using (IActiveTransaction tx = Model.TransactionManager.BeginTransaction("Stream Constant Value Change",
            TransactionPurpose.User))
          {
            // The edit is written to ManualData, while the getter reads FormattedData from the
            // data initialization.
            StreamConstantNode.ManualData = builder.ToString();
            tx.Commit();
          }
        }
      }
    }

    protected override ValriTor DataType
    {
      get { return StreamConstantNode.DataType; }
      set
      {
        // Assigning the current type is a no-op and opens no transaction.
        if (value != DataType)
        {
          using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction(
            "Stream Constant Data Type Changed",
            TransactionPurpose.General))
          {
            ValriTor newType = value;
            // If based on existing fixed-size array constant, need to update elements with the same dimension size
            // Cannot update variable-size array constant dimension as we don't know what the user wants as the new dimensions
            // For variable-size array user is better off to go to the ValriTor directly and then select the right dimension size
            // from the UI
            if (DataType.IsFixedSizeArray())
            {
              // For example, if the old type is a fixed-size array of 8 elements and a new type is
              // chosen, the node receives a fixed-size array of 8 of the new type. Scalar and
              // variable-size array types are assigned unchanged.
              uint oldDimensionSize = DataType.GetOneDimFixedSize();
              newType = newType.MakeFixedSizeArray(oldDimensionSize);
            }
            StreamConstantNode.DataType = newType;
            transaction.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Built from the same render images, so the icon matches the node's array or scalar artwork
    /// and its type color.
    /// </summary>
    public override IEnumerable<NineGridData> IconData => ViewModelUtilities.CompositeIconImage(RenderData);

    /// <summary>
    /// Adds the pane header, then the groups in this order: visual style, array configuration when
    /// needed, representation (driven by the shared data type command), documentation, and finally
    /// the data initialization commands.
    /// </summary>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      using (context.AddConfigurationPaneHeaderContent())
      {
        context.AddConfigurationHeaderContent();
      }
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
        {
          context.Add(NodeCommands.ToggleLabelVisibleCommand);
          context.Add(NodeCommands.LabelPositionCommand, ChoiceComboBoxFactory.ForConfigurationPane);
          context.Add(NodeCommands.AutoSizeLabelCommand);
        }
        AddArrayConfigurationCommandsIfNeeded(context);
        ViewModelUtilities.AddRepresentationGroup(context, this, InnerType, _dataTypeCommand);
        using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPane))
        {
          context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
          context.Add(HelpCommonHelpers.ReferenceHelpCommand);
        }
        AddDataInitializationCommandContent(context);
      }
    }

    protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
    {
      base.OnCreateContextMenu(args);
      // A separator on the root menu is added after the base items, before the commands for
      // changing to a port, array or scalar and for docking.
      args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
      {
        PopupMenuParent = MenuPathCommands.RootMenu,
        Weight = 0.01
      });
      args.Add(new ShellCommandInstance(DspLiteralCommands.ChangeToInputPortCommand));
      args.Add(new ShellCommandInstance(DspLiteralCommands.ChangeToOutputPortCommand));
      args.Add(new ShellCommandInstance(LiteralCommands.ChangeToArrayCommand));
      args.Add(new ShellCommandInstance(LiteralCommands.ChangeToScalarCommand));
      args.Add(new ShellCommandInstance(TerminalConstantsCommands.DockConstantCommand));
    }

    /// <summary>
    /// Returns the first registered option compatible with the inner type, or null if no option
    /// matches.
    /// </summary>
    public override DataTypeOption SelectedDataOption => RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(InnerType));

    /// <summary>
    /// Gets the terminal to configure.
    /// </summary>
    public override Terminal TerminalToConfigure => StreamConstantNode.ValueTerminal;

    #endregion
  }
}
