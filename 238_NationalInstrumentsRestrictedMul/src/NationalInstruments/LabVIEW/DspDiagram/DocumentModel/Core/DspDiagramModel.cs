using NationalInstruments.Fpga.DataTypes;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.DocumentModel.Rules;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using System.Collections;

namespace NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core
{
  /// <summary>
  /// This class is the MrMoc function definition
  /// </summary>
  [Export(typeof(DspDiagramModel))]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class DspDiagramModel : DataflowFunctionDefinition, IDspDiagramModel, IDiagramMethod, IElement, IDspNotifyPropertyChanged, INotifyPropertyChanged, IOverrideDebugging
  {
    #region Constants and Fields

    /// <summary>
    /// hasErrorsPropertyName
    /// </summary>
    private static readonly string _hasErrorsPropertyName =
      NationalInstruments.Core.LocalizationHelpers.NotLocalized("HasErrors");

    /// <summary>
    /// Property name for the diagram identifier.
    /// </summary>
    private static readonly string _identifierPropertyName =
      NationalInstruments.Core.LocalizationHelpers.NotLocalized("Identifier");

    /// <summary>
    /// Property name for the diagram optimization property.
    /// </summary>
    private static readonly string _optimizationLevelPropertyName =
      NationalInstruments.Core.LocalizationHelpers.NotLocalized("OptimizationLevel");

    /// <summary>
    /// Property name for the forced buffer depths property.
    /// </summary>
    private static readonly string _forcedBufferDepthsPropertyName =
      NationalInstruments.Core.LocalizationHelpers.NotLocalized("ForcedBufferDepths");

    /// <summary>
    /// Depth for the sub partid used for the step out debug proxy on the inner model
    /// </summary>
    private const int InnerStepOutDebugProxySubpartId = 0;

    /// <summary>
    /// Depth for the sub partid used for the step out debug proxy on the outer model
    /// </summary>
    private const int OuterStepOutDebugProxySubpartId = 1;

    /// <summary>
    /// The default value for the OptimizationLevel.
    /// </summary>
    private const OptimizationLevel DefaultOptimizationLevel = OptimizationLevel.TwoPipelineStages;

    /// <summary>
    /// Constant for the default value of the design clock frequency (in MHz).
    /// </summary>
    public const int DefaultClockFrequencyMHz = 40;

    /// <summary>
    /// Constant for the maximum clock frequency (in MHz) used for analysis.
    /// </summary>
    public const int MaximumAnalyzableClockMHz = 1000;

    /// <summary>
    /// Conversion factor from megahertz to hertz.
    /// </summary>
    public const double MegahertzToFromHertzFactor = 1000000.0;

    /// <summary>
    /// Constant for the default value of the design clock frequency (in Hz).
    /// </summary>
    public const ulong DefaultClockFrequencyHertz = 40000000UL;

    /// <summary>
    /// The model definition type (the class's full name, as ModelDefinitionType returns it).
    /// </summary>
    public const string DspDiagramModelDefinition = "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel";

    /// <summary>
    /// Element name
    /// </summary>
    public const string ElementName = "DspDiagramModel";

    /// <summary>
    /// Palette identifier.
    /// </summary>
    public const string PaletteIdentifier = "DspDiagram";

    /// <summary>
    /// Palette type identifier.
    /// </summary>
    public const string PaletteTypeIdentifier = "DspDiagramPaletteType";

    /// <summary>
    /// Represents the clipboard data format for pasting a DspDiagram.
    /// </summary>
    public static readonly string ClipboardDataFormat =
      ClipboardFormatHelper.RegisterClipboardFormat(
        DragDrop.NIDataFormatPrefix + PaletteIdentifier, LocalizedStrings.DspDiagramModel_ClipboardDataFormat_MrdBlockDiagram);

    /// <summary>
    /// The default matches the initial value of the transacted property set in the constructor.
    /// </summary>
    public static readonly PropertySymbol OptimizationLevelPropertySymbol =
      Element.ExposeStaticProperty<DspDiagramModel>(
        _optimizationLevelPropertyName, 
        obj => obj.OptimizationLevel, 
        (obj, value) => obj.OptimizationLevel = (OptimizationLevel)value, 
        PropertySerializers.CreateEnumSerializer<OptimizationLevel>(), 
        DefaultOptimizationLevel);

    public static readonly PropertySymbol DiagramIdentifierPropertySymbol = Element.ExposeStaticProperty<DspDiagramModel>(
        _identifierPropertyName, 
        obj => obj.DiagramIdentifier, 
        (obj, value) => obj.DiagramIdentifier = (string)value, 
        PropertySerializers.StringSerializer, 
        string.Empty);

    /// <summary>
    /// The property symbol for the DesignClockFrequencyHertz property.
    /// </summary>
    public static readonly PropertySymbol DesignClockFrequencyHertzPropertySymbol =
      Element.ExposeStaticProperty<DspDiagramModel>(
        SharedPropertyNames.DesignClockFrequencyHertzPropertyName,
        obj => obj.DesignClockFrequencyHertz,
        (obj, value) => obj.DesignClockFrequencyHertz = (ulong)value,
        PropertySerializers.UnsignedLongSerializer,
        DefaultClockFrequencyHertz);

    /// <summary>
    /// The property symbol for the ForcedBufferDepths property.
    /// </summary>
    public static readonly PropertySymbol ForcedBufferDepthsProperty = Element.ExposeStaticProperty<DspDiagramModel>(
      _forcedBufferDepthsPropertyName,
      obj => DictionaryToString(obj._forcedBufferDepths.Value),
      (obj, value) => obj._forcedBufferDepths.Value = StringToDictionary((string)value),
      PropertySerializers.StringSerializer,            
      null);

    /// <summary>
    /// Holds the last unique session identifier used to create a DspDiagramModel. Used to form the
    /// basis of DspDiagramModel.SessionIdentifier.
    /// </summary>
    private static uint _uniqueSessionIdentifier;

    private readonly TransactedProperty<bool> _accessPatternTestEnable;

    private readonly TransactedProperty<ulong> _designClockFrequencyHertz;

    /// <summary>
    /// The underlying storage location for <see cref="DiagramIdentifier"/>
    /// </summary>
    private readonly TransactedProperty<string> _diagramIdentifier;

    /// <summary>
    /// The underlying storage for <see cref="OptimizationLevel"/>.
    /// </summary>
    private readonly TransactedProperty<OptimizationLevel> _optimizationLevel;

    /// <summary>
    /// The forced buffer depths on certain wires.
    /// </summary>
    private readonly TransactedProperty<IReadOnlyDictionary<ContentId, uint>> _forcedBufferDepths;

    /// <summary>
    /// The diagram initiation interval.
    /// </summary>
    private readonly TransactedProperty<IInitiationInterval> _diagramInitiationInterval;

    /// <summary>
    /// The diagram execution time.
    /// </summary>
    private readonly TransactedProperty<IExecutionTime> _diagramExecutionTime;

    /// <summary>
    /// The calculated buffer depths on certain wires.
    /// </summary>
    private readonly TransactedProperty<IBufferDepthResult<Wire>> _calculatedBufferDepths;

    /// <summary>
    /// The calculated token counts on certain data paths.
    /// </summary>
    private readonly TransactedProperty<IReadOnlyDictionary<Terminal, ITokenCount>> _tokenCounts;
    
    /// <summary>
    /// The calculated initiation intervals on all nodes.
    /// </summary>
    private readonly TransactedProperty<IReadOnlyDictionary<Node, IInitiationInterval>>
      _nodesInitiationIntervals;

    /// <summary>
    /// The calculated execution times on all nodes.
    /// </summary>
    private readonly TransactedProperty<IReadOnlyDictionary<Node, IExecutionTime>> _nodesExecutionTimes;

    /// <summary>
    /// The results of scheduling, keyed by configuration index.
    /// </summary>
    private readonly TransactedProperty<IReadOnlyDictionary<IDictionary<ContentId, int>, IScheduleResult<Node>>>
      _scheduleResults;

    /// <summary>
    /// The recent model validity results, including information about timing such as the repetitions vector.
    /// </summary>
    private readonly TransactedProperty<IModelValidityResult<Node, Wire>> _recentModelValidityResults;

    /// <summary>
    /// Holds the list of possible step skip debug proxies.
    /// </summary>
    private readonly List<DebugProxy> _stepSkipList = new List<DebugProxy>();

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Constructor for DspDiagramModel.  
    /// </summary>
    public DspDiagramModel()
      : base(new NationalInstruments.Restricted.MultirateDiagram.SourceModel.DspDiagram(), false)
    {      
      // Increment the unique session identifier.
      SessionIdentifier = _uniqueSessionIdentifier++;

      Reentrancy = FunctionReentrancy.MaximumThreads;

      // Added before any parsing takes place. A SimulationOptions read from a file replaces this
      // one through AddSingletonComponent.
      AddComponent(new SimulationOptions());

      _optimizationLevel = new TransactedProperty<OptimizationLevel>(this, _optimizationLevelPropertyName, DefaultOptimizationLevel);
      _designClockFrequencyHertz = new TransactedProperty<ulong>(
        this,
        SharedPropertyNames.DesignClockFrequencyHertzPropertyName,
        DefaultClockFrequencyHertz);
      _accessPatternTestEnable =
        new TransactedProperty<bool>(this, LocalizationHelpers.NotLocalized("AccessPatternTestEnable"), false);
      _diagramIdentifier = new TransactedProperty<string>(this, _identifierPropertyName, LocalizationHelpers.NotLocalized("Unused"));
      _forcedBufferDepths =
        new TransactedProperty<IReadOnlyDictionary<ContentId, uint>>(
          this, _forcedBufferDepthsPropertyName,
          new Dictionary<ContentId, uint>());

      _diagramInitiationInterval =
        new TransactedProperty<IInitiationInterval>(
          this,
          SharedPropertyNames.DiagramInitiationIntervalPropertyName,
          StaticInitiationInterval.Default);

      _diagramExecutionTime =
        new TransactedProperty<IExecutionTime>(
          this,
          SharedPropertyNames.DiagramExecutionTimePropertyName,
          StaticExecutionTime.Default);

      _calculatedBufferDepths =
        new TransactedProperty<IBufferDepthResult<Wire>>(
          this,
          SharedPropertyNames.BufferDepthPropertyName,
          new BufferDepthResult<Wire>());

      _tokenCounts =
        new TransactedProperty<IReadOnlyDictionary<Terminal, ITokenCount>>(
          this,
          SharedPropertyNames.TokenCountPropertyName,
          new Dictionary<Terminal, ITokenCount>());

      _nodesInitiationIntervals =
        new TransactedProperty<IReadOnlyDictionary<Node, IInitiationInterval>>(
          this,
          SharedPropertyNames.NodesInitiationIntervalPropertyName,
          new Dictionary<Node, IInitiationInterval>());

      _nodesExecutionTimes =
        new TransactedProperty<IReadOnlyDictionary<Node, IExecutionTime>>(
          this,
          SharedPropertyNames.NodesExecutionTimePropertyName,
          new Dictionary<Node, IExecutionTime>());

      _scheduleResults =
        new TransactedProperty<IReadOnlyDictionary<IDictionary<ContentId, int>, IScheduleResult<Node>>>(
          this,
          SharedPropertyNames.ScheduleResultsPropertyName,
          new Dictionary<IDictionary<ContentId, int>, IScheduleResult<Node>>());

      // Stored under the firing count property name because RecentFiringCounts is derived from
      // this result.
      _recentModelValidityResults =
        new TransactedProperty<IModelValidityResult<Node, Wire>>(
          this,
          SharedPropertyNames.FiringCountPropertyName,
          new ModelValidityResult<Node, Wire>());
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// This is needed to conform to the coding standards for Export functions. This particular one
    /// is used by the SimpleParser.
    /// </summary>
    /// <param name="elementCreateInfo">Given all the information for creating an Element when it is being parsed.</param>
    /// <returns>A new instance of a <see cref="DspDiagramModel"/> from the specified info.</returns>
    [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram")]
    [ExportDefinitionFactory(DspDiagramModelDefinition)]
    [StaticBindingKeywords("NationalInstruments.LabVIEW.DspDiagram.DspMoc")]
    public static DspDiagramModel Create(IElementCreateInfo elementCreateInfo)
    {
      var element = elementCreateInfo.Host.CreateInstance<DspDiagramModel>();
      element.Initialize(elementCreateInfo);
      return element;
    }

    #endregion

    #region Properties

    protected override RootDiagram CreateNewRootDiagram()
    {
      return new NationalInstruments.Restricted.MultirateDiagram.SourceModel.DspDiagram();
    }
    
    /// <summary>
    /// Gets the XML element name for the diagram
    /// </summary>
    public override XName XmlElementName
    {
      get
      {
        return XName.Get(DspDiagramModel.ElementName, "http://www.ni.com/LabVIEW.DspDiagram");
      }
    }

    #region Type to string conversion 

    /// <summary>
    /// Convert a dictionary to a string representation.
    /// </summary>
    private static string DictionaryToString(IReadOnlyDictionary<ContentId, uint> dictionary)
    {
      // Each entry is written as the key's ToString, ':' and the depth, joined with
      // SharedConstants.DataDelimiter. An empty dictionary yields an empty string.
      return String.Join(
        SharedConstants.DataDelimiter,
        dictionary.Select(d => d.Key + ":" + d.Value));
    }

    /// <summary>
    /// Convert a string representation into a dictionary.
    /// </summary>
    private static IReadOnlyDictionary<ContentId, uint> StringToDictionary(string str)
    {
      // Null or empty text, including the null default of the property symbol, becomes an empty
      // dictionary.
      if (String.IsNullOrEmpty(str))
      {
        return new Dictionary<ContentId, uint>();
      }

      // Entries are expected as id:depth and separated by commas. Malformed text throws. A pair
      // without ':' gives IndexOutOfRangeException. A non-numeric or negative depth gives
      // FormatException or OverflowException. A repeated id gives ArgumentException from
      // ToDictionary.
      return str.Split(new[] { ',' })
        .Select(pair => pair.Split(new[] { ':' }).ToArray())
        .ToDictionary(halves => ContentId.Parse(halves[0]), halves => uint.Parse(halves[1], CultureInfo.InvariantCulture));
    }

    #endregion

    #region Diagram Properties 

    /// <summary>
    /// Gets or sets the minimum frequency the diagram must run at.
    /// </summary>
    public int MinimumClockFrequencyHertz { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the access pattern test is enabled.
    /// </summary>
    public bool AccessPatternTestEnable
    {
      get
      {
        return _accessPatternTestEnable.Value;
      }
      set
      {
        _accessPatternTestEnable.Value = value;
      }
    }

    /// <summary>
    /// Gets or sets the frequency the design should run at.
    /// </summary>
    public ulong DesignClockFrequencyHertz
    {
      get
      {
        return _designClockFrequencyHertz.Value;
      }

      set
      {
        _designClockFrequencyHertz.Value = value;
      }
    }

    /// <summary>
    /// Gets or sets the optimization level for the diagram compile.
    /// </summary>
    public OptimizationLevel OptimizationLevel
    {
      get
      {
        return _optimizationLevel.Value;
      }

      set
      {
        _optimizationLevel.Value = value;
      }
    }

    /// <summary>
    /// Gets or sets the diagram identifier.
    /// </summary>
    public string DiagramIdentifier
    {
      get
      {
        return _diagramIdentifier.Value;
      }

      set
      {
        _diagramIdentifier.Value = value;
      }
    }

    #endregion

    #region Numeric Profiling Properties

    public int NumericProfilingDataSetId
    {
      get { return this.GetNumericProfileDataSet().Id; }
    }
    #endregion

    /// <summary>
    /// Gets the parameters of the Diagram.
    /// </summary>
    public override IEnumerable<IDiagramParameter> Parameters
    {
      // All inputs are listed first, then all outputs, each group in breadth-first order.
      get { return InputPorts.Concat(OutputPorts); }
    }

    protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
    {
      if (component is SimulationOptions)
      {
        // A parsed SimulationOptions replaces the one added by the constructor. It returns before
        // the base call, so the base class does not add it as well.
        AddSingletonComponent((SimulationOptions)component);
        return;
      }
      else
      {
        var proxy = component as DebugProxy;
        if (proxy != null)
        {
          if (proxy is StepOutDebugProxy)
          {
            // Step-out proxies are matched by subpart id. Any other id is not assigned to either
            // property, but the proxy still reaches the base call.
            switch (proxy.SubpartId)
            {
              case InnerStepOutDebugProxySubpartId:
                this.InnerStepOutDebugProxy = proxy;
                break;
              case OuterStepOutDebugProxySubpartId:
                this.OuterStepOutDebugProxy = proxy;
                break;
            }
          }
          else
          {
            // Every parsed proxy that is not a step-out proxy becomes a step target.
            this._stepSkipList.Add(proxy);
          }
        }
      }

      // Debug proxies also fall through to here, so they are kept as components.
      base.AddParsedComponent(component);
    }

    public override BindingKeyword ModelDefinitionType
    {
      get
      {
        return (BindingKeyword)"NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel";
      }
    }

    /// <summary>
    /// Function that computes the value of the project item model's HasError property
    /// </summary>
    /// <param name="sender">The message collection</param>
    /// <param name="e">The collection change arguments</param>
    private void OnAllMessagesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Any change to the messages may change the error state, so HasErrors is announced again
      // without comparing old and new values.
      this.OnPropertyChanged(_hasErrorsPropertyName);
    }

    /// <summary>
    /// Gets the ports associated with the diagram.
    /// </summary>
    public IEnumerable<IPortBase> Ports
    {
      get { return InputPorts.Concat(OutputPorts); }
    }

    /// <summary>
    /// Returns the types to ignore when comparing two elements with ElementsAreEquivalentForCopyPasteOrDuplicate
    /// </summary>
    public static IEnumerable<Type> CompareTypesToIgnore()
    {
      // DebugProxy components are ignored, so two elements that differ only in their proxies still
      // compare as equivalent.
      yield return typeof(NationalInstruments.Restricted.MultirateDiagram.SourceModel.DebugProxy);
    }

    /// <summary>
    /// Gets the port base properties of the diagram (the direction is determined by the top level nodes in the 
    /// diagram).
    /// </summary>
    public virtual IEnumerable<IPortBase> InputPorts
    {
      get
      {
        // Breadth-first order puts ports on the top-level diagram before nested ones.
        return from node in RootDiagram.GetDescendantsBreadthFirst().OfType<IPortBase>()
               where node.Direction == Direction.Input
               select node;
      }
    }

    /// <summary>
    /// Gets the port base properties of the diagram that are outputs from the DSP logic.
    /// </summary>
    public virtual IEnumerable<IPortBase> OutputPorts
    {
      get
      {
        return from node in RootDiagram.GetDescendantsBreadthFirst().OfType<IPortBase>()
               where node.Direction == Direction.Output
               select node;
      }
    }

    /// <summary>
    /// Gets or sets the diagram execution time - this is a diagram parameter.
    /// </summary>
    public IExecutionTime DiagramExecutionTime
    {
      get
      {
        return _diagramExecutionTime.Value;
      }

      // When a value is already stored, the new value must not be null, because AttributesAreEqual
      // is called on it. A null stored value is always replaced.
      set
      {
        // Setting this structurally causes recompile and it's very expensive, so only do it if the value actually changes.
        if (_diagramExecutionTime.Value == null ||
          !value.AttributesAreEqual(_diagramExecutionTime.Value))
        {
          _diagramExecutionTime.Value = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the diagram initiation interval - this is a diagram parameter.
    /// </summary>
    public IInitiationInterval DiagramInitiationInterval
    {
      get
      {
        return _diagramInitiationInterval.Value;
      }

      // When a value is already stored, the new value must not be null, because AttributesAreEqual
      // is called on it. A null stored value is always replaced.
      set
      {
        // Setting this structurally causes recompile and it's very expensive, so only do it if the value actually changes.
        if (_diagramInitiationInterval.Value == null ||
          !value.AttributesAreEqual(_diagramInitiationInterval.Value))
        {
          _diagramInitiationInterval.Value = value;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether this diagram has errors.
    /// </summary>
    public bool HasErrors
    {
      get
      {
        return (from message in ReferencingEnvoy.MessageScope.AllMessages
                where message.Message.Severity == MessageSeverity.Error
                select message).Any();
      }
    }

    /// <summary>
    /// Gets an element representation of the diagram.
    /// </summary>
    public NationalInstruments.SourceModel.Element AsElement
    {
      get
      {
        return this;
      }
    }

    protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
    {
      rules.Add(new PortBaseNameRule());
      rules.Add(new PortBaseConnPaneRule(this));
      rules.Add(new DebugProxyUpdateRule());
      rules.Add(new CoreBatchRule());
      rules.Add(new VerticalGrowNodeBoundsRule());
      rules.Add(new StackedStructureBatchRule());
      rules.Add(new MocCommonBatchRule());
      rules.Add(new VIClusterModelBatchRule());
      rules.Add(new DockedConstantBatchRule());
      rules.Add(new InteractiveLayoutBatchRule());
      rules.Add(new WiringBatchRule());
      rules.Add(new WireCommentBatchRule());
    }

    #endregion

    #region Parameterization

    /// <summary>
    /// Computes the product of the sizes of the parameter domains. This is the number of configurations that should
    /// be analyzed on this diagram.
    /// </summary>
    public int ParameterDomainSize
    {
      get
      {
        // The seed of 1 makes a diagram with no parameter ports report one configuration. Three
        // ports with 2, 3 and 4 domain values give 24, and a port with an empty domain makes the
        // product 0.
        return ParameterPortsInCanonicalOrder()
          .Select(port => port.DomainValues.Count)
          .Aggregate(1, (acc, val) => acc * val);
      }
    }

    /// <summary>
    /// Compute all possible configurations and how each configuration should be mapped to a unique numeric index.
    /// </summary>
    public IDictionary<int, IDictionary<ContentId, int>> EnumerateAllParameterConfigurations()
    {
      var configurations = new Dictionary<int, IDictionary<ContentId, int>>();
      var parameterPortsInCanonicalOrder = ParameterPortsInCanonicalOrder();
      if (parameterPortsInCanonicalOrder.Any())
      {
        var domainValues = new Dictionary<ContentId, int>();
        this.AddParameterConfigurationsRecursively(
          0,
          parameterPortsInCanonicalOrder,
          configurations,
          domainValues);
      }
      else
      {
        // With no parameter ports there is exactly one configuration: index 0 with no values. This
        // matches ComputeConfigurationIndex returning 0 for an empty assignment.
        configurations[0] = new Dictionary<ContentId, int>();
      }

      return configurations;
    }

    /// <summary>
    /// Recursively enumerate and add all configurations to the specified configurations.
    /// </summary>
    private void AddParameterConfigurationsRecursively(
      int parameterIndex,
      List<ParameterPort> parameterPortsInCanonicalOrder,
      Dictionary<int, IDictionary<ContentId, int>> configurations,
      IDictionary<ContentId, int> domainValues)
    {
      if (!parameterPortsInCanonicalOrder.Any())
      {
        return;
      }

      // Ports before the last each fix one value and recurse. Only the last port's loop adds
      // configurations, so each full combination is emitted once.
      if (parameterPortsInCanonicalOrder.Count > parameterIndex + 1)
      {
        // This is not the last parameter, continue recursion.
        var parameter = parameterPortsInCanonicalOrder[parameterIndex];
        foreach (var value in parameter.DomainValues)
        {
          // domainValues is one dictionary shared by every depth. Each level overwrites its own
          // key, so values from earlier iterations are replaced, never removed.
          domainValues[parameter.Identifier] = value;
          this.AddParameterConfigurationsRecursively(
            parameterIndex + 1,
            parameterPortsInCanonicalOrder,
            configurations,
            domainValues);
        }
      }
      else
      {
        // This is the last parameter, add values to configuration map.
        var parameter = parameterPortsInCanonicalOrder[parameterIndex];
        foreach (var value in parameter.DomainValues)
        {
          domainValues[parameter.Identifier] = value;
          var index = this.ComputeConfigurationIndex(domainValues);
          // The leaf takes its own copy because the shared dictionary keeps being overwritten as
          // the recursion continues. Storing the shared instance would leave every entry holding
          // the last combination.
          var properDomainDictionary = new Dictionary<ContentId, int>();
          foreach (var kvp in domainValues)
          {
            properDomainDictionary[kvp.Key] = kvp.Value;
          }

          // Keyed by the computed index, so there are ParameterDomainSize entries when every
          // domain value is distinct.
          configurations[index] = properDomainDictionary;
        }
      }
    }

    /// <summary>
    /// Gets the configuration index that is currently displayed in the diagram. This will use the runtime
    /// values of the parameters as set in the block diagram.
    /// </summary>
    public int DisplayConfigurationIndex
    {
      get
      {
        // This is recomputed from the diagram on every read; nothing is cached.
        return ComputeConfigurationIndex(ParameterDisplayValues);
      }
    }

    /// <summary>
    /// Gets the parameter values currently displayed for each parameter port.
    /// </summary>
    public IDictionary<ContentId, int> ParameterDisplayValues
    {
      get
      {
        var parameterDomainValues = new Dictionary<ContentId, int>();
        foreach (var port in ParameterPortsInCanonicalOrder())
        {
          // ToList lets the domain be indexed by DisplayValueIndex. An index outside the domain
          // throws ArgumentOutOfRangeException.
          var domainValues = port.DomainValues.ToList();
          parameterDomainValues[port.Identifier] = domainValues[port.DisplayValueIndex];
        }

        return parameterDomainValues;
      }
    }

    /// <summary>
    /// Computes the configuration index for the given set of domain values.
    /// </summary>
    public int ComputeConfigurationIndex(IDictionary<ContentId, int> domainValues)
    {
      var parameterPortsInCanonicalOrder = ParameterPortsInCanonicalOrder();

      // Both checks run before any indexing. A partial assignment, or one naming a foreign
      // parameter, then fails with InvalidOperationException instead of yielding the index of some
      // other configuration.
      if (parameterPortsInCanonicalOrder
        .Any(parameterPort => !domainValues.ContainsKey(parameterPort.Identifier)))
      {
        throw new InvalidOperationException("Must specify a value for every parameter");
      }

      if (domainValues.Any(
        domainValue =>
        parameterPortsInCanonicalOrder.All(port => port.Identifier != domainValue.Key)))
      {
        throw new InvalidOperationException("Specified a parameter value for a parameter that is not in the model");
      }

      var parameterDomainSizes = parameterPortsInCanonicalOrder
        .Select(parameterPort => parameterPort.DomainValues.Count).ToList();
      // Sorting the supplied values by key gives the same order as ParameterPortsInCanonicalOrder,
      // which sorts ports by Identifier. The two checks above make the key sets equal, so the i-th
      // domain index lines up with the i-th domain size.
      var parameterIndices = domainValues.OrderBy(pair => pair.Key).Select(
        domainValue => GetParameterIndexFromValue(domainValue.Key, domainValue.Value)).ToList();
      var configurationIndex = 0;
      var parameterIndex = 0;
      foreach (var value in parameterIndices)
      {
        // Each value is weighted like a digit in a mixed-radix number, and the first port in
        // canonical order is the lowest digit. With domain sizes [2, 3] and domain indices [1, 2],
        // the index is 1*1 + 2*2 = 5. Indices always fall between 0 and ParameterDomainSize - 1.
        var multiple = parameterDomainSizes.GetRange(0, parameterIndex).Aggregate(1, (acc, val) => acc * val);
        configurationIndex += value * multiple;
        parameterIndex++;
      }

      return configurationIndex;
    }

    /// <summary>
    /// Gets the index in the parameter's domain of the given domain value
    /// </summary>
    /// <param name="parameterIndex">ContentId of the parameter port.</param>
    /// <param name="domainValue">Value of parameter output.</param>
    /// <returns>The index of the value in the parameter's domain</returns>
    private int GetParameterIndexFromValue(
      ContentId parameterIndex,
      int domainValue)
    {
      // First throws InvalidOperationException if no parameter port has this identifier. IndexOf
      // returns the first position, so a value listed twice in a domain always maps to its first
      // index.
      var indexInDomain =
        this.RootDiagram.GetDescendantsBreadthFirst().OfType<ParameterPort>().Where(
          port => port.Identifier == parameterIndex).First().DomainValues.ToList().IndexOf(domainValue);
      if (indexInDomain == -1)
      {
        throw new InvalidOperationException("Specified a parameter value that is not in the parameter's domain");
      }

      return indexInDomain;
    }

    /// <summary>
    /// Gets the list of parameters ordered by ID to ensure a canaonical ordering for assignment of domain indicies.
    /// </summary>
    private List<ParameterPort> ParameterPortsInCanonicalOrder()
    {
      return
        this.RootDiagram.GetDescendantsBreadthFirst().OfType<ParameterPort>().OrderBy(port => port.Identifier)
        .ToList();
    }

    #endregion

    #region Stream Interface

    /// <summary>
    /// Gets or sets the relative Diagram path of the Diagram. The value
    /// of this will be null when this is a Diagram that has not been
    /// saved yet.
    /// </summary>
    public string Path { get; set; }

    /// <summary>
    /// Gets the unique session identifier of this DspDiagramModel instance.
    /// </summary>
    public uint SessionIdentifier { get; }

    /// <summary>
    /// Gets the sequence of IPortCompileData objects storing information (type, location) about 
    /// each port on this diagram that is connected to the parameter connector pane.
    /// </summary>
    public IEnumerable<IPortCompileData> PortCompileData
    {
      get
      {
        foreach (var connParam in this.ConnectedParameters)
        {
          // Each parameter is numbered by its connector pane side index as text, and its type is
          // wrapped as a local FIFO type. The sequence is rebuilt on each enumeration.
          string paramNumber = GetSideIndexForParameter(connParam).ToString();
          var data = new PortParameterInfo(connParam, paramNumber);
          data.ParameterType = FpgaTypes.CreateLocalFifoType(data.ParameterType);
          yield return data;
        }
      }
    }

    /// <summary>
    /// Gets the token count from a port by querying based upon the port name string.
    /// </summary>
    public ITokenCount PortTokenCount(string portName)
    {
      IPortBase port;
      // The read lock covers only the search. Every IPortBase found must also implement
      // IDiagramParameter, or the cast throws InvalidCastException. A name matching no port
      // returns null.
      using (this.RootDiagram.AcquireModelReadLock())
      {
        port = RootDiagram.GetDescendantsBreadthFirst().OfType<IPortBase>().
                           FirstOrDefault(node => ((IDiagramParameter)node).Name == portName);
      }

      if (port == null)
      {
        return null;        
      }

      return port.PortTokenCount;
    }

    /// <summary>
    /// Gets the port identifier contentid from the given port name string.
    /// </summary>    
    public ContentId PortIdentifier(string portName)
    {
      using (this.RootDiagram.AcquireModelReadLock())
      {
        // First throws InvalidOperationException when no port has the name. When names repeat, the
        // first port in breadth-first order wins.
        return RootDiagram.GetDescendantsBreadthFirst().OfType<PortBase>().
                           First(node => node.Name == portName).Identifier;
      }
    }

    /// <summary>
    /// Given a port name, returns a flag indicating if it associated with a parameter port
    /// </summary>
    public bool IsParameterPort(string portName)
    {
      using (this.RootDiagram.AcquireModelReadLock())
      {
        return RootDiagram.GetDescendantsBreadthFirst().OfType<ParameterPort>()
          .Any(node => node.Name == portName);
      }
    }

    /// <summary>
    /// Given a port name, returns the list of domain values defined for that port name.
    /// </summary>
    public IEnumerable<int> ParameterPortDomainValues(string portName)
    {
      using (this.RootDiagram.AcquireModelReadLock())
      {
        return RootDiagram.GetDescendantsBreadthFirst().OfType<ParameterPort>()
          .First(node => node.Name == portName).DomainValues;
      }
    }

    #endregion

    #region Buffer Depths
    /// <summary>
    /// Get the actual buffer depth for the given wire.
    /// </summary>
    public int GetBufferDepth(Wire wire)
    {
      // A forced depth always wins over the calculated one. A null wire, or a wire with neither
      // depth, yields 0.
      if (!HasForcedBufferDepth(wire))
      {
        return GetCalculatedBufferDepth(wire);
      }

      return GetForcedBufferDepth(wire);
    }

    /// <summary>
    /// Get the forced buffer depth for the given wire.
    /// </summary>
    public int GetForcedBufferDepth(Wire wire)
    {
      if (!HasForcedBufferDepth(wire))
      {
        return 0;
      }

      // Depths are stored as uint, so values above int.MaxValue come back negative after this
      // cast.
      return (int)_forcedBufferDepths.Value[wire.Identifier];
    }

    /// <summary>
    /// Get the calculated buffer depth for the given wire.
    /// </summary>
    public int GetCalculatedBufferDepth(Wire wire)
    {
      if (!HasCalculatedBufferDepth(wire))
      {
        return 0;
      }

      return _calculatedBufferDepths.Value.Result[wire];
    }

    /// <summary>
    /// Get the calculated throughput for the data port connected to the wire.
    /// </summary>
    public int GetCalculatedThroughput(IPortBase dataPort)
    {
      // Throughput is read from the wire on the port's terminal. An unconnected port, or a wire
      // with no result, gives 0.
      if (dataPort.Terminal.Connected)
      {
        var wire = dataPort.Terminal.ConnectedWireTerminal.Wire;
        if (!HasCalculatedThroughput(wire))
        {
          return 0;
        }

        return _calculatedBufferDepths.Value.ThroughputResult.Result[wire];
      }

      return 0;
    }

    /// <summary>
    /// Determines whether this diagram has a computed throughput results on the given wire.
    /// </summary>
    private bool HasCalculatedThroughput(Wire wire)
    {
      return wire != null && _calculatedBufferDepths.Value.ThroughputResult.Result.ContainsKey(wire);
    }

    /// <summary>
    /// Get a value indicating whether calculated throughput results are conservative (if the initiation interval of the
    /// diagram is greater than 1).
    /// </summary>
    public bool IsCalculatedThroughputConservative()
    {
      return _calculatedBufferDepths.Value.ThroughputResult.IsConservative;
    }

    /// <summary>
    /// Force a particular buffer depth on a wire.
    /// </summary>
    public void SetForcedBufferDepth(Wire wire, int depth)
    {
      ContentId wireId = wire.Identifier;

      if (_forcedBufferDepths.Value.ContainsKey(wireId))
      {
        // The stored dictionary is copied and replaced, never mutated, so the value the transacted
        // property held before this call stays unchanged.
        var updatedHash = CopyDictionary(_forcedBufferDepths.Value);
        // A negative depth wraps when cast to uint in an unchecked context. For example, -1 is
        // stored as 4294967295, and GetForcedBufferDepth casts it back to -1.
        updatedHash[wireId] = (uint)depth;
        _forcedBufferDepths.Value = updatedHash;
      }
      else
      {
        var updatedForcedDepths = CopyDictionary(_forcedBufferDepths.Value);
        updatedForcedDepths.Add(wireId, (uint)depth);
        _forcedBufferDepths.Value = updatedForcedDepths;
      }
    }

    /// <summary>
    /// Set the actual results of the buffer depth analysis.
    /// </summary>
    public void SetCalculatedBufferDepth(IBufferDepthResult<Wire> bufferDepthResults)
    {
      _calculatedBufferDepths.Value = new BufferDepthResult<Wire>(bufferDepthResults);  // ensure a copy is inserted so the value is immutable in the transaction
    }

    /// <summary>
    /// Removes a forced buffer depth on a wire.
    /// </summary>
    public void RemoveForcedBufferDepth(Wire wire)
    {
      ContentId wireId = wire.Identifier;

      if (_forcedBufferDepths.Value.ContainsKey(wireId))
      {
        // Replaced with a copy rather than edited in place, for the same reason as in
        // SetForcedBufferDepth. A wire without a forced depth leaves the property untouched.
        var updatedHash = CopyDictionary(_forcedBufferDepths.Value);
        updatedHash.Remove(wireId);
        _forcedBufferDepths.Value = updatedHash;
      }
    }

    /// <summary>
    /// Get a value indicating whether the given wire has a forced buffer depth.
    /// </summary>
    public bool HasForcedBufferDepth(Wire wire)
    {
      return wire != null && _forcedBufferDepths.Value.ContainsKey(wire.Identifier);
    }

    /// <summary>
    /// Get a value indicating whether the given wire has a computed buffer depth.
    /// </summary>
    public bool HasCalculatedBufferDepth(Wire wire)
    {
      return wire != null && _calculatedBufferDepths.Value.Result.ContainsKey(wire);
    }
    #endregion

    #region Invariant DFIR attributes
    /// <summary>
    /// Sets the token counts of the diagram.
    /// </summary>
    public void SetTokenCounts(IDictionary<Terminal, ITokenCount> tokenCounts)
    {
      // The caller's dictionary is copied, so later changes to it do not reach the stored value. A
      // null argument throws ArgumentNullException.
      _tokenCounts.Value = new Dictionary<Terminal, ITokenCount>(tokenCounts);
    }

    /// <summary>
    /// Retrieves the display TokenCount. If an actual value has been calculated, that value is returned; otherwise,
    /// the default value for that TokenCount is returned.
    /// </summary>
    public uint GetDisplayTokenCount(NodeTerminal terminal)
    {
      // The fallback order is the calculated count for the displayed configuration, then the
      // owning node's own count if it is an IMultipleRateNode, then StaticTokenCount.DefaultValue.
      return HasCalculatedTokenCount(terminal)
        ? _tokenCounts.Value[(Terminal)terminal].ForConfigurationIndex(this.DisplayConfigurationIndex)
        : (terminal.Owner as IMultipleRateNode)?.TokenCountForTerminal(terminal)
          ?? StaticTokenCount.DefaultValue;
    }

    /// <summary>
    /// Retrieves the ITokenCount. If an actual value has been calculated, that value is returned.
    /// </summary>
    public ITokenCount GetTokenCount(NodeTerminal terminal)
    {
      return HasCalculatedTokenCount(terminal) ? _tokenCounts.Value[(Terminal)terminal] : null;
    }

    /// <summary>
    /// Determines if a calculated TokenCount exists.
    /// </summary>
    public bool HasCalculatedTokenCount(NodeTerminal terminal)
    {
      return _tokenCounts.Value.ContainsKey(terminal);
    }

    /// <summary>
    /// Sets the node execution times of the diagram.
    /// </summary>
    public void SetNodesExecutionTimes(IDictionary<Node, IExecutionTime> nodesExecutionTimes)
    {
      // The dictionary is copied, so later changes by the caller are not seen here. A null
      // argument throws.
      _nodesExecutionTimes.Value = new Dictionary<Node, IExecutionTime>(nodesExecutionTimes);
    }

    /// <summary>
    /// Returns the execution time of the given node.
    /// </summary>
    public int GetNodeExecutionTime(Node node)
    {
      if (!_nodesExecutionTimes.Value.ContainsKey(node))
      {
        return StaticExecutionTime.DefaultValue;
      }

      // The time is taken for the displayed configuration, so it follows the parameter values
      // shown on the diagram.
      return _nodesExecutionTimes.Value[node].ForConfigurationIndex(this.DisplayConfigurationIndex); 
    }

    /// <summary>
    /// Sets the node initiation intervals of the diagram.
    /// </summary>
    public void SetNodesInitiationIntervals(IDictionary<Node, IInitiationInterval> initiationIntervals)
    {
      // The dictionary is copied, so later changes by the caller are not seen here. A null
      // argument throws.
      _nodesInitiationIntervals.Value = new Dictionary<Node, IInitiationInterval>(initiationIntervals);
    }

    /// <summary>
    /// Returns the initiation interval of the given node.
    /// </summary>
    public int GetNodeInitiationInterval(Node node)
    {
      if (!_nodesInitiationIntervals.Value.ContainsKey(node))
      {
        return StaticInitiationInterval.DefaultValue;
      }

      // The interval is taken for the displayed configuration, so it follows the parameter values
      // shown on the diagram.
      return _nodesInitiationIntervals.Value[node].ForConfigurationIndex(this.DisplayConfigurationIndex); 
    }

    /// <summary>
    /// Gets or sets the results of the recent scheduling operation, or null if no scheduling has been
    /// performed yet.
    /// </summary>
    public IReadOnlyDictionary<IDictionary<ContentId, int>, IScheduleResult<Node>> RecentScheduleResults
    {
      get
      {
        return _scheduleResults.Value;
      }

      set
      {
        if (value != null)
        {
          IExecutionTime newExecutionTime;
          IInitiationInterval newInitiationInterval;

          // Per-configuration attributes are built only when there is more than one configuration.
          // Otherwise the single schedule result becomes a static value.
          var domainSize = ParameterDomainSize;
          if (domainSize > 1)
          {
            var parameterizedExecutionTime = new FullyParameterizedInitiationIntervalOrExecutionTime(domainSize);
            var parameterizedInitiationInterval = new FullyParameterizedInitiationIntervalOrExecutionTime(domainSize);
            foreach (var keyValuePair in value)
            {
              // Each schedule key must be a full parameter assignment. ComputeConfigurationIndex
              // throws if a key misses a parameter or names one that is not in the model.
              var index = ComputeConfigurationIndex(keyValuePair.Key);
              parameterizedExecutionTime.SetAttributeValueForConfigurationIndex(
                index,
                keyValuePair.Value.ScheduleLatency);
              parameterizedInitiationInterval.SetAttributeValueForConfigurationIndex(
                index,
                keyValuePair.Value.InitiationInterval);
            }

            newExecutionTime = parameterizedExecutionTime;
            newInitiationInterval = parameterizedInitiationInterval;
          }
          else
          {
            // value must hold at least one entry here, because First throws
            // InvalidOperationException on an empty dictionary. When there are several entries,
            // only the first one enumerated is used.
            newExecutionTime = StaticExecutionTime.Create(value.First().Value.ScheduleLatency);
            newInitiationInterval = StaticInitiationInterval.Create(value.First().Value.InitiationInterval);
          }

          // Setting DiagramExecutionTime or DiagramInitiationInterval to the same value
          // they already have has no effect. These properties store values, not references,
          // so there's no worry that value changes while stored here out from under dependers.
          this.DiagramExecutionTime = newExecutionTime;
          this.DiagramInitiationInterval = newInitiationInterval;
        }

        // This is stored after the diagram attributes are updated. A null value clears the results
        // but leaves DiagramExecutionTime and DiagramInitiationInterval as they were.
        _scheduleResults.Value = value;
      }
    }

    /// <summary>
    /// Retrieves the schedule result for the current displayed parameter configuration, or null if it isn't
    /// present.
    /// </summary>
    public IScheduleResult<Node> DisplayScheduleResult
    {
      get
      {
        if (_scheduleResults.Value == null)
        {
          return null;
        }

        // Read once, because each read of ParameterDisplayValues walks the whole diagram.
        var parameterDisplayValues = this.ParameterDisplayValues;
        foreach (var resultPair in _scheduleResults.Value)
        {
          var candidateParameterValues = resultPair.Key;
          // Matching is by values, not by dictionary identity, because ParameterDisplayValues
          // builds a new dictionary on every read. Indexing throws KeyNotFoundException if a
          // stored key lacks a displayed parameter. With no parameters, All is true and the first
          // entry is returned.
          if (parameterDisplayValues.All(pair => candidateParameterValues[pair.Key] == pair.Value))
          {
            return _scheduleResults.Value[candidateParameterValues];
          }
        }

        return null;
      }
    }

    /// <summary>
    /// Gets the firing counts of the recent model validity check for the displayed configuration, or an empty
    /// dictionary if it has never been performed.
    /// </summary>
    public IDictionary<Node, int> RecentFiringCounts
    {
      get
      {
        if (_recentModelValidityResults.Value != null
          && _recentModelValidityResults.Value.RepetitionsVectors.Any())
        {
          var displayedIndex = this.DisplayConfigurationIndex;
          // A display index outside the stored vectors falls back to the first repetitions vector
          // instead of returning nothing.
          if (displayedIndex >= 0 && displayedIndex < _recentModelValidityResults.Value.RepetitionsVectors.Count)
          {
            return _recentModelValidityResults.Value.RepetitionsVectors[displayedIndex];
          }

          return _recentModelValidityResults.Value.RepetitionsVectors.First();
        }

        // A new empty dictionary is returned on every read, so a caller writing into it never
        // changes stored results.
        return new Dictionary<Node, int>();
      }
    }

    /// <summary>
    /// Sets the results of the most recent model validity check.
    /// </summary>
    public void SetRecentModelValidityResults(IModelValidityResult<Node, Wire> modelValidityResults)
    {
      _recentModelValidityResults.Value = modelValidityResults;
    }

    /// <summary>
    /// Retrieves the current firing count.
    /// </summary>
    public int GetFiringCount(Node node)
    {
      // Each read of RecentFiringCounts recomputes DisplayConfigurationIndex by walking the
      // diagram.
      if (!RecentFiringCounts.ContainsKey(node))
      {
        // A node with no recorded firing count is treated as firing once.
        return 1;
      }

      return RecentFiringCounts[node];
    }

    /// <summary>
    /// Should be called when analysis before has begun.
    /// </summary>
    public void AnalysisStart()
    {
      this.OnPropertyChanged(SharedPropertyNames.CompileResultsClearedPropertyName);
      this.OnPropertyChanged(SharedPropertyNames.TokenCountPropertyName);
    }

    /// <summary>
    /// Should be called when analysis is complete.
    /// </summary>
    public void AnalysisIsComplete()
    {
      this.OnPropertyChanged(SharedPropertyNames.AnalysisCompletePropertyName);
    }
    #endregion

    #region Methods - Internal

    /// <summary>
    /// Called when the diagram is first attached to something.
    /// </summary>
    protected override void OnFirstAttach()
    {
      base.OnFirstAttach();

      // Step-out debug proxies are only created when no debug proxies were parsed with the model.
      if (this.Components.OfType<DebugProxy>().IsEmpty())
      {
        // Step-out proxies are created before UpdateDebugProxies runs. That method never removes
        // them, because they are attached to the model itself and not to a diagram node.
        this.InnerStepOutDebugProxy = this.AddStepOutDebugProxy(InnerStepOutDebugProxySubpartId);
        this.OuterStepOutDebugProxy = this.AddStepOutDebugProxy(OuterStepOutDebugProxySubpartId);

        this.UpdateDebugProxies();
      }

      // The message scope is absent when there is no referencing envoy.
      // CollectionChangedEventManager subscribes weakly, so the message collection does not keep
      // this model alive. The cast throws if AllMessages does not implement
      // INotifyCollectionChanged.
      if (ReferencingEnvoy?.MessageScope.AllMessages != null)
      {
        SubscribeToAllMessages();
      }
    }

    // In a method of its own, so that a runtime without WPF's weak event managers (Mono's WindowsBase, under which the
    // tests run) compiles the attach of a model that no envoy refers to.
    private void SubscribeToAllMessages()
    {
        CollectionChangedEventManager.AddHandler(
          (INotifyCollectionChanged)ReferencingEnvoy.MessageScope.AllMessages,
          OnAllMessagesCollectionChanged);
    }

    protected override bool UsesUniqueIdentifier
    {
      get { return true; }
    }

    /// <summary>
    /// Inject property changed event calls outside of our class.
    /// </summary>
    public void NotifyObservers(string propertyName)
    {
      OnPropertyChanged(propertyName);
    }
        
    /// <summary>
    /// PropertyChanged.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notify subscribers.
    /// </summary>        
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (this.PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion

    #region Methods - Helper

    /// <summary>
    /// Adds a singleton component of type T. If the component does not exist, it is added. If it exists, the old 
    /// singleton is deleted, and the new one is added.
    /// </summary>
    protected void AddSingletonComponent<T>(T newSingleton) where T : IElement
    {
      // ToArray is needed because Delete removes entries from Components during the loop. A null
      // newSingleton only removes the existing ones.
      foreach (var component in this.Components.OfType<T>().ToArray())
      {
        component.AsElement.Delete();
      }

      if (newSingleton != null)
      {
        if (newSingleton.AsElement == null)
        {
          throw new ArgumentException(@"newSingleton is not a valid element", @"newSingleton");
        }

        this.AddComponent(newSingleton.AsElement);
      }
    }

    /// <summary>
    /// Constructs a copy of a given dictionary from ContentIds to uints.
    /// </summary>
    private static Dictionary<ContentId, uint> CopyDictionary(IReadOnlyDictionary<ContentId, uint> dictionary)
    {
      return dictionary.Keys.ToDictionary(key => key, key => dictionary[key]);
    }

    #endregion
    #region Parameterization

    #region Connected Parameters Properties

    /// <summary>
    /// Gets the parameters that are connected on the connector pane
    /// </summary>
    public virtual IEnumerable<IPortBase> ConnectedParameters
    {
      get
      {
        // A connected parameter that is not an IPortBase comes through as null.
        return this.ConnectorPane.ConnectedTerminals.Select(term => term.Parameter as IPortBase);
      }
    }

    /// <summary>
    /// Gets the SideIndex for the given PortDataItem
    /// </summary>
    /// <param name="connParam">The given parameter</param>
    /// <returns>The side index of the parameter's connector pane terminal</returns>
    public virtual SideIndex GetSideIndexForParameter(IPortBase connParam)
    {
      return this.ConnectorPane.FindTerminalForParameter(connParam).GetSideIndex();
    }
    #endregion

    #endregion

    #region Search
    public override QueryResult<T> QueryService<T>()
    {
      // Search covers only the root diagram. An existing base service is reused when present;
      // otherwise a default one is created.
      if (typeof(T) == typeof(ISearchable) && (typeof(T).IsInterface))
      {
        ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();
        if (searchable == null)
        {
          searchable = new DefaultSearchableService(this);
        }
        searchable.ChildElements = new List<Element> { RootDiagram };
        return new QueryResult<T>(searchable as T);
      }
      return base.QueryService<T>();
    }
    #endregion

    #region Dataflow Debugging 

    /// <summary>
    /// Sets the debug proxies to match the nodes in the diagram
    /// </summary>
    public void UpdateDebugProxies()
    {
      var allNodes = this.RootDiagram.GetDescendantsBreadthFirst().OfType<Node>().ToArray();

      // ToArray is needed because RemoveOrphanedDebugProxy removes components while the list is
      // walked. Step-out proxies are excluded, since their associated content is this model, which
      // is never among the diagram nodes.
      this.Components
        .OfType<DebugProxy>()
        .NotOfType<StepOutDebugProxy, DebugProxy>()
        .ToArray()
        .ForEach(proxy => RemoveOrphanedDebugProxy(proxy, allNodes));

      // This runs after orphan removal. A node that already has a proxy keeps it, and only nodes
      // without one get a new proxy.
      allNodes.ForEach(EnsureDebugProxy);
    }

    /// <summary>
    /// Ensures there is a debug proxy associated with the given node
    /// </summary>
    private void EnsureDebugProxy(Content node)
    {
      if (node == null
          || node is DebugProxy
          || node is Wire
          || node is DiagramLabel
          || node is DisableStructure
          || DebugProxy.HasDebugProxy(node))
      {
        return;
      }

      // Node proxies use subpart id -1, distinct from the step-out ids 0 and 1, and join the
      // step-skip list.
      AddDebugProxy(node, -1, true, DebugProxy.Create);
    }

    /// <summary>
    /// Creates a step-out debug proxy
    /// </summary>
    private DebugProxy AddStepOutDebugProxy(int subpartId)
    {
      // Step-out proxies attach to the model itself and are kept out of the step-skip list.
      return this.AddDebugProxy(this, subpartId, false, StepOutDebugProxy.Create);
    }

    /// <summary>
    /// Creates a debug proxy of the specified type
    /// </summary>
    private DebugProxy AddDebugProxy(
      Content node,
      int subpartId,
      bool addToSkipList,
      Func<Content, int, DebugProxy> debugProxyFactory)
    {
      var debugProxy = debugProxyFactory(node, subpartId);
      this.AddComponent(debugProxy);
      this.OnComponentInserted(debugProxy);

      if (addToSkipList)
      {
        this._stepSkipList.Add(debugProxy);
      }

      return debugProxy;
    }

    /// <summary>
    /// Checks to see if the debug proxy still has a valid associated node in the diagram, remove the proxy if not
    /// </summary>
    private void RemoveOrphanedDebugProxy(DebugProxy debugProxy, IEnumerable<Content> allNodes)
    {
      var node = allNodes.FirstOrDefault(n => n.Identifier == debugProxy.AssociatedNodeId);
      if (node == null)
      {
        this.RemoveComponent(debugProxy);
        // The proxy is removed from both the components and the step-skip list, so StepIn,
        // StepOver and AllDebugIds no longer resolve it.
        this._stepSkipList.Remove(debugProxy);
      }
    }

    /// <summary>
    /// Inner step out debug proxy
    /// </summary>
    public DebugProxy InnerStepOutDebugProxy { get; set; }

    /// <summary>
    /// Outer step out debug proxy
    /// </summary>
    public DebugProxy OuterStepOutDebugProxy { get; set; }

    #region Resolvers

    /// <summary>
    /// Resolve an extended qualified name for the given debug proxy
    /// </summary>
    private ExtendedQualifiedName ResolveName(DebugProxy debugProxy)
    {
      return this.ReferencingEnvoy.CreateContentExtendedQualifiedName(debugProxy.Identifier);
    }

    /// <summary>
    /// Resolve extended qualified names for the collection debug proxies
    /// </summary>
    private IEnumerable<ExtendedQualifiedName> ResolveNames(IEnumerable<DebugProxy> debugProxies)
    {
      return debugProxies.Select(ResolveName);
    }

    #endregion

    #region IHasDebugSupport.Implementation

    /// <summary>
    /// Always false since we don't want to have step-in enabled for the diagram
    /// </summary>
    public bool CanStepIn(ExtendedQualifiedName pendingNodeId)
    {
      return false;
    }

    /// <summary>
    /// Resolve the debug proxies in the diagram
    /// </summary>
    public IEnumerable<ExtendedQualifiedName> StepIn(ExtendedQualifiedName pendingNodeId)
    {
      return ResolveNames(this._stepSkipList);
    }

    /// <summary>
    /// Always true since we do want to have step-over enabled for the MI multirate diagram
    /// </summary>
    public bool CanStepOver(ExtendedQualifiedName pendingNodeId)
    {
      return true;
    }

    /// <summary>
    /// Resolve the debug proxies in the diagram
    /// </summary>
    public IEnumerable<ExtendedQualifiedName> StepOver(ExtendedQualifiedName pendingNodeId)
    {
      return ResolveNames(this._stepSkipList);
    }

    /// <summary>
    /// Always true since we do want to have step-out enabled for the MI multirate diagram
    /// </summary>
    public bool CanStepOut(ExtendedQualifiedName pendingNodeId, int levels)
    {
      return true;
    }

    /// <summary>
    /// Return an empty name at the top level, otherwise the inner step out debug proxy
    /// </summary>
    public ExtendedQualifiedName StepOut(ExtendedQualifiedName pendingNodeId, int levels)
    {
      // At the root diagram there is nothing to step out to, so an empty name is returned.
      // Elsewhere execution moves to the inner step-out proxy. The outer proxy is never returned
      // here.
      return pendingNodeId.SourceModelId == this.RootDiagram.Identifier
         ? ExtendedQualifiedName.Empty
         : ResolveName(this.InnerStepOutDebugProxy);
    }

    /// <summary>
    /// Resolve all step-skip debug proxies in the diagram
    /// </summary>
    public IEnumerable<ExtendedQualifiedName> AllDebugIds()
    {
      return ResolveNames(this._stepSkipList);
    }

    #endregion

    #endregion

    #region IDspDiagramModel

    RootDiagram IDspDiagramModel.RootDiagram
    {
      get
      {
        return base.RootDiagram;
      }
    }

    FixedPointParameters IDspDiagramModel.FixedPointParameters
    {
      get
      {
        return base.FixedPointParameters;
      }
    }

    #endregion
  }
}
