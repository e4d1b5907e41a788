namespace NationalInstruments.Analysis.SourceModel
{
	using System;
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Xml.Linq;
	using System.Collections.Generic;
	
	
	using NationalInstruments.Core;
	using NationalInstruments.Linking;

	using NationalInstruments.Compiler;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Dfir;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.PlatformFramework;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using Direction = NationalInstruments.SourceModel.Direction;
	using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

	
	
	/// <summary>
	/// FunctionalNode for NoiseGeneratorInverseFDBL
	/// </summary>
	[ExportOverloadInformation("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class NoiseGeneratorInverseFDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must match XmlElementName and the XmlParserFactoryMethod attribute, or saved scalar
		/// blocks will not load back.
		/// </summary>
		internal const string ElementName = "NoiseGeneratorInverseFDBL";
		private static System.Collections.Generic.IDictionary<string, string> _terminalAliases = null;

		#region Terminal Names
		
		
		/// <summary>
		/// String constant for noise density terminal
		/// </summary>
		public const string NoiseDensityTerminalName = "noise density";
		
		/// <summary>
		/// String constant for exponent terminal
		/// </summary>
		public const string ExponentTerminalName = "exponent";
		
		/// <summary>
		/// String constant for filter specifications terminal
		/// </summary>
		public const string FilterSpecificationsTerminalName = "filter specifications";
		
		/// <summary>
		/// String constant for seed terminal
		/// </summary>
		public const string SeedTerminalName = "seed";
		
		/// <summary>
		/// String constant for reset terminal
		/// </summary>
		public const string ResetTerminalName = "reset";
		
		/// <summary>
		/// String constant for reference frequency terminal
		/// </summary>
		public const string ReferenceFrequencyTerminalName = "reference frequency";
		
		/// <summary>
		/// String constant for inverse f noise terminal
		/// </summary>
		public const string InverseFNoiseTerminalName = "inverse f noise";
		
		/// <summary>
		/// String constant for magnitude error terminal
		/// </summary>
		public const string MagnitudeErrorTerminalName = "magnitude error";
		
		/// <summary>
		/// String constant for expected rms terminal
		/// </summary>
		public const string ExpectedRmsTerminalName = "expected rms";
		
		/// <summary>
		/// String constant for filter information terminal
		/// </summary>
		public const string FilterInformationTerminalName = "filter information";
		
		/// <summary>
		/// String constant for sample rate terminal
		/// </summary>
		public const string SampleRateTerminalName = "sample rate";
		
		/// <summary>
		/// String constant for error in terminal
		/// </summary>
		public const string ErrorInTerminalName = "error in";
		
		/// <summary>
		/// String constant for error out terminal
		/// </summary>
		public const string ErrorOutTerminalName = "error out";
		#endregion

		/// <summary>
		/// NoiseGeneratorInverseFDBLNode constructor
		/// </summary>
		public NoiseGeneratorInverseFDBLNode()
		{
			// The target must name the scalar DBL implementation. It must stay consistent with
			// FunctionIdentifier below, which spells the same name with single colons.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Generation::Inverse f Noise (Scalar DBL).gvi"));
		}
		/// <summary>
		/// Xml element name to use for this node.
		/// </summary>
		public override XName XmlElementName
		{
			// The element name and namespace written on save must equal the pair the factory
			// method is registered under.
			get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
		}

		/// <summary>
		/// Creates a function node from the element create info
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public static NoiseGeneratorInverseFDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init adds the default terminals before the parser adds saved children.
			// AddParsedComponent depends on that order to replace the defaults.
			NoiseGeneratorInverseFDBLNode noiseGeneratorInverseFDBLNode = new NoiseGeneratorInverseFDBLNode();
			noiseGeneratorInverseFDBLNode.Init(elementCreateInfo);
			return noiseGeneratorInverseFDBLNode;
		}

		/// <summary>
		/// Initializes this element during creation
		/// </summary>
		/// <param name="elementCreateInfo"></param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The layout matches the array block on a 50 by 50 outline, with pins 10 apart on each
			// side. The one exception is that there is no B1 samples pin, so the bottom side holds
			// only B0. The identifiers must stay in step with GetTerminalAliases and with saved
			// files.
			base.Init(elementCreateInfo);
			NodeTerminal generatedNoiseDensity = new NodeTerminal(Direction.Input, PFTypes.Double, @"L0", new SMPoint(0, 5));
			generatedNoiseDensity.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedNoiseDensity);
			// L1 is the exponent input, even though the local is named after noise density.
			NodeTerminal generatedNoiseDensity1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15));
			generatedNoiseDensity1.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedNoiseDensity1);
			NodeTerminal generatedFilterSpecifications = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.InverseFFilterSpecifications, @"L2", new SMPoint(0, 25));
			generatedFilterSpecifications.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedFilterSpecifications);
			NodeTerminal generatedSeed = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, 35));
			generatedSeed.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedSeed);
			NodeTerminal generatedReset = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15, 0));
			generatedReset.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedReset);
			NodeTerminal generatedReferenceFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, @"T1", new SMPoint(25, 0));
			generatedReferenceFrequency.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedReferenceFrequency);
			// The output is a single double here. The array block uses a 1D double array on the
			// same R0 identifier.
			NodeTerminal generatedInverseFNoise = new NodeTerminal(Direction.Output, PFTypes.Double, @"R0", new SMPoint(50, 5));
			generatedInverseFNoise.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedInverseFNoise);
			NodeTerminal generatedMagnitudeError = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.InverseFMagnitudeError, @"R1", new SMPoint(50, 15));
			generatedMagnitudeError.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedMagnitudeError);
			NodeTerminal generatedExpectedRms = new NodeTerminal(Direction.Output, PFTypes.Double, @"R2", new SMPoint(50, 25));
			generatedExpectedRms.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedExpectedRms);
			NodeTerminal generatedFilterInformation = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.InverseFFilterInformation, @"R3", new SMPoint(50, 35));
			generatedFilterInformation.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedFilterInformation);
			NodeTerminal generatedSampleRate = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15, 50));
			generatedSampleRate.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedSampleRate);
			NodeTerminal generatedErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45));
			generatedErrorIn.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedErrorIn);
			NodeTerminal generatedErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45));
			generatedErrorOut.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedErrorOut);

			
			// Layout runs once, after every terminal has been added, so it sees the complete pin
			// set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		
		/// <summary>
		/// Called when a component is added to this element during parsing
		/// </summary>
		/// <param name="component"></param>
		protected override void AddParsedComponent(Element component)
		{
			//Get the terminal with the same end point anchor id as the parsed terminal. If found, remove the terminal that we currently have, and add the parsed terminal.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			// Non-terminal components go straight to the base class.
			if (parsedTerminal != null)
			{
				// A parsed terminal replaces the default one with the same identifier, so a loaded
				// block never holds two pins per identifier. An identifier with no default is
				// simply added.
				var exitstingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (exitstingTerminal != null)
				{
					RemoveComponent(exitstingTerminal);
				}
			}
			base.AddParsedComponent(component);
		}
		

		/// <summary>
		/// Same function as Target, spelled with single colons.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Inverse f Noise (Scalar DBL).gvi");

		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
		    // The compilation node receives this source node and the terminal info. The helper
		    // argument is not used.
		    return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorInverseFDBLNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Built lazily on first read and then shared by all callers and instances. It is one
		/// mutable dictionary, so edits are visible everywhere. It has no B1 entry because this
		/// block has no samples terminal.
		/// </summary>
		public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
		{
		    get
		    {
		        if (_terminalAliases == null)
		        {
		            _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
		            _terminalAliases["L0"] = NoiseDensityTerminalName;
		            _terminalAliases["L1"] = ExponentTerminalName;
		            _terminalAliases["L2"] = FilterSpecificationsTerminalName;
		            _terminalAliases["L3"] = SeedTerminalName;
		            _terminalAliases["T0"] = ResetTerminalName;
		            _terminalAliases["T1"] = ReferenceFrequencyTerminalName;
		            _terminalAliases["R0"] = InverseFNoiseTerminalName;
		            _terminalAliases["R1"] = MagnitudeErrorTerminalName;
		            _terminalAliases["R2"] = ExpectedRmsTerminalName;
		            _terminalAliases["R3"] = FilterInformationTerminalName;
		            _terminalAliases["B0"] = SampleRateTerminalName;
		            _terminalAliases["L4"] = ErrorInTerminalName;
		            _terminalAliases["R4"] = ErrorOutTerminalName;
		        }
		        return _terminalAliases;
		    }
		}
	}
}
