namespace NationalInstruments.VI.SourceModel
{
	using System.Xml.Linq;
	using NationalInstruments;
	using NationalInstruments.Compiler;
	using NationalInstruments.Core;
	using NationalInstruments.Dfir;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.VI.Dfir;
	#region AnalogWaveform Is Greater?
	/// <summary>
	/// Class that parses types that represent waveform AnalogWaveformOverloadIsGreater<TWaveform>
	/// </summary>
	[ExportOverloadInformation("NI:IsGreater")]
	public class WaveformOverloadIsGreater : WaveformOverloadBinaryComparisonBaseNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This name is used both as the XML element name and as the key the parser factory is
		/// registered under, so renaming it breaks loading of saved diagrams that use the old name.
		/// </summary>
		private const string ElementName = "WaveformOverloadIsGreater";
		/// <summary>
		/// Identifier of the Boolean output terminal, passed to the base class; it is kept separate
		/// from the element name so each comparison node can label its result.
		/// </summary>
		private const string ResultTerminalId = "x > y?";

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);
			}
		}

		/// <summary>
		/// Initializes a new instance of the WaveformOverloadIsGreater class.
		/// - Initializes the base class.
		/// </summary>
		protected WaveformOverloadIsGreater() : base(ElementName, ResultTerminalId)
		{
		}

		/// <summary>
		/// Factory method for this class. The parser will call this method to create an instance of WaveformOverloadIsGreater
		/// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of WaveformOverloadIsGreater</returns>
		[XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
		public static WaveformOverloadIsGreater Create(IElementCreateInfo elementCreateInfo)
		{
			// Creation goes through this factory because the constructor is protected; Init must
			// run before the instance is handed back to the parser.
			WaveformOverloadIsGreater vi = new WaveformOverloadIsGreater();
			vi.Init(elementCreateInfo);
			return vi;
		}

		/// <inheritdoc/>
		public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// using null terminals here because Dfir.Node.Create method doesn't use any of the parameters besides dfirTerminals
			// UniOp plugin nodes update the terminals in node.Update and the parameters dont matter there
			// null won't work if code like overload resolution requires the node's terminals getting updated before the conversion chosen for that node is finalized
			return WaveformIsGreaterPluginNode.Create
						(
							null,
							this.ComparisonMode == ComparisonMode.CompareAggregates
						);
		}

		/// <inheritdoc/>
		public override ComparisonNodeKind Kind
		{
			// The kind must agree with the plugin node built in BuildDfirNode, here a greater-than
			// comparison.
			get { return ComparisonNodeKind.IsGreater; }
		}
	}
	#endregion

	#region AnalogWaveform Is Greater Or Equal?
	/// <summary>
	/// Class that parses types that represent AnalogWaveform IsGreaterOrEqual<TWaveform>
	/// </summary>
	[ExportOverloadInformation("NI:IsGreaterOrEqual")]
	public class WaveformOverloadIsGreaterOrEqual : WaveformOverloadBinaryComparisonBaseNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This element name also keys the parser factory, so changing it orphans persisted nodes
		/// of this type.
		/// </summary>
		private const string ElementName = "WaveformOverloadIsGreaterOrEqual";
		private const string ResultTerminalId = "x >= y?";

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);
			}
		}

		/// <summary>
		/// Initializes a new instance of the WaveformOverloadIsGreaterOrEqual class.
		/// - Initializes the base class.
		/// </summary>
		protected WaveformOverloadIsGreaterOrEqual() : base(ElementName, ResultTerminalId)
		{
		}

		/// <summary>
		/// Factory method for this class. The parser will call this method to create an instance of WaveformOverloadIsGreaterOrEqual
		/// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of WaveformOverloadIsGreaterOrEqual</returns>
		[XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
		public static WaveformOverloadIsGreaterOrEqual Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so the parser can only build instances here, and Init
			// must run before return.
			WaveformOverloadIsGreaterOrEqual vi = new WaveformOverloadIsGreaterOrEqual();
			vi.Init(elementCreateInfo);
			return vi;
		}

		/// <inheritdoc/>
		public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// using null terminals here because Dfir.Node.Create method doesn't use any of the parameters besides dfirTerminals
			// UniOp plugin nodes update the terminals in node.Update and the parameters dont matter there
			// null won't work if code like overload resolution requires the node's terminals getting updated before the conversion chosen for that node is finalized
			return WaveformIsGreaterOrEqualPluginNode.Create
						(
							null,
							this.ComparisonMode == ComparisonMode.CompareAggregates
						);
		}

		/// <inheritdoc/>
		public override ComparisonNodeKind Kind
		{
			// This must match WaveformIsGreaterOrEqualPluginNode chosen in BuildDfirNode.
			get { return ComparisonNodeKind.IsGreaterOrEqual; }
		}
	}
	#endregion

	#region AnalogWaveform Is Less?
	/// <summary>
	/// Class that parses types that represent AnalogWaveform IsLess<TWaveform>
	/// </summary>
	[ExportOverloadInformation("NI:IsLess")]
	public class WaveformOverloadIsLess : WaveformOverloadBinaryComparisonBaseNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This element name also keys the parser factory, so changing it orphans persisted nodes
		/// of this type.
		/// </summary>
		private const string ElementName = "WaveformOverloadIsLess";
		private const string ResultTerminalId = "x < y?";

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);
			}
		}

		/// <summary>
		/// Initializes a new instance of the WaveformOverloadIsLess class.
		/// - Initializes the base class.
		/// </summary>
		protected WaveformOverloadIsLess() : base(ElementName, ResultTerminalId)
		{
		}

		/// <summary>
		/// Factory method for this class. The parser will call this method to create an instance of WaveformOverloadIsLess
		/// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of WaveformOverloadIsLess</returns>
		[XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
		public static WaveformOverloadIsLess Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so the parser can only build instances here, and Init
			// must run before return.
			WaveformOverloadIsLess vi = new WaveformOverloadIsLess();
			vi.Init(elementCreateInfo);
			return vi;
		}

		/// <inheritdoc/>
		public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// using null terminals here because Dfir.Node.Create method doesn't use any of the parameters besides dfirTerminals
			// UniOp plugin nodes update the terminals in node.Update and the parameters dont matter there
			// null won't work if code like overload resolution requires the node's terminals getting updated before the conversion chosen for that node is finalized
			return WaveformIsLessPluginNode.Create
						(
							null,
							this.ComparisonMode == ComparisonMode.CompareAggregates
						);
		}

		/// <inheritdoc/>
		public override ComparisonNodeKind Kind
		{
			// This must match WaveformIsLessPluginNode chosen in BuildDfirNode.
			get { return ComparisonNodeKind.IsLess; }
		}
	}
	#endregion

	#region AnalogWaveform Is Less Or Equal?
	/// <summary>
	/// Class that parses types that represent AnalogWaveform IsLessOrEqual<TWaveform>
	/// </summary>
	[ExportOverloadInformation("NI:IsLessOrEqual")]
	public class WaveformOverloadIsLessOrEqual : WaveformOverloadBinaryComparisonBaseNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This element name also keys the parser factory, so changing it orphans persisted nodes
		/// of this type.
		/// </summary>
		private const string ElementName = "WaveformOverloadIsLessOrEqual";
		private const string ResultTerminalId = "x <= y?";

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);
			}
		}

		/// <summary>
		/// Initializes a new instance of the WaveformOverloadIsLessOrEqual class.
		/// - Initializes the base class.
		/// </summary>
		protected WaveformOverloadIsLessOrEqual() : base(ElementName, ResultTerminalId)
		{
		}

		/// <summary>
		/// Factory method for this class. The parser will call this method to create an instance of WaveformOverloadIsLessOrEqual
		/// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of WaveformOverloadIsLessOrEqual</returns>
		[XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
		public static WaveformOverloadIsLessOrEqual Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so the parser can only build instances here, and Init
			// must run before return.
			WaveformOverloadIsLessOrEqual vi = new WaveformOverloadIsLessOrEqual();
			vi.Init(elementCreateInfo);
			return vi;
		}

		/// <inheritdoc/>
		public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// using null terminals here because Dfir.Node.Create method doesn't use any of the parameters besides dfirTerminals
			// UniOp plugin nodes update the terminals in node.Update and the parameters dont matter there
			// null won't work if code like overload resolution requires the node's terminals getting updated before the conversion chosen for that node is finalized
			return WaveformIsLessOrEqualPluginNode.Create
						(
							null,
							this.ComparisonMode == ComparisonMode.CompareAggregates
						);
		}

		/// <inheritdoc/>
		public override ComparisonNodeKind Kind
		{
			// This must match WaveformIsLessOrEqualPluginNode chosen in BuildDfirNode.
			get { return ComparisonNodeKind.IsLessOrEqual; }
		}
	}
	#endregion

	#region AnalogWaveform Is Equal?
	/// <summary>
	/// Class that parses types that represent AnalogWaveform Equal<TWaveform>
	/// </summary>
	[ExportOverloadInformation("NI:IsEqual")]
	public class WaveformOverloadIsEqual : WaveformOverloadBinaryComparisonBaseNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This element name also keys the parser factory, so changing it orphans persisted nodes
		/// of this type.
		/// </summary>
		private const string ElementName = "WaveformOverloadIsEqual";
		private const string ResultTerminalId = "x = y?";

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);
			}
		}

		/// <summary>
		/// Initializes a new instance of the WaveformOverloadIsEqual class.
		/// - Initializes the base class.
		/// </summary>
		protected WaveformOverloadIsEqual() : base(ElementName, ResultTerminalId)
		{
		}

		/// <summary>
		/// Factory method for this class. The parser will call this method to create an instance of WaveformOverloadIsEqual
		/// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of WaveformOverloadIsEqual</returns>
		[XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
		public static WaveformOverloadIsEqual Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so the parser can only build instances here, and Init
			// must run before return.
			WaveformOverloadIsEqual vi = new WaveformOverloadIsEqual();
			vi.Init(elementCreateInfo);
			return vi;
		}

		/// <inheritdoc/>
		public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// using null terminals here because Dfir.Node.Create method doesn't use any of the parameters besides dfirTerminals
			// UniOp plugin nodes update the terminals in node.Update and the parameters dont matter there
			// null won't work if code like overload resolution requires the node's terminals getting updated before the conversion chosen for that node is finalized
			return WaveformIsEqualPluginNode.Create
						(
							null,
							this.ComparisonMode == ComparisonMode.CompareAggregates
						);
		}

		/// <inheritdoc/>
		public override ComparisonNodeKind Kind
		{
			// This must match WaveformIsEqualPluginNode chosen in BuildDfirNode.
			get { return ComparisonNodeKind.IsEqual; }
		}
	}
	#endregion

	#region AnalogWaveform Is Not Equal?
	/// <summary>
	/// Class that parses types that represent AnalogWaveform NotEqual<TWaveform>
	/// </summary>
	[ExportOverloadInformation("NI:IsNotEqual")]
	public class WaveformOverloadIsNotEqual : WaveformOverloadBinaryComparisonBaseNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// This element name also keys the parser factory, so changing it orphans persisted nodes
		/// of this type.
		/// </summary>
		private const string ElementName = "WaveformOverloadIsNotEqual";
		private const string ResultTerminalId = "x != y?";

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);
			}
		}

		/// <summary>
		/// Initializes a new instance of the WaveformOverloadIsNotEqual class.
		/// - Initializes the base class.
		/// </summary>
		protected WaveformOverloadIsNotEqual() : base(ElementName, ResultTerminalId)
		{
		}

		/// <summary>
		/// Factory method for this class. The parser will call this method to create an instance of WaveformOverloadIsNotEqual
		/// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of WaveformOverloadIsNotEqual</returns>
		[XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
		public static WaveformOverloadIsNotEqual Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so the parser can only build instances here, and Init
			// must run before return.
			WaveformOverloadIsNotEqual vi = new WaveformOverloadIsNotEqual();
			vi.Init(elementCreateInfo);
			return vi;
		}

		/// <inheritdoc/>
		public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// using null terminals here because Dfir.Node.Create method doesn't use any of the parameters besides dfirTerminals
			// UniOp plugin nodes update the terminals in node.Update and the parameters dont matter there
			// null won't work if code like overload resolution requires the node's terminals getting updated before the conversion chosen for that node is finalized
			return WaveformIsNotEqualPluginNode.Create
						(
							null,
							this.ComparisonMode == ComparisonMode.CompareAggregates
						);
		}

		/// <inheritdoc/>
		public override ComparisonNodeKind Kind
		{
			// This must match WaveformIsNotEqualPluginNode chosen in BuildDfirNode.
			get { return ComparisonNodeKind.IsNotEqual; }
		}
	}
	#endregion
}
