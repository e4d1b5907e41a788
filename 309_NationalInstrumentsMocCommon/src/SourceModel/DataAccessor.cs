using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using RelativeLocation = NationalInstruments.SourceModel.RelativeLocation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Converters;
using NationalInstruments.MocCommon.Resources;
using PlatformStrings = NationalInstruments.PlatformFramework.Resources.LocalizedStrings;

namespace NationalInstruments.MocCommon.SourceModel
{
  /// <summary>
  /// Represents an instance of a/an <see cref="INamedContainer"/>, typically a control or indicator, on a panel.
  /// </summary>
  [DisallowLiteralDocking]
  public class DataAccessor : Node, ICreateControls
  {
    private static readonly SMRect _defaultBounds = new SMRect(0, 0, 40, 15);

    /// <summary>
    /// The DataItemName property symbol.
    /// </summary>
#pragma warning disable CA1056 // Disable obsolete CA1056 due to IdentifierReferenceSerializer: Property of type Gobject should be of a specific type
    public static readonly PropertySymbol DataItemPropertySymbol = ExposeStaticProperty<DataAccessor>(
        nameof(DataItem),
        getter: obj => (DataItem)obj.DataItem,
        setter: (obj, value) => obj.DataItem = (DataItem)value,
        serializer: PropertySerializers.NonObservingIdentifierReferenceSerializer);
#pragma warning restore CA1056 // Disable obsolete CA1056 due to IdentifierReferenceSerializer: Property of type Gobject should be of a specific type

    /// <summary>
    /// The NodeTerminals property symbol: the accessor's terminal with the wire end it is wired to, so that a read wires it again.
    /// </summary>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<DataAccessor>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

    private const string ElementName = "DataAccessor";

    private NodeTerminal _terminal;
    private DataItem _dataItem;

    /// <inheritdoc />
    public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
    {
      // Don't generate DataItem via component model.
      return Components;
    }

    /// <inheritdoc />
    public override XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, XmlNamespaces.MocCommon);

    /// <summary>
    /// Creates a data accessor.
    /// </summary>
    /// <param name="elementCreateInfo">Element creation parameters.</param>
    [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
    public static DataAccessor Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new DataAccessor();
      result.Initialize(elementCreateInfo);
      return result;
    }

    /// <summary>
    /// Creates a new data accessor.
    /// </summary>
    protected DataAccessor()
    {
      Bounds = _defaultBounds;
      Terminal = new NodeTerminal(Direction.Input, SolvaNia.Factory.Double, "Value", TerminalHotspots.CreateInputTerminalHotspot());
    }

    /// <inheritdoc />
    public override IEnumerable<Element> Components
    {
      get
      {
        yield return _terminal;
      }
    }

    /// <summary>
    /// Reads the saved terminal element of a data accessor (a NodeTerminal with its direction) into the accessor's
    /// terminal, and a property node's saved fixed terminals into its own (their identifiers name their wires); other
    /// nodes make their terminals themselves, so their terminal elements are left unread. (A class of its own, so that
    /// the factory that makes data accessors stays the only one declared on DataAccessor.)
    /// </summary>
    public sealed class SavedTerminalFactory
    {
      /// <summary>Gets the terminal of the data accessor or property node being read, or null for another node.</summary>
      /// <param name="elementCreateInfo">Element creation parameters; its new owner is the node being read.</param>
      [XmlParserFactoryMethod("NodeTerminal", PlatformFrameworkNamespace.NamespaceName)]
      public static NodeTerminal Create(IElementCreateInfo elementCreateInfo) =>
        (elementCreateInfo.NewOwner as DataAccessor)?.Terminal ?? (elementCreateInfo.NewOwner as BasePropertyNode)?.ReadSavedFixedTerminal();
    }

    /// <inheritdoc />
    protected override void AddParsedComponent(Element component)
    {
      // The terminal is the only parsed component, so the one built by the constructor is replaced
      // and removed as a component.
      Terminal = (NodeTerminal)component;
    }

    /// <inheritdoc />
    public override SMSize MinimumSize => new SMSize(30, 15);

    /// <summary>
    /// Gets or sets the name of the data that the data accessor reads or writes.
    /// </summary>
    public string DataItemName
    {
      get
      {
        if (DataItem is not null)
        {
          return DataItem.Name;
        }

        return string.Empty;
      }

      set
      {
        // An empty name or a missing data item leaves the name as it was.
        if (!string.IsNullOrEmpty(value) && DataItem is not null)
        {
          DataItem.Name = value;
        }
      }
    }

    /// <summary>
    /// Gets/Sets the Data Item this accessor reads/writes to.
    /// </summary>
    public DataItem DataItem
    {
      get { return _dataItem; }
      set
      {
        if (value != _dataItem)
        {
          var old = _dataItem;
          _dataItem = value;
          // The undo action restores only the field, not the accessor links on the old and new
          // data items.
          TransactionRecruiter.EnlistPropertyItem(this, nameof(DataItem), old, _dataItem, (d, _) => _dataItem = d, TransactionHints.Semantic);
          // Links are kept only while attached; a detached accessor is linked later by
          // OnFirstAttach, so linking here too would register it twice.
          if (State == ElementState.Attached)
          {
            if (old != null)
            {
              old.RemoveLinkedDataAccessor(this);
            }
            if (_dataItem != null)
            {
              _dataItem.AddLinkedDataAccessor(this);
            }
          }
          // Runs even when the new data item is null; UpdateFromDataItem then leaves the terminal
          // type and label as they were.
          UpdateFromDataItem();
        }
      }
    }

    /// <summary>
    /// Gets the terminal associated with the node.
    /// </summary>
    public NodeTerminal Terminal
    {
      get
      {
        return _terminal;
      }

      private set
      {
        // The old terminal is removed before the new one is inserted, so the node never lists two
        // terminals.
        if (_terminal != null)
        {
          OnComponentRemoved(_terminal);
        }

        _terminal = value;
        OnComponentInserted(_terminal);
      }
    }

    /// <summary>
    /// Gets the Direction of the terminal.
    /// </summary>
    public Direction Direction
    {
      get { return _terminal.Direction; }
      set
      {
        _terminal.Direction = value;
        UpdateTerminalGeometry();
      }
    }

    /// <inheritdoc />
    public override void AcceptVisitor(IElementVisitor visitor)
    {
      if (visitor is IMocVisitor mocVisitor)
      {
        mocVisitor.VisitDataAccessor(this);
      }
      else
      {
        base.AcceptVisitor(visitor);
      }
    }

    /// <summary>
    /// Creates a panel data accessor from the terminal.
    /// </summary>
    /// <param name="sourceTerminal">The wire-able terminal.</param>
    /// <param name="createReadDataAccessor">Specifies whether to create a DataAccessor for an input terminal.</param>
    [Obsolete("Call CreateFromTerminal instead (this will require a call to ControlBuildingExtensions.CreateControlMergeScriptAsync to get the control merge script.", false)]
    public static Task<DataAccessor> CreateFromTerminalAsync(WireableTerminal sourceTerminal, bool createReadDataAccessor)
    {
      var connectable = sourceTerminal.Connectable as ICreateControls ?? sourceTerminal as ICreateControls;
      return CreateFromTerminalAsync(sourceTerminal, createReadDataAccessor, connectable);
    }

    private string GetTypeName(ValriTor type)
    {
      // Outside a host, or with no assets for the type, the stock default assets are used, then
      // the type's own name.
      var typeAssets = Host?.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(type) ?? StockTypeAssets.DefaultAssets;
      return typeAssets?.DescribeType(type) ?? type.GetName();
    }
    /// <summary>
    /// Creates a new DataAccessor on the specified diagram. If a data item that matches the name and type exists, it will be used.
    /// </summary>
    /// <param name="dataItemOwner">Specifies where the data item with given name and type can be found or where a new data item will be added.</param>
    /// <param name="diagram">Diagram where a new data accessor will be created.</param>
    /// <param name="createReadDataAccessor">If true, input data accessor will be created. Output data accessor otherwise.</param>
    /// <param name="name">Name of the data item this accessor will read or write to depending on if it is created as an input or output.</param>
    /// <param name="dataType">Specifies data type. Used to find matching existing data item or to create a new one if necessary.</param>
    /// <param name="defaultValue">Default value for data item of this type.</param>
    /// <param name="currentValue">Run time value for data item of this type.</param>
    /// <param name="controlCreator">Control creator that may offer suggested control definition (e.g. when wire is dropped on diagram).</param>
    [Obsolete("Call CreateOnDiagram instead (this will require a call to ControlBuildingExtensions.CreateControlMergeScriptAsync to get the control merge script.", false)]
    public static async Task<DataAccessor> CreateOnDiagramAsync(
      IDataItemOwner dataItemOwner,
      Diagram diagram,
      Terminal terminal,
      bool createReadDataAccessor,
      string name,
      ValriTor dataType,
      object defaultValue,
      object currentValue,
      ICreateControls controlCreator)
    {
      Verifier.VerifyArgumentIsNotNullOrEmpty(name, nameof(name));

      if (dataItemOwner == null || !dataItemOwner.SupportsDiagram)
      {
        throw new InvalidOperationException("Cannot create data accessor from terminal not in a vi.");
      }

      var currentDataItem = dataItemOwner.GetDataItem(name);

      var newDataItem = DataItem.CreateDataItemForType(dataItemOwner, dataType, name, defaultValue, currentValue);
      DataAccessor dataAccessor = null;
      var elements = await newDataItem.CreateDefaultElementsAsync(diagram, createReadDataAccessor, terminal, controlCreator);
      if (elements != null)
      {
        dataAccessor = elements.OfType<DataAccessor>().FirstOrDefault();
      }

      // The adapt flag of a data item that already has this name is carried over; with no existing
      // item the new one adapts.
      var adaptToDiagramType = (currentDataItem == null) || currentDataItem.AdaptToDiagramType;
      // Reference types and typedefs keep whatever adapt flag CreateDataItemForType gave them.
      if (!dataType.IsOrContainsReferenceType()
        && !dataType.IsTypedef())
      {
        newDataItem.AdaptToDiagramType = adaptToDiagramType;
      }
      return dataAccessor;
    }

    /// <summary>
    /// Creates a new DataAccessor on the specified diagram. If a data item that matches the name and type exists, it will be used.
    /// </summary>
    /// <param name="dataItemOwner">Specifies where the data item with given name and type can be found or where a new data item will be added.</param>
    /// <param name="diagram">Diagram where a new data accessor will be created.</param>
    /// <param name="createReadDataAccessor">If true, input data accessor will be created. Output data accessor otherwise.</param>
    /// <param name="name">Name of the data item this accessor will read or write to depending on if it is created as an input or output.</param>
    /// <param name="dataType">Specifies data type. Used to find matching existing data item or to create a new one if necessary.</param>
    /// <param name="defaultValue">Default value for data item of this type.</param>
    /// <param name="currentValue">Run time value for data item of this type.</param>
    /// <param name="controlCreator">Control creator that may offer suggested control definition (e.g. when wire is dropped on diagram).</param>
    /// <param name="controlMergeScript">A tested merge script for a valid control for the data type.</param>
    public static DataAccessor CreateOnDiagram(
      IDataItemOwner dataItemOwner,
      Diagram diagram,
      Terminal terminal,
      bool createReadDataAccessor,
      string name,
      ValriTor dataType,
      object defaultValue,
      object currentValue,
      ICreateControls controlCreator,
      MergeScriptBuildResult controlMergeScript)
    {
      Verifier.VerifyArgumentIsNotNullOrEmpty(name, nameof(name));

      if (dataItemOwner == null || !dataItemOwner.SupportsDiagram)
      {
        throw new InvalidOperationException("Cannot create data accessor without a supportive dataItemOwner.");
      }

      var currentDataItem = dataItemOwner.GetDataItem(name);

      var newDataItem = DataItem.CreateDataItemForType(dataItemOwner, dataType, name, defaultValue, currentValue);
      DataAccessor dataAccessor = null;
      var elements = newDataItem.CreateDefaultElements(diagram, controlMergeScript, createReadDataAccessor, controlCreator);
      if (elements != null)
      {
        dataAccessor = elements.OfType<DataAccessor>().FirstOrDefault();
      }

      // The adapt flag of a data item that already has this name is carried over; with no existing
      // item the new one adapts.
      var adaptToDiagramType = (currentDataItem == null) || currentDataItem.AdaptToDiagramType;
      // Reference types and typedefs keep whatever adapt flag CreateDataItemForType gave them.
      if (!dataType.IsOrContainsReferenceType()
          && !dataType.IsTypedef())
      {
        newDataItem.AdaptToDiagramType = adaptToDiagramType;
      }
      return dataAccessor;
    }

    /// <summary>
    /// Creates a new DataAccessor on the specified diagram. If a data item that matches the name and type exists, it will be used.
    /// </summary>
    /// <param name="dataItemOwner">Specifies where the data item with given name and type can be found or where a new data item will be added.</param>
    /// <param name="diagram">Diagram where a new data accessor will be created.</param>
    /// <param name="createReadDataAccessor">If true, input data accessor will be created. Output data accessor otherwise.</param>
    /// <param name="name">Name of the data item this accessor will read or write to depending on if it is created as an input or output.</param>
    /// <param name="dataType">Specifies data type. Used to find matching existing data item or to create a new one if necessary.</param>
    /// <param name="defaultValue">Default value for data item of this type.</param>
    /// <param name="currentValue">Run time value for data item of this type.</param>
    /// <param name="controlCreator">Control creator that may offer suggested control definition (e.g. when wire is dropped on diagram).</param>
    [Obsolete("Call CreateOnDiagram instead (this will require a call to ControlBuildingExtensions.CreateControlMergeScriptAsync to get the control merge script.", false)]
    public static async Task<DataAccessor> CreateOnDiagramAsync(IDataItemOwner dataItemOwner, Diagram diagram, bool createReadDataAccessor, string name, ValriTor dataType, object defaultValue, object currentValue, ICreateControls controlCreator)
    {
      return await CreateOnDiagramAsync(dataItemOwner, diagram, null, createReadDataAccessor, name, dataType, defaultValue, currentValue, controlCreator);
    }

    /// <summary>
    /// Creates a new DataAccessor on the specified diagram. If a data item that matches the name and type exists, it will be used.
    /// </summary>
    /// <param name="dataItemOwner">Specifies where the data item with given name and type can be found or where a new data item will be added.</param>
    /// <param name="diagram">Diagram where a new data accessor will be created.</param>
    /// <param name="createReadDataAccessor">If true, input data accessor will be created. Output data accessor otherwise.</param>
    /// <param name="name">Name of the data item this accessor will read or write to depending on if it is created as an input or output.</param>
    /// <param name="dataType">Specifies data type. Used to find matching existing data item or to create a new one if necessary.</param>
    /// <param name="defaultValue">Default value for data item of this type.</param>
    /// <param name="currentValue">Run time value for data item of this type.</param>
    /// <param name="controlCreator">Control creator that may offer suggested control definition (e.g. when wire is dropped on diagram).</param>
    /// <param name="controlMergeScript">A tested merge script for a valid control for the data type.</param>
    public static DataAccessor CreateOnDiagram(IDataItemOwner dataItemOwner, Diagram diagram, bool createReadDataAccessor, string name, ValriTor dataType, object defaultValue, object currentValue, ICreateControls controlCreator, MergeScriptBuildResult controlMergeScript)
    {
      return CreateOnDiagram(dataItemOwner, diagram, (Terminal)null, createReadDataAccessor, name, dataType, defaultValue, currentValue, controlCreator, controlMergeScript);
    }

    /// <summary>
    /// Creates a panel data accessor from the terminal.
    /// </summary>
    /// <param name="sourceTerminal">The wire-able terminal.</param>
    /// <param name="createReadDataAccessor">Specifies whether to create a DataAccessor for an input terminal.</param>
    /// <param name="controlCreator">Creator of suggested data type and direction (e.g. when wire is dropped on diagram).</param>
    [Obsolete("Call CreateFromTerminal instead (this will require a call to ControlBuildingExtensions.CreateControlMergeScriptAsync to get the control merge script.", false)]
    public static Task<DataAccessor> CreateFromTerminalAsync(WireableTerminal sourceTerminal, bool createReadDataAccessor, ICreateControls controlCreator)
    {
      var dataItemOwner = sourceTerminal.GetDataItemOwner();
      if (dataItemOwner == null || !dataItemOwner.SupportsDiagram)
      {
        throw new InvalidOperationException("Cannot create data accessor from terminal not in a vi.");
      }

      var name = sourceTerminal.Documentation.InstanceName;

      if (sourceTerminal.Owner is Literal literal)
      {
        // A literal's label text takes priority over its instance name, even when the text is
        // empty.
        name = literal.Label is not null ? literal.Label.Text : literal.Documentation.InstanceName;
      }

      if (string.IsNullOrEmpty(name))
      {
        // If the name is still empty, an accessor source reuses its own data item's name before
        // the localized default is used.
        if (sourceTerminal.Owner is DataAccessor existingAccessor)
        {
          name = existingAccessor.DataItemName;
        }

        if (string.IsNullOrEmpty(name))
        {
          name = createReadDataAccessor ? LocalizedStrings.DataAccessor_Input : LocalizedStrings.DataAccessor_Output; // NOLOC
        }
      }

      return CreateOnDiagramAsync(dataItemOwner, sourceTerminal.Diagram, sourceTerminal, createReadDataAccessor, name, sourceTerminal.DataType, sourceTerminal.DefaultValue, sourceTerminal.CurrentValue, controlCreator);
    }

    /// <summary>
    /// Creates a panel data accessor from the terminal.
    /// </summary>
    /// <param name="sourceTerminal">The wire-able terminal.</param>
    /// <param name="createReadDataAccessor">Specifies whether to create a DataAccessor for an input terminal.</param>
    /// <param name="controlCreator">Creator of suggested data type and direction (e.g. when wire is dropped on diagram).</param>
    public static DataAccessor CreateFromTerminal(WireableTerminal sourceTerminal, bool createReadDataAccessor, ICreateControls controlCreator, MergeScriptBuildResult controlMergeScript)
    {
      var dataItemOwner = sourceTerminal.GetDataItemOwner();
      if (dataItemOwner == null || !dataItemOwner.SupportsDiagram)
      {
        throw new InvalidOperationException("Cannot create data accessor from terminal not in a vi.");
      }

      var name = sourceTerminal.GetInstanceOrTypeNameForTerminal();

      if (string.IsNullOrEmpty(name))
      {
        name = createReadDataAccessor ? LocalizedStrings.DataAccessor_Input : LocalizedStrings.DataAccessor_Output; // NOLOC
      }

      return CreateOnDiagram(dataItemOwner, sourceTerminal.Diagram, sourceTerminal, createReadDataAccessor, name, sourceTerminal.DataType, sourceTerminal.DefaultValue, sourceTerminal.CurrentValue, controlCreator, controlMergeScript);
    }

    /// <summary>
    /// Creates a stack of panel elements from a terminal.
    /// </summary>
    /// <param name="sourceTerminal">The wire-able terminal.</param>
    /// <param name="createReadDataAccessor">Specifies whether to create a DataAccessor for an input terminal.</param>
    /// <param name="controlCreator">Creator of suggested data type and direction (e.g. when wire is dropped on diagram).</param>
    /// <param name="controlMergeScript">A tested merge script for a valid control for the data type.</param>
    public static IEnumerable<Element> CreateElementsFromTerminal(WireableTerminal sourceTerminal, bool createReadDataAccessor, ICreateControls controlCreator, MergeScriptBuildResult controlMergeScript)
    {
      var dataAccessor = CreateFromTerminal(sourceTerminal, createReadDataAccessor, controlCreator, controlMergeScript);

      // Assumes creation returned an accessor; the label is listed with it so both are handled as
      // one stack.
      return ReadOnlyList.Create<Element>(dataAccessor, dataAccessor.Label);
    }

    /// <summary>
    /// Duplicates the source data accessor.
    /// </summary>
    public DataAccessor DuplicateDataAccessor()
    {
      // The accessor is added to the diagram before DataItem is set, so the setter sees it
      // attached and links it to the shared data item at once.
      DataAccessor newDataAccessor = Create(ElementCreateInfo.ForNew);
      OwningDiagram.AddContent(newDataAccessor);
      newDataAccessor.DataItem = DataItem;
      TransferProperties(newDataAccessor, new PropertyTransferOptions(PropertyTransferReason.Duplication));
      // The starting flags hold only Below; inputs gain RightOf and outputs gain LeftOf.
      RelativeLocation locationFlag = RelativeLocation.Below;
      if (newDataAccessor.Terminal.Direction == Direction.Output)
      {
        locationFlag = locationFlag | RelativeLocation.LeftOf;
      }
      else
      {
        locationFlag = locationFlag | RelativeLocation.RightOf;
      }

      SMPoint topLeft = OwningDiagram.FindOpenSpace(newDataAccessor, locationFlag);
      newDataAccessor.TopLeft = topLeft;
      return newDataAccessor;
    }

    /// <summary>
    /// Disconnects from a duplicated data accessor.
    /// </summary>
    public void DisconnectFromDuplicate()
    {
      // If fewer than two accessors share the data item, this one already has it to itself and
      // nothing changes.
      if (DataItem.DataAccessors.Count() < 2)
      {
        return;
      }

      // We need to create a new dataitem so that the data accessors can sync.
      var newDataItem = DataItem.CreateDataItemForType(DataItem.DataItemOwner, DataItem.DataType, DataItemName, DataItem.DefaultValue, DataItem.CurrentValue);
      // Assigning through the property unlinks this accessor from the shared item and links it to
      // the new one, so the other accessors keep the old item.
      DataItem = newDataItem;
    }

    internal void UpdateFromDataItem()
    {
      if (DataItem != null)
      {
        _terminal.DataType = DataItem.DataType;
        if (Label != null)
        {
          Label.Text = DataItemName;
        }
      }
    }

    /// <summary>
    /// Method that updates the terminal geometry
    /// </summary>
    public void UpdateTerminalGeometry()
    {
      Terminal.Hotspot = Terminal.Direction == Direction.Input ?
                                  TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0u, 3, 0) :
                                  TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0u, 0, 0);
    }

    /// <inheritdoc/>
    protected override void OnFirstAttach()
    {
      base.OnFirstAttach();
      if (DataItem != null)
      {
        DataItem.AddLinkedDataAccessor(this);
      }
    }

    /// <inheritdoc />
    protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
    {
      base.OnOwnerChangedFromNewTransaction(oldOwner);

      // A null owner after a new transaction means the accessor was removed from its diagram, so
      // it unlinks from its data item and may take the data item down with it.
      if (Owner == null)
      {
        OnDeleted();
      }
    }

    private void OnDeleted()
    {
      SharedDeleting();
    }

    internal void SharedDeleting()
    {
      if (DataItem != null)
      {
        DataItem.RemoveLinkedDataAccessor(this);
        // The data item and its panel controls are removed only when this was the last accessor
        // linked to it. With two accessors sharing one item, deleting one keeps the item and its
        // control.
        if (!DataItem.DataAccessors.Any())
        {
          // Clean Up bindings.
          var bindings = DataItem
                         .GetBindings()
                         .Where(b => b.IsDefaultProperty)
                         .Select(b => b.Bindable)
                         .ToArray();
          DataItem.Delete();
          // Delete the databased bindings.
          bindings
            .ForEach(c => c.Element.Delete());
        }
      }
    }

    /// <inheritdoc />
    public override void InitializeLabel(DiagramLabel label)
    {
      base.InitializeLabel(label);
      label.IsReadOnly = false;
      label.Text = DataItemName;
    }

    /// <inheritdoc/>
    public override void EnsureView(EnsureViewHints hints)
    {
      base.EnsureView(hints);
      UpdateTerminalGeometry();
    }

    /// <inheritdoc/>
    public override ViewAlignment ViewAlignment
    {
      get
      {
        if (Direction is Direction.Output)
        {
          return ViewAlignment.Right;
        }

        return ViewAlignment.Left;
      }
    }

    /// <inheritdoc/>
    public override object GetCurrentValueForTerminal(WireableTerminal terminal)
    {
      // It's buffered!  No overrides.
      // return default value instead of current value.
      if (_dataItem == null)
      {
        return base.GetCurrentValueForTerminal(terminal);
      }

      if (_dataItem.IsBuffered)
      {
        return terminal.DataType.CreateDefaultValue();
      }
      else
      {
        return _dataItem.CurrentValue;
      }
    }

    /// <inheritdoc/>
    public override object GetDefaultValueForTerminal(WireableTerminal terminal)
    {
      if (_dataItem != null)
      {
        return _dataItem.DefaultValue;
      }

      return base.GetDefaultValueForTerminal(terminal);
    }

    /// <inheritdoc/>
    public override string GetDefaultValueTextForTerminal(WireableTerminal terminal)
    {
      // No default value text is ever shown for this node's terminal.
      return string.Empty;
    }

    /// <inheritdoc/>
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
      return new Documentation()
      {
        Name = Terminal.Direction == Direction.Input ?
            LocalizedStrings.DataAccessor_ValueIn :
            LocalizedStrings.DataAccessor_ValueOut,
        InstanceName = DataItemName
      };
    }

    /// <inheritdoc />
    protected override IDocumentation CreateDocumentation()
    {
      var dataTypeAsString = GetTypeName(DataItem?.DataType ?? SolvaNia.Void);
      var newName = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DataAccessor_TerminalDocumentationLabel, dataTypeAsString);
      return new Documentation()
      {
        Name = newName,
        InstanceName = DataItemName
      };
    }

    /// <inheritdoc/>
    public override MergeResult Replace(MergeScript replacement)
    {
      // The old accessor is not deleted here; ReplaceDataAccessorAndRelatedElements deletes it
      // last, after wires and controls have moved over.
      var replaceResults = ReplaceWithoutDeleting(replacement, typeof(DataAccessor));
      // Primary added elements are preferred; any added node is the fallback.
      var replacementNode = replaceResults.PrimaryElementsAdded.OfType<Node>().FirstOrDefault() ?? replaceResults.ElementsAdded.OfType<Node>().FirstOrDefault();
      var replacementDataAccessor = replacementNode as DataAccessor;
      // A replacement that is a node but not a data accessor gets only the wires; control handling
      // is skipped and this accessor is still deleted.
      if (replacementNode != null && replacementDataAccessor == null)
      {
        ConnectWiresToReplacement(replacementNode);
      }

      ReplaceDataAccessorAndRelatedElements(replacementDataAccessor);

      return replaceResults;
    }

    internal void ReplaceDataAccessorAndRelatedElements(DataAccessor replacementDataAccessor)
    {
      if (replacementDataAccessor != null)
      {
        ConnectWiresToReplacement(replacementDataAccessor);

        // Both control lists are read before DataItem.Delete removes the bindings of the old item.
        var replacedUIModels = DataItem.GetBindings().Select(binding => binding.Bindable.Control).ToList();
        var replacementUIModels = replacementDataAccessor.DataItem.GetBindings().Select(binding => binding.Bindable.Control).ToList();

        DataItem.TransferProperties(replacementDataAccessor.DataItem, new PropertyTransferOptions(PropertyTransferReason.ReplaceNotDuplicating));

        // The list is copied first because setting DataItem on another accessor unlinks it from
        // this item's DataAccessors while it is being enumerated.
        foreach (var otherAccessor in DataItem.DataAccessors.Where(accessor => accessor != this).ToList())
        {
          otherAccessor.DataItem = replacementDataAccessor.DataItem;
        }

        // Only the data item is deleted here; this accessor stays until the Delete at the end.
        DataItem.Delete();

        // The control is moved and its properties copied only when each side has exactly one bound
        // control; otherwise the controls are left as they are.
        if (replacedUIModels.Count == 1 && replacementUIModels.Count == 1)
        {
          var ourControl = replacedUIModels.First();
          var newControl = replacementUIModels.First();

          // A new control under a different owner is moved under the old control's owner and takes
          // its top and left position.
          if (newControl.Owner != ourControl.Owner)
          {
            newControl.ReparentUnder(ourControl.Owner);
            var ourVizualModel = ourControl as VisualModel;
            var newVisualModel = newControl as VisualModel;
            if (ourVizualModel != null && newVisualModel != null)
            {
              newVisualModel.Top = ourVizualModel.Top;
              newVisualModel.Left = ourVizualModel.Left;
            }
          }

          ourControl.TransferProperties(newControl, new PropertyTransferOptions(PropertyTransferReason.ReplaceNotDuplicating));
          ourControl.Delete();
        }
      }

      // This accessor is deleted even when there is no replacement accessor.
      Delete();
    }

    /// <inheritdoc/>
    public override void TransferProperties(Content destination, PropertyTransferOptions options)
    {
      base.TransferProperties(destination, options);
      if (destination is DataAccessor dataAccessor)
      {
        // Direction is copied after the base transfer, and its setter also rebuilds the
        // destination's terminal hotspot.
        dataAccessor.Direction = Direction;
      }
    }

    /// <inheritdoc />
    public override string SpecificKind
    {
      get
      {
        var dataType = DataItem?.DataType ?? SolvaNia.Void;
        var helpIdModifier = StockTypeAssets.GetHelpId(dataType, Host);
        if (dataType.IsArray())
        {
          // For example, an array type whose help id is "Numeric" gives the modifier
          // "ArrayNumeric".
          helpIdModifier = "Array" + helpIdModifier;
        }

        // An empty modifier leaves the base kind with no trailing dot.
        return base.SpecificKind + (string.IsNullOrEmpty(helpIdModifier) ? string.Empty : "." + helpIdModifier);
      }
    }

    /// <inheritdoc />
    public override string DomainName => StockTypeAssets.GetDomainName(DataItem == null ? SolvaNia.Void : DataItem.DataType, Host, base.DomainName);

    /// <inheritdoc />
    public override string TerminalSpecificKind(Terminal terminal)
    {
      return SpecificKind;
    }

    /// <summary>
    /// Data item binding control.
    /// </summary>
    public Element ItemBindingControlElement
    {
      get
      {
        if (DataItem != null)
        {
          var itemBinding = DataItem.GetBindings().FirstOrDefault();
          if (itemBinding != null)
          {
            return itemBinding.Bindable.Element;
          }
        }
        return null;
      }
    }

    /// <inheritdoc />
    public override bool SupportsDiagramFlag<T>()
    {
      Type flagType = typeof(T);
      Type breakpointType = typeof(Breakpoint);
      // Breakpoints, and any flag type derived from Breakpoint, are never allowed on a data
      // accessor.
      if (flagType == breakpointType || flagType.IsSubclassOf(breakpointType))
      {
        return false;
      }

      return base.SupportsDiagramFlag<T>();
    }

    /// <inheritdoc />
    public override IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
    {
      // The data item always goes into the merge; its bound panel elements and their grouped
      // controls are added only for the primary merge.
      List<MergeElement> mergeElements = new() { new MergeElement(DataItem) };
      if (isPrimary)
      {
        var bindings = DataItem.GetBindings();
        // The match path makes a merged binding resolve among the owner's unplaced panel items,
        // filtered by palette identifier when there is one.
        string matchPath = "./ancestor::SourceFile/=IDataItemOwner/=PanelUnplacedItems" + PanelTypePathRestriction();
        mergeElements.AddRange(bindings.Select(binding => new MergeElement(binding.Bindable.Element, matchPath)));
        foreach (var binding in bindings)
        {
          mergeElements.AddRange(PanelMergeSourceService.GetGroupedControls(binding.Bindable.Control).Select(element => new MergeElement(element, matchPath)));
        }
      }
      return base.GetItemsToAddToBuilder(isPrimary).Concat(mergeElements);
    }

    // Create a path restriction for panel type (e.g. XCtrl, XVI) so search for the binding only looks at pertinent panels.
    private string PanelTypePathRestriction()
    {
      PanelUnplacedItems unplacedItems = DataItem.DataItemOwner.PanelUnplacedItems;
      if (unplacedItems != null)
      {
        // For example, a palette identifier of P gives "[@PaletteIdentifier='P']". The invariant
        // culture keeps the path the same on any locale.
        return string.Format(CultureInfo.InvariantCulture, "[@PaletteIdentifier='{0}']", unplacedItems.PaletteIdentifier);
      }
      // With no unplaced items the path has no restriction on panel type.
      return string.Empty;
    }

    /// <inheritdoc />
    public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
    {
      var mergedControlDefinition = GTypeControlDefinition.GetControlDefinition(startingMergeLocation);
      if (mergedControlDefinition != null)
      {
        // The control's default direction is the opposite of the terminal's: an input accessor
        // writes the item, so its control becomes an indicator.
        mergedControlDefinition.SetDefaultDirectionIfNecessary(Direction == Direction.Input ? Directionality.Output : Directionality.Input);
        resolver.ParsedElements.Select(pe => pe.Element).OfType<UIModel>()
          .ForEach(controlModel => controlModel.SetDirectionality(mergedControlDefinition.DefaultDirection));
      }
    }

    /// <summary>
    /// Creates a control and changes the literal model to data accessor.
    /// </summary>
    /// <param name="literal">The literal.</param>
    /// <param name="control">True if changing to a control, false if changing to an indicator.</param>
    public static async Task<DataAccessor> ChangeLiteralToTerminalAsync(ILiteralModel literal, bool control)
    {
      var directionality = control ? Directionality.Input : Directionality.Output;
      var connectable = literal.OutputTerminal.Connectable as ICreateControls ?? literal.OutputTerminal as ICreateControls;
      MergeScriptBuildResult result = await literal.OutputTerminal.CreateControlMergeScriptAsync(connectable, directionality);
      using (var transaction = literal.LiteralModel.TransactionManager.BeginTransaction("Change to Control"))
      {
        DataAccessor dataAccessor;
        try
        {
          dataAccessor = CreateFromTerminal(literal.OutputTerminal, control, connectable, result);
          dataAccessor.Top = literal.LiteralModel.Top;
          // Aligning right edges keeps the accessor where the literal's output terminal was.
          dataAccessor.Left = literal.LiteralModel.Bounds.Right - dataAccessor.Width;
          var labelPosition = LabelHelpers.GetLabelPosition(literal.LiteralModel);

          if (literal.LiteralModel.Label is not null)
          {
            if (dataAccessor.Label is null)
            {
              LabelHelpers.SetLabelVisible(dataAccessor, true);
              // If we add a label, we should position the new label based on what the literal's label visibility is.
              // If the label is visible the position will not change since the order is retained. If the label is not visible,
              // the label will be positioned to the bottom/right.
              if (!literal.LiteralModel.Label.Visible)
              {
                // The new label goes to the right when the literal's label was hidden, because no
                // visible position exists to keep.
                labelPosition = LabelPosition.Right;
              }
            }
            LabelHelpers.SetLabelPosition(dataAccessor, labelPosition);
          }

          // Transfer numeric display properties only if the literal is not a part of a type definition, as
          // they are set in the type definition model correctly.
          if (!literal.LiteralModel.IsConnectedToTypeDefinition())
          {
            var numericLiteral = literal.QueryService<INumericModel>().FirstOrDefault();
            if (numericLiteral is not null && dataAccessor.DataItem.SingleBinding is not null)
            {
              var numericControl = dataAccessor.DataItem.SingleBinding.Bindable.Element as INumericModel;
              SetupNumericControlFromNumericLiteral(numericLiteral, numericControl);
            }
            else
            {
              var arrayLiteral = literal.QueryService<ArrayLiteral>().FirstOrDefault();
              if (arrayLiteral is not null)
              {
                var numericArrayElement = arrayLiteral.ArrayElement.QueryService<INumericModel>().FirstOrDefault();
                if (dataAccessor.DataItem.SingleBinding is not null)
                {
                  var arrayViewer = dataAccessor.DataItem.SingleBinding.Bindable.Element as ArrayViewerModel;
                  if (arrayViewer is not null)
                  {
                    var arrayElementControl = arrayViewer.ArrayElement as INumericModel;
                    SetupNumericControlFromNumericLiteral(numericArrayElement, arrayElementControl);
                  }
                }
              }
            }
          }
          // Wires are moved to the new terminal before the literal is deleted, so its connections
          // are not lost with it.
          WireableTerminal.SwapConnectedTerminals(literal.OutputTerminal, dataAccessor.Terminal);
          literal.LiteralModel.Delete();
          transaction.Commit();
          return dataAccessor;
        }
        catch (InvalidOperationException)
        {
          // Any InvalidOperationException from the creation path, such as a terminal outside a
          // supporting owner, ends with a message and a null result. The transaction is not
          // committed.
          NIMessageBox.Show(PlatformStrings.CreateNode_NotSupported);
          return null;
        }
      }
    }

    private static void SetupNumericControlFromNumericLiteral(INumericModel numericLiteral, INumericModel numericControl)
    {
      // Nothing is copied when either side is not numeric, such as a non-numeric array element.
      if (numericLiteral is null || numericControl is null)
      {
        return;
      }

      numericControl.Radix = numericLiteral.Radix;
      numericControl.RadixVisibility = numericLiteral.RadixVisibility;
      numericControl.UnitAnnotation = numericLiteral.UnitAnnotation;
      // Panels and Diagrams have different number formatting syntax in the value formatter, so all numeric literals converted to
      // numeric controls need to update the formatter to the correct syntax for panels
      string valueFormatter = numericLiteral.ValueFormatter;
      // The plain R format from the diagram is swapped for the panel's default formatter, since
      // the two use different syntax.
      if (valueFormatter.Equals(ValueFormatterConverter.LVFormatterPrefix + "R"))
      {
        numericControl.SetNumericValueFormatter(NumericValueFormatterModel.DefaultNumericValueFormatterModel);
      }
      else
      {
        numericControl.SetNumericValueFormatter(valueFormatter);
      }
    }

    /// <inheritdoc />
    public async Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
    {
      // This code is a bit weird as it needs to be done just in case we need the UI after it is updated
      using (DataItem.AcquireModelReadLock())
      {
        var itemBinding = DataItem.SingleBinding;
        // The existing control is reused only when this data item is its one and only binding;
        // otherwise a new control is built.
        if (itemBinding != null && DataItem.DataItemOwner.BindingManager.GetBindings(itemBinding.Bindable).HasExactly(1))
        {
          var bindable = itemBinding.Bindable;
          var builder = new MergeScriptBuilder(Host, MergeScriptType.Primary);
          builder.AddElement(new MergeElementInfo(bindable.Element));
          return builder.CreateResult(true).ToEnumerable();
        }
      }

      var controlBuilder = ControlBuilder.GetControlBuilder(Host);
      var terminal = context.QueryService<Terminal>().FirstOrDefault();
      CreateControlContext createControlContext = new CreateControlContext(Host, this.GetPanelPaletteIdentifier(), terminal?.ParentScope, context.Type, context.Directionality);

      // NOTE: context.Element should always be null
      // because the first check will fail and it will not have an item binding when called this way
      // (this is called from anchor menu which there is currently no way of creating a param bound to the nodes)
      return await controlBuilder.CreateControlAsync(createControlContext);
    }

    /// <inheritdoc />
    public bool UseValuesFromUIModel => false;

    /// <inheritdoc />
    public override QueryResult<T> QueryService<T>()
    {
      if (typeof(T) == typeof(ISearchable))
      {
        var searchable = base.QueryService<ISearchable>().FirstOrDefault();
        if (searchable == null)
        {
          searchable = new DefaultSearchableService(this);
        }

        // The replace function is set on every query, so even a searchable supplied by the base
        // class renames the data item.
        searchable.ReplaceFunction = replaceInfo =>
        {
          DataItemName = SearchableHelper.ReplaceTextInField(
                            DataItemName,
                            replaceInfo.OldText,
                            replaceInfo.NewText);
        };
        return new QueryResult<T>(searchable as T);
      }

      return base.QueryService<T>();
    }
  }
}
