using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Fpga;
using NationalInstruments.Restricted.MultirateDiagram.Base;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using ConfigurableTerminalOperatorClass = NationalInstruments.Dfir.ConfigurableTerminalOperatorClass;
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
	/// <summary>
	/// A fast fourier transform implemented in the Xilinx CoreGen fft ip block.
	/// </summary>
	public class XilinxFFT : XilinxIP, IXilinxFFT
	{
		private readonly TransactedProperty<bool> _shiftDcToCenter;
		private readonly TransactedProperty<bool> _forward;
		private readonly TransactedProperty<int> _channelCount;
		private readonly TransactedProperty<int> _transformLength;
		private readonly TransactedProperty<int> _targetThroughput;
		private readonly TransactedProperty<int> _cyclicPrefixLength;
		private readonly TransactedProperty<CyclicPrefixMode> _cyclicPrefixMode;

		private const string ElementName = "XilinxFFT";

		private const int DefaultChannelCount = 1;
		private const int DefaultTransformLength = 1024;
		private const bool DefaultForward = false;
		private const bool DefaultShiftDCToCenter = true;
		private const int DefaultTargetThroughput = 32;
		private const int DefaultCyclicPrefixLength = 512;
		private const CyclicPrefixMode DefaultCyclicPrefixMode = CyclicPrefixMode.Constant;
	    
		/// <summary>
		/// Property name for <see cref="ChannelCount"/>.
		/// </summary>
		protected internal const string ChannelCountPropertyName = "ChannelCount";
		
		/// <summary>
		/// Property name for <see cref="TransformLength"/>.
		/// </summary>
		protected internal const string TransformLengthPropertyName = "TransformLength";

		/// <summary>
		/// Property name for <see cref="CyclicPrefixLength"/>.
		/// </summary>
		protected internal const string CyclicPrefixLengthPropertyName = "CyclicPrefixLength";
		
		/// <summary>
		/// Property name for <see cref="Forward"/>.
		/// </summary>
		protected internal const string ForwardPropertyName = "Forward";

		/// <summary>
		/// Property name for <see cref="TargetThroughput"/>.
		/// </summary>
		protected internal const string TargetThroughputPropertyName = "TargetThroughput";

		/// <summary>
		/// Property name for <see cref="CyclicPrefixMode"/>.
		/// </summary>
		protected internal const string CyclicPrefixModePropertyName = "CyclicPrefixMode";

		/// <summary>
		/// Property name for <see cref="ShiftDCToCenter"/>.
		/// </summary>
		protected internal const string ShiftDCToCenterPropertyName = "ShiftDCToCenter";

		/// <summary>
		/// Inits a new instance of the <see cref="XilinxFFT"/> class.
		/// </summary>
		public XilinxFFT()
		{
			// The defaults are stored directly and skip the setters' coercion, so they must
			// already satisfy those rules. A transform length of 1024 allows a cyclic prefix of 0
			// to 1022, and the default prefix of 512 is inside that range.
			_shiftDcToCenter = new TransactedProperty<bool>(this, ShiftDCToCenterPropertyName, DefaultShiftDCToCenter);
			_forward = new TransactedProperty<bool>(this, ForwardPropertyName, DefaultForward);
			_channelCount = new TransactedProperty<int>(this, ChannelCountPropertyName, DefaultChannelCount);
			_transformLength = new TransactedProperty<int>(this, TransformLengthPropertyName, DefaultTransformLength);
			_targetThroughput = new TransactedProperty<int>(this, TargetThroughputPropertyName, DefaultTargetThroughput);
			_cyclicPrefixLength = new TransactedProperty<int>(this, CyclicPrefixLengthPropertyName, DefaultCyclicPrefixLength);
			_cyclicPrefixMode = new TransactedProperty<CyclicPrefixMode>(this, CyclicPrefixModePropertyName, DefaultCyclicPrefixMode);
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get
			{
				// This must use the same name and namespace as the XmlParserFactoryMethod
				// attribute on Create, or saved elements will not be parsed back into this class.
				return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="XilinxFFT"/> class from the specified
		/// <see cref="IElementCreateInfo"/>.
		/// </summary>
		/// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/> object.</param>
		/// <returns>A <see cref="XilinxFFT"/>.</returns>
		[XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
		public static XilinxFFT Create(IElementCreateInfo elementCreateInfo)
		{
			var xilinxFFT = new XilinxFFT();
			xilinxFFT.Init(elementCreateInfo);
			return xilinxFFT;
		}
		
		/// <inheritdoc />
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			// The existing configurable terminal is removed before the base class adds the parsed
			// component.
			DeleteExistingConfigurableTerminal(component);
			base.AddParsedComponent(component);
		}
		
		/// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Only non-Boolean output terminals can be configured. Inputs and Boolean outputs get
            // no capabilities.
            if (terminal.Direction != Direction.Output || terminal.DataType.IsBoolean())
            {
                return ConfigurableTerminalCapabilities.None;
            }

            // The type filter accepts complex fixed-point or complex floating-point only, so
            // real-valued types are rejected.
            return new ConfigurableTerminalCapabilities(ConfigurableTerminalOperatorClass.MultiplicationDivisionComparison, 
                type => type.IsAnyComplexFixedPoint() || type.IsComplexFloatingPoint(),
                ConfigurableTerminalCapabilities.SupportsOverride, FixedPointOutputFormula.IdentityFormula, FixedPointOutputFormula.IdentityFormula,
                FixedPointOutputLimitsStrategy.Default, ConfigurableTerminalCapabilities.NoStrategiesData,
                FixedPointWordLengthLimit.Default, ConfigurableTerminalCapabilities.NoLimitsData,
                1, FixedPointParameters.Defaults.TargetMaximumWordLength,
                OverflowMode.Default, ConfigurableTerminalCapabilities.DefaultSupportedOverflowModes,
                QuantizationMode.Default, ConfigurableTerminalCapabilities.DefaultSupportedQuantizationModes,
                true, false, true, false);
        }
	    
	    // ***********
		// Properties
		// ***********

		/// <inheritdoc />
		public override string CoreTypeId
		{
			get { return "FFT"; }
		}

		/// <inheritdoc />
		public override string TerminalSpecificKind(Terminal terminal)
		{
			// The kind gets ".input" only for input terminals. Every other direction gets
			// ".output".
			return SpecificKind + (terminal.Direction == Direction.Input ? ".input" : ".output");
		}
	    
		/// <summary>
		/// Gets or sets the number of channels.
		/// </summary>
		/// <value>The number of channels.</value>
	    public int ChannelCount
	    {
	        get
	        {
	            return _channelCount.Value;
	        }
	        private set
	        {
	            _channelCount.Value = value;
	        }
	    }

		/// <inheritdoc />
		public void SetChannelCount(int channelCount)
		{
			// The channel count is clamped to 1..MaxChannelCount (1..4). For example, 0 becomes 1
			// and 9 becomes 4. Terminals and throughput are refreshed only when the clamped value
			// differs from the current one.
			channelCount = ModelHelpers.Coerce(channelCount, 1, MaxChannelCount);
			if (channelCount != ChannelCount)
			{
				ChannelCount = channelCount;
				// Terminals are rebuilt from the new ChannelCount, so ChannelCount must be
				// assigned first.
				UpdateTerminals();

				// We need to trigger an update on the TargetThroughput since the max value depends on channel count,
				// but we can't use notifications because we need the update to happen in this transaction.  This forces
				// the max value to be known the next time we try to change throughput.
				TargetThroughput = TargetThroughput;
			}
		}

		/// <summary>
		/// Gets or sets the transform length.
		/// </summary>
		/// <value>The transform length.</value>
	    public int TransformLength
	    {
	        get
	        {
	            return _transformLength.Value;
	        }
		    set
		    {
				//Transform length must be a power of 2 between 8 and 65536
			    value = ModelHelpers.Coerce(value, 8, 65536);
				// This rounds up to the next power of two after clamping to 8..65536. For example,
				// 1000 becomes 1024, 3 becomes 8, and 4096 stays 4096.
				value = (int) (Math.Pow(2, Math.Ceiling(Math.Log(value, 2))));
				// The cyclic prefix is re-coerced only when the length actually changes. Shrinking
				// from 1024 to 256 turns a prefix of 512 into 254.
				if (value != _transformLength.Value)
				{
					_transformLength.Value = value;

					//setting a new transform length could invalidate cyclic prefix length.
					//recoerce!
					CyclicPrefixLength = CyclicPrefixLength;
				}
		    }
	    }

		/// <summary>
		/// Gets or sets the cyclic prefix length.
		/// </summary>
		/// <value>The cyclic prefix length.</value>
		public int CyclicPrefixLength
		{
			get
			{
				return _cyclicPrefixLength.Value;
			}
			set
			{
				//coerce odd values to the next lower even value.
				value = value / 2 * 2;

				//cycl prefix length must be between 0 and transformlength-2
				value = ModelHelpers.Coerce(value, 0, TransformLength-2);
				// By this point the value is even and within 0..TransformLength-2. With a length
				// of 1024, 1023 becomes 1022. A value of -3 becomes -2 through truncating division
				// and is then clamped to 0.
				_cyclicPrefixLength.Value = value;
			}
		}

		/// <summary>
		/// Gets the effective cyclic prefix length, now that cyclic prefix length is only meaningful in certain cases.
		/// </summary>
		public int EffectiveCyclicPrefixLength
		{
			// The stored length is kept while the mode is not Constant but counts as 0 there.
			// Token counts therefore include a prefix only in Constant mode.
			get { return CyclicPrefixMode == CyclicPrefixMode.Constant ? CyclicPrefixLength : 0; }
		}

		/// <inheritdoc />
		public int MaxChannelCount { get { return 4; } }

		private bool IsMultiChannel { get { return ChannelCount > 1; } }

		/// <inheritdoc />
		public bool IsValidTransformLength(int value)
		{
			// The range test comes first, so 0 is excluded. A power of two has one set bit, which
			// value & (value - 1) clears. For example, 1024 & 1023 is 0, while 1000 & 999 is not.
			return value >= 8 && value <= 65536 && (value & (value - 1)) == 0;
		}

		/// <inheritdoc />
		public bool Forward
		{
			get
			{
				return _forward.Value;
			}
			set
			{
				_forward.Value = value;
			}
		}

		/// <inheritdoc />
		public bool IsFixedPointImplementation
		{
			get
			{
				// The block is treated as fixed point unless some terminal is floating point. With
				// no terminals it reports true.
				return !Terminals.Any(terminal => terminal.DataType.IsFloatingPoint());
			}
		}

		/// <inheritdoc />
		public int MinThroughput
		{
			get { return 1; }
		}

		/// <inheritdoc />
		public int MaxThroughput
		{
			get
			{
				// Without a Definition the clock limit is taken as 550. For example, a 200 MHz
				// clock gives 200 for one channel and 150 for two to four channels.
				int userTarget = Definition != null ? (int)DesignClockFrequency : 550;
				int xilinxReport = IsMultiChannel ? 150 : 550;
				return Math.Min(userTarget, xilinxReport);
			}
		}

		/// <inheritdoc />
		public int DesignClockFrequencyMHz
		{
			get { return (int)DesignClockFrequency; }
		}


		/// <inheritdoc />
		public int TargetThroughput
		{
			get { return _targetThroughput.Value; }
			// The maximum depends on ChannelCount and the clock, so a stored value can exceed a
			// later maximum. SetChannelCount reassigns this property to clamp it again.
			set { _targetThroughput.Value = ModelHelpers.Coerce(value, MinThroughput, MaxThroughput); }
		}

		/// <inheritdoc />
		public CyclicPrefixMode CyclicPrefixMode
		{
			get { return _cyclicPrefixMode.Value; }
			set { _cyclicPrefixMode.Value = value; }
		}

		/// <inheritdoc />
		public bool ShiftDCToCenter
		{
			get { return _shiftDcToCenter.Value; }
			set { _shiftDcToCenter.Value = value; }
		}

		/// <summary>
		/// Gets the XilinxFFT config dialog view model for this model (only one page).
		/// </summary>
		public override IConfigurableNodeDialogViewModel ConfigDialogViewModel
		{
			// A new dialog view model is built on every read.
			get { return new XilinxFFTConfigDialogViewModel(this); }
		}

		/// <inheritdoc />
		protected override void UpdateTerminals()
		{
			// Input and output terminals are both resized to ChannelCount before the base update
			// runs.
			UpdateTerminals(InputTerminals, true, ChannelCount);
			UpdateTerminals(OutputTerminals, false, ChannelCount);

			base.UpdateTerminals();
		}

		/// <summary>
		/// Occurs during import from the source model. Converts the source model node
		/// into a data flow graph node.
		/// </summary>
		/// <param name="owningDiagram">The owning diagram.</param>
		/// <returns>A dfg node.</returns>
		public override NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
		{
			// The actor name is "XilinxFFT_" plus Identifier.
			var node = FFTNode.Create(owningDiagram, this);

			DspDiagramDfirUtilities.InitializeActorAttributes(node, "XilinxFFT_" + Identifier);

			// Token counts set here must agree with TokenCountForTerminal. Each input gets
			// TransformLength tokens. Each output gets TransformLength plus the effective prefix,
			// which is 1024 + 512 = 1536 with the defaults.
			foreach (var inputPort in node.InputTerminals)
			{
                //FFT dft_sizexn has transform len
				DspDiagramDfirUtilities.SetTokenCount(inputPort, (uint)TransformLength);
            }
			foreach (var outputPort in node.OutputTerminals)
			{
                //Where as dft has transform len plus all cyclic prefix len
                          DspDiagramDfirUtilities.SetTokenCount(outputPort, (uint)(TransformLength + EffectiveCyclicPrefixLength));
            }
			return node;
		}

		/// <inheritdoc />
		public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
		{
            // Any direction other than Input is counted like an output, including the prefix.
            if (nodeTerminal.Direction != Direction.Input)
				return (uint)(TransformLength + EffectiveCyclicPrefixLength);
			else
                return (uint)TransformLength;
        }

		/// <inheritdoc />
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			return CreateDocumentationForTerminalHelper(terminal);
		}

		#region Static Properties

		/// <summary>
		/// Property symbol for <see cref="ChannelCount"/>.
		/// </summary>
		public static readonly PropertySymbol ChannelCountPropertySymbol
			= ExposeStaticProperty<XilinxFFT>(
				"ChannelCount",
				obj => (object)obj.ChannelCount,
				(obj, value) => obj.SetChannelCount((int)value),
				PropertySerializers.IntegerSerializer,
				defaultValue: DefaultChannelCount);

		/// <summary>
		/// Property symbol for <see cref="TransformLength"/>.
		/// </summary>
		public static readonly PropertySymbol TransformLengthPropertySymbol
			= ExposeStaticProperty<XilinxFFT>(
				"TransformLength",
				obj => (object)obj.TransformLength,
				(obj, value) => obj.TransformLength = (int)value,
				PropertySerializers.IntegerSerializer,
				defaultValue: DefaultTransformLength);

		/// <summary>
		/// Property symbol for <see cref="CyclicPrefixLength"/>.
		/// </summary>
		public static readonly PropertySymbol CyclicPrefixLengthPropertySymbol
			= ExposeStaticProperty<XilinxFFT>(
				"CyclicPrefixLength",
				obj => (object)obj.CyclicPrefixLength,
				(obj, value) => obj.CyclicPrefixLength = (int)value,
				PropertySerializers.IntegerSerializer,
				defaultValue: DefaultCyclicPrefixLength);

		/// <summary>
		/// Property symbol for <see cref="CyclicPrefixMode"/>.
		/// </summary>
		public static readonly PropertySymbol CyclicPrefixModePropertySymbol
			= ExposeStaticProperty<XilinxFFT>(
				"CyclicPrefixMode",
				obj => (object)obj.CyclicPrefixMode,
				(obj, value) => obj.CyclicPrefixMode = (CyclicPrefixMode)value,
				PropertySerializers.CreateEnumSerializer<CyclicPrefixMode>(),
				defaultValue: DefaultCyclicPrefixMode);

		/// <summary>
		/// Property symbol for <see cref="Forward"/>.
		/// </summary>
		public static readonly PropertySymbol ForwardPropertySymbol
			= ExposeStaticProperty<XilinxFFT>(
				"Forward",
				obj => (object)obj.Forward,
				(obj, value) => obj.Forward = (bool)value,
				PropertySerializers.BooleanSerializer,
				defaultValue: DefaultForward);

		/// <summary>
		/// Property symbol for <see cref="TargetThroughput"/>.
		/// </summary>
		public static readonly PropertySymbol TargetThroughputPropertySymbol
			= ExposeStaticProperty<XilinxFFT>(
				"TargetThroughput",
				obj => (object)obj.TargetThroughput,
				(obj, value) => obj.TargetThroughput = (int)value,
				PropertySerializers.IntegerSerializer,
				defaultValue: DefaultTargetThroughput);

		/// <summary>
		/// Property symbol for <see cref="ShiftDCToCenter"/>.
		/// </summary>
        public static readonly PropertySymbol ShiftDCToCenterPropertySymbol
			= ExposeStaticProperty<XilinxFFT>(
				"ShiftDCToCenter",
				obj => (object)obj.ShiftDCToCenter,
				(obj, value) => obj.ShiftDCToCenter = (bool)value,
				PropertySerializers.BooleanSerializer,
				defaultValue: DefaultShiftDCToCenter);

		#endregion
	}
}
