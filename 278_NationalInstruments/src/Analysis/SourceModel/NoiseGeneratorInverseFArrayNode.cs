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
	/// FunctionalNode for NoiseGeneratorInverseFArray
	/// </summary>
	[ExportOverloadInformation("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class NoiseGeneratorInverseFArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The XML element name for saved files. It must match both XmlElementName and the
		/// XmlParserFactoryMethod attribute, or saved blocks of this kind will not load back.
		/// </summary>
		internal const string ElementName = "NoiseGeneratorInverseFArray";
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
		/// String constant for samples terminal
		/// </summary>
		public const string SamplesTerminalName = "samples";
		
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
		/// NoiseGeneratorInverseFArrayNode constructor
		/// </summary>
		public NoiseGeneratorInverseFArrayNode()
		{
			// The target must name the 1D DBL implementation. It must stay consistent with
			// FunctionIdentifier below, which spells the same name with single colons.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Generation::Inverse f Noise (1D DBL).gvi"));
		}
		/// <summary>
		/// Xml element name to use for this node.
		/// </summary>
		public override XName XmlElementName
		{
			// The element name and namespace written on save must equal the pair the factory
			// method is registered under. If either changes, existing files stop parsing.
			get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
		}

		/// <summary>
		/// Creates a function node from the element create info
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public static NoiseGeneratorInverseFArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init adds the default terminals here, before the parser adds any saved children.
			// AddParsedComponent relies on those defaults already being present so it can replace
			// them.
			NoiseGeneratorInverseFArrayNode noiseGeneratorInverseFArrayNode = new NoiseGeneratorInverseFArrayNode();
			noiseGeneratorInverseFArrayNode.Init(elementCreateInfo);
			return noiseGeneratorInverseFArrayNode;
		}

		/// <summary>
		/// Initializes this element during creation
		/// </summary>
		/// <param name="elementCreateInfo"></param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Each terminal identifier (L0..L4, T0..T1, R0..R4, B0..B1) is the key used to match
			// saved terminals and the key in GetTerminalAliases. Renaming one breaks both lookups.
			// Pins sit on a 50 by 50 outline: left x=0, right x=50, top y=0, bottom y=50. Pins on
			// a side are 10 apart, so the left side runs at y 5, 15, 25, 35, 45.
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
			// The only type difference from the scalar block: this output is a 1D double array,
			// not a single double.
			NodeTerminal generatedInverseFNoise = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, @"R0", new SMPoint(50, 5));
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
			// B1 (samples, Int32) exists only on the array block. It is the second bottom pin, at
			// x=25.
			NodeTerminal generatedSamples = new NodeTerminal(Direction.Input, PFTypes.Int32, @"B1", new SMPoint(25, 50));
			generatedSamples.Usage = TerminalUsage.Optional;
			this.AddComponent(generatedSamples);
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
			// Non-terminal components skip the replacement logic and go straight to the base
			// class.
			if (parsedTerminal != null)
			{
				// A parsed terminal replaces the default one with the same identifier instead of
				// sitting beside it. Without this, every loaded block would carry two pins per
				// identifier. Identifiers with no default are just added.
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
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Inverse f Noise (1D DBL).gvi");

		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
		    // The compilation node receives this source node and the terminal info. The helper
		    // argument is not used.
		    return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorInverseFArrayNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Built lazily on first read and then shared by every caller and every instance. It is the
		/// same mutable dictionary each time, so a change made by one caller is seen by all. It
		/// maps every identifier created in Init to its readable terminal name.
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
		            // The B1 alias exists only here, to match the array-only samples terminal.
		            _terminalAliases["B1"] = SamplesTerminalName;
		            _terminalAliases["L4"] = ErrorInTerminalName;
		            _terminalAliases["R4"] = ErrorOutTerminalName;
		        }
		        return _terminalAliases;
		    }
		}
	}
}
