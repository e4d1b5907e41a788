/*
 * Models a configurable multirate FIR filter element whose transacted properties hold the path
 * count, the interpolation and decimation factors, the design throughput and the coefficient
 * source, string and file. Coefficients come either from the inline string or from the "coefdata="
 * entry of a file, and each parse resets Coefficients and sets ParseError. Changing the string,
 * the source or the file re-runs parsing, and a post-parse fixup does so after loading from a
 * diagram file. FilterClassification derives the rate-change kind from the two factors and the
 * coefficient count, and it feeds both IsConfigurationValid and the throughput limit. CreateDfir
 * turns the element into a FirNode whose terminal token counts come from the factors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IDocumentation = NationalInstruments.SourceModel.IDocumentation;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;
using Diagram = NationalInstruments.Dfir.Diagram;
using NationalInstruments;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
	/// <summary>
	/// Source Model implementation of XilinxFir element.
	/// </summary>

	public class XilinxFir : XilinxIP, IXilinxFir
    {
        private const int DefaultNumberOfPaths = 1;
        private const string ElementName = "XilinxFir";
        private const string DspDiagramNamespaceName = "http://www.dsp-vendor.example/LabVIEW.DspDiagram";
        private const string NumberOfPathsPropertyName = "NumberOfPaths";
        private const string InterpolationFactorPropertyName = "InterpolationFactor";
        private const string DecimationFactorPropertyName = "DecimationFactor";
        private const string DesignThroughputPropertyName = "DesignThroughput";
        private const string CoefficientSourcePropertyName = "CoefficientSource";
        private const string CoefficientStringPropertyName = "CoefficientString";
        private const string CoefficientFilePropertyName = "CoefficientFile";
        /// <summary>
        /// Manual means the coefficients are read from CoefficientString rather than from a file.
        /// </summary>
        private const XilinxFirCoefficientSource DefaultCoefficientSource = XilinxFirCoefficientSource.Manual;
        /// <summary>
        /// Backing store for NumberOfPaths, limited to 1 through 4 by the constructor.
        /// </summary>
        private readonly TransactedMinMaxProperty<int> _numberOfPaths;
        private readonly TransactedProperty<QualifiedName> _coefficientFile;
        private readonly TransactedProperty<XilinxFirCoefficientSource> _coefficientSource;

        /// <summary>
        /// Instantiates a new instance of the <see cref="XilinxFir"/> class.
        /// </summary>
        public XilinxFir()
        {
		    // Starts empty so Count, Any, Min and Max callers see an empty sequence instead of
		    // null before the first parse.
		    Coefficients = Array.Empty<double>();
            // Each min/max property takes its default from the matching static PropertySymbol, so
            // the default lives in one place.
            _numberOfPaths = new TransactedMinMaxProperty<int>(this, NumberOfPathsPropertySymbol.Name,
                1, 4, (int)NumberOfPathsPropertySymbol.GetDefaultValue(GetType()));
            // Both factors accept 1 through 1024, but FilterClassification reports the fractional
            // cases above 512 as out of range.
            InterpolationFactor = new TransactedMinMaxProperty<int>(this, InterpolationFactorPropertySymbol.Name,
                1, 1024, (int)InterpolationFactorPropertySymbol.GetDefaultValue(GetType()));
            DecimationFactor = new TransactedMinMaxProperty<int>(this, DecimationFactorPropertySymbol.Name,
                1, 1024, (int)DecimationFactorPropertySymbol.GetDefaultValue(GetType()));
            // The same reparse action fills both callback arguments of the base property, so a
            // change to the stored, already normalized string re-parses it into Coefficients and
            // ParseError.
            CoefficientString = new CoefficientStringProperty(this, CoefficientStringPropertySymbol.Name,
                reparseAction: () =>
                {
                    ParseCoefficientSequence(CoefficientString.Value);
                });
            // The limits are lambdas, so they are evaluated on each check: MaxThroughput follows
            // the current factors and clock rather than values fixed at construction.
            DesignThroughput = new TransactedDynamicConstraintProperty<double>(this, DesignThroughputPropertySymbol.Name,
                () => MinThroughput,
                () => MaxThroughput,
                (double)DesignThroughputPropertySymbol.GetDefaultValue(GetType()));
            _coefficientSource = new TransactedProperty<XilinxFirCoefficientSource>(this, CoefficientSourcePropertyName, DefaultCoefficientSource);
            _coefficientFile = new TransactedProperty<QualifiedName>(this, CoefficientFilePropertyName, QualifiedName.Empty);
            // A new element therefore starts with a non-empty ParseError and no coefficients, so
            // IsConfigurationValid is false until coefficients are parsed.
            ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_Hint;
        }

        /// <summary>
        /// Gets the CoreGen core type id.
        /// </summary>
        public sealed override string CoreTypeId
        {
            get { return "FIR"; }
        }

        /// <summary>
        /// Gets the specific kind of this element.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Example: a SpecificKind of "K" gives "K.input" for input terminals and "K.output"
            // for any other direction.
            return SpecificKind + (terminal.Direction == Direction.Input ? ".input" : ".output");
        }

        /// <summary>
        /// Creates a XilinxFir through deserialization during the LVDD file parse process.
        /// </summary>
		[XmlParserFactoryMethod(ElementName, DspDiagramNamespaceName)]
		public static XilinxFir Create(IElementCreateInfo elementCreateInfo)
        {
            XilinxFir xilinxFir = new XilinxFir();
            // Init registers the coefficient re-parse for elements being read from a file.
            xilinxFir.Init(elementCreateInfo);
            return xilinxFir;
        }

        /// <summary>
        /// Provides initialization for a <see cref="XilinxFir"/>.
        /// </summary>
        /// <param name="info"><see cref="IElementCreateInfo"/> instance containing any information that 
        /// needs to be provided to the newly created <see cref="Element"/>.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Only re-parse coefficients if they have come from an lvdd file
            if (info.ForParse)
            {
                // Re-parse coefficients from their original source, as we got them from the file, not from file system
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) =>
                {
                    ParseCoefficients();
                });
            }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, DspDiagramNamespaceName);
            }
        }

        protected override void AddParsedComponent(Element component)
        {
            DeleteExistingConfigurableTerminal(component);
            base.AddParsedComponent(component);
        }

        public override IConfigurableNodeDialogViewModel ConfigDialogViewModel
        {
            get
            {
                // A new view model is built on every read and wraps this element as its model.
                return new XilinxFirConfigDialogViewModel(this);
            }
        }

        protected override void UpdateTerminals()
        {
            // Inputs and outputs are both sized to the path count; the boolean selects the
            // direction, and the base update runs afterwards.
            UpdateTerminals(InputTerminals, true, NumberOfPaths);
            UpdateTerminals(OutputTerminals, false, NumberOfPaths);
            base.UpdateTerminals();
        }

		/// <summary>
		/// Creates a <see cref="Node"/> representation of this XilinxFir that can be executed
		/// on targets.
		/// </summary>
		/// <param name="owningDiagram">The Id for the owning diagram.</param>
		/// <returns>The created node.</returns>
		public override NationalInstruments.Dfir.Node CreateDfir(Diagram owningDiagram)
        {
            // Example: with interpolation 3 and decimation 2, each input terminal gets 2 tokens
            // and each output terminal gets 3, which matches the 3/2 rate change.
            var firNode = FirNode.Create(owningDiagram, this);
            DspDiagramDfirUtilities.InitializeActorAttributes(firNode, "XilinxFir_" + Identifier);
            // Set the token count to Decimation Factor for the input terminals and Interpolation Factor for the output terminals
            foreach (var inputTerminal in firNode.InputTerminals)
            {
                DspDiagramDfirUtilities.SetTokenCount(inputTerminal, (uint)DecimationFactor.Value);
            }
            foreach (var outputTerminal in firNode.OutputTerminals)
            {
                DspDiagramDfirUtilities.SetTokenCount(outputTerminal, (uint)InterpolationFactor.Value);
            }
            return firNode;
        }

        /// <summary>
        /// Gets the number of tokens for the node terminal.
        /// </summary>
        /// <param name="nodeTerminal">Node terminals to configure.</param>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Mirrors the token counts set in CreateDfir; any direction other than input is
            // treated as an output.
            if (nodeTerminal.Direction == Direction.Input)
            {
                return (uint)DecimationFactor.Value;
            }
            return (uint)InterpolationFactor.Value; 
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
			return CreateDocumentationForTerminalHelper(terminal);
		}

        public int InputSamplePeriod
        {
            get
            {
                // Floor of clock over throughput; for example, a clock of 200 and a throughput of
                // 0.16 give 1250.
                return (int)Math.Floor(DesignClockFrequency / DesignThroughput.Value);
            }
        }

        public int OutputSamplePeriod
        {
            get
            {
                double interpolationFactor = InterpolationFactor.Value;
                double decimationFactor = DecimationFactor.Value;

                // The input period is scaled by D/I, rounding up when interpolating and down when
                // decimating; for example, with period 10, I=3 and D=2 it gives ceil(6.67)=7, and
                // with I=2 and D=3 it gives 15.
                if (interpolationFactor > decimationFactor)
                {
                    return (int)Math.Ceiling(InputSamplePeriod * (decimationFactor / interpolationFactor));
                }
                else if (interpolationFactor < decimationFactor)
                {
                    return (int)Math.Floor(InputSamplePeriod * (decimationFactor / interpolationFactor));
                }
                else
                {
                    return InputSamplePeriod;
                }
            }
        }

        /// <summary>
        /// Valid only with at least one coefficient, an empty ParseError and a classification
        /// outside the listed invalid or undefined kinds.
        /// </summary>
        public bool IsConfigurationValid => Coefficients.Any() && string.IsNullOrEmpty(ParseError)
                                            && FilterClassification != XilinxFirFilterClassification.Undefined
                                            && FilterClassification != XilinxFirFilterClassification.InvalidCommonFactor
                                            && FilterClassification != XilinxFirFilterClassification.InvalidDecimationFactorOutOfRange
                                            && FilterClassification != XilinxFirFilterClassification.InvalidInterpolationFactorOutOfRange
                                            && FilterClassification != XilinxFirFilterClassification.InvalidInterpolationFactorExceedsCoefficientCount;

        /// <summary>
        /// The setter goes through SetNumberOfPaths, so property edits also rebuild the terminals.
        /// </summary>
        public static readonly PropertySymbol NumberOfPathsPropertySymbol =
            ExposeStaticProperty<XilinxFir>(NumberOfPathsPropertyName, obj => obj.NumberOfPaths,
                (obj, value) => obj.SetNumberOfPaths((int)value),
                PropertySerializers.IntegerSerializer, DefaultNumberOfPaths);

        public int NumberOfPaths
        {
            get => _numberOfPaths.Value;
            private set => _numberOfPaths.Value = value;
        }

        public void SetNumberOfPaths(int numberOfPaths)
        {
            // The terminals are rebuilt only when the count actually changes.
            if (numberOfPaths != NumberOfPaths)
            {
                NumberOfPaths = numberOfPaths;
                UpdateTerminals();
            }
        }

        public static readonly PropertySymbol InterpolationFactorPropertySymbol =
            ExposeStaticProperty<XilinxFir>(InterpolationFactorPropertyName, obj => obj.InterpolationFactor.Value,
                (obj, value) => obj.InterpolationFactor.Value = (int)value,
                PropertySerializers.IntegerSerializer, 1);

        public ITransactedMinMaxProperty<int> InterpolationFactor { get; }

        public static readonly PropertySymbol DecimationFactorPropertySymbol =
                ExposeStaticProperty<XilinxFir>(DecimationFactorPropertyName, obj => obj.DecimationFactor.Value,
                    (obj, value) => obj.DecimationFactor.Value = (int)value,
                    PropertySerializers.IntegerSerializer, 1);

        public ITransactedMinMaxProperty<int> DecimationFactor { get; }

        /// <summary>
        /// The default throughput of 0.16 comes from this symbol and is read in the constructor.
        /// </summary>
        public static readonly PropertySymbol DesignThroughputPropertySymbol =
             ExposeStaticProperty<XilinxFir>(DesignThroughputPropertyName, obj => obj.DesignThroughput.Value,
                 (obj, value) => obj.DesignThroughput.Value = (double)value,
                 PropertySerializers.DoubleSerializer, 0.16);

        public ITransactedMinMaxProperty<double> DesignThroughput { get; }

        public static readonly PropertySymbol CoefficientSourcePropertySymbol =
            ExposeStaticProperty<XilinxFir>(CoefficientSourcePropertyName, obj => obj.CoefficientSource,
                (obj, value) => obj.CoefficientSource = (XilinxFirCoefficientSource)value,
                PropertySerializers.CreateEnumSerializer<XilinxFirCoefficientSource>(), DefaultCoefficientSource);

        public static readonly PropertySymbol CoefficientStringPropertySymbol =
                ExposeStaticProperty<XilinxFir>(CoefficientStringPropertyName, obj => obj.CoefficientString.Value,
                    (obj, value) => obj.CoefficientString.Value = (string)value, PropertySerializers.StringSerializer,
                    string.Empty);

        public ITransactedProperty<string> CoefficientString { get; }

        public XilinxFirCoefficientSource CoefficientSource
        {
            get => _coefficientSource.Value;
            set
            {
                // Assigning the source re-parses at once, so switching to DataFile reads the file
                // and switching back re-parses the string.
                _coefficientSource.Value = value;
                ParseCoefficients();
            }
        }

        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Only non-Boolean outputs can be configured; they accept real fixed-point or
            // floating-point types, with saturate overflow and floor quantization as the defaults.
            if(terminal.Direction != Direction.Output || terminal.DataType.IsBoolean())
            {
                return ConfigurableTerminalCapabilities.None;
            }
			
			return new ConfigurableTerminalCapabilities(
                ConfigurableTerminalOperatorClass.AddMultiply,
                type => (type.IsAnyFixedPoint() || type.IsFloatingPoint()) && !type.IsComplex(),
                ConfigurableTerminalCapabilities.SupportsOverride,
                FixedPointOutputFormula.IdentityFormula,
                FixedPointOutputFormula.IdentityFormula,
                FixedPointOutputLimitsStrategy.Exact,
                ConfigurableTerminalCapabilities.NoStrategiesData,
                FixedPointWordLengthLimit.MaximumOnly,
                ConfigurableTerminalCapabilities.NoLimitsData,
                1,
                FixedPointParameters.Defaults.TargetMaximumWordLength,
                OverflowMode.Saturate,
                ConfigurableTerminalCapabilities.DefaultSupportedOverflowModes,
                QuantizationMode.Floor,
                ConfigurableTerminalCapabilities.DefaultSupportedQuantizationModes,
                true,
                false,
                false,
                false);
        }

        public void ParseCoefficients()
        {
            // Dispatches on the stored source: DataFile reads the file, and every other value
            // parses the inline string.
            if (_coefficientSource.Value == XilinxFirCoefficientSource.DataFile)
            {
                ReadCoefficientsFromFile();
            }
            else
            {
                ParseCoefficientSequence(CoefficientString.Value);
            }
        }

        public static readonly PropertySymbol CoefficientFilePropertySymbol =
                ExposeStaticProperty<XilinxFir>(CoefficientFilePropertyName, obj => obj.CoefficientFile,
                    (obj, value) => obj.CoefficientFile = (QualifiedName)value,
                    PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        public QualifiedName CoefficientFile
        {
            get => _coefficientFile.Value;
            set
            {

                _coefficientFile.Value = value;
                // ReadCoefficientsFromFile returns at once unless the source is DataFile, so
                // setting a file in Manual mode leaves Coefficients and ParseError unchanged.
                ReadCoefficientsFromFile();
            }
        }

        private static int GreatestCommonDivisor(int a, int b)
        {
            // Euclid's algorithm; for example, gcd(4,6) goes (6,4), then (4,2), then (2,0) and
            // returns 2. Both factors are at least 1, so the recursion ends.
            return b == 0 ? a : GreatestCommonDivisor(b, a % b);
        }

        public XilinxFirFilterClassification FilterClassification
        {
            get
            {
                // The checks run in order, so a coefficient count below the interpolation factor
                // wins over every other case.
                if (InterpolationFactor.Value > Coefficients.Count())
                {
                    return XilinxFirFilterClassification.InvalidInterpolationFactorExceedsCoefficientCount;
                }
                // Example: I=4 and D=2 share the factor 2 and are rejected; equal factors above 1
                // also fall here.
                if (GreatestCommonDivisor(InterpolationFactor.Value, DecimationFactor.Value) > 1)
                {
                    return XilinxFirFilterClassification.InvalidCommonFactor;
                }
                if (InterpolationFactor.Value == 1 && DecimationFactor.Value == 1)
                {
                    return XilinxFirFilterClassification.SingleRate;
                }
                if (InterpolationFactor.Value >= 2 && DecimationFactor.Value == 1)
                {
                    return XilinxFirFilterClassification.InterpolationInteger;
                }
                if (InterpolationFactor.Value == 1 && DecimationFactor.Value >= 2)
                {
                    return XilinxFirFilterClassification.DecimationInteger;
                }
                // Reached only when both factors are at least 2 and coprime: I=3, D=2 passes 2 <=
                // 2 and is interpolation fractional, while I=2, D=3 falls through to decimation
                // fractional.
                if (DecimationFactor.Value <= (InterpolationFactor.Value - 1))
                {
                    return InterpolationFactor.Value <= 512
                        ? XilinxFirFilterClassification.InterpolationFixedFractional
                        : XilinxFirFilterClassification.InvalidInterpolationFactorOutOfRange;
                }

                return DecimationFactor.Value <= 512
                    ? XilinxFirFilterClassification.DecimationFixedFractional
                    : XilinxFirFilterClassification.InvalidDecimationFactorOutOfRange;

            }
        }

        public IEnumerable<double> Coefficients { get; internal set; }

        /// <summary>
        /// The word length is fixed at 18 bits and is used both as the coefficient width and as the
        /// search limit in CalculcateCoefficientIntegerBitWidth.
        /// </summary>
        public int CoefficientWordLength => 18;

        /// <summary>
        /// Signed when any coefficient is negative; an empty set is unsigned.
        /// </summary>
        public bool CoefficientSign => Coefficients.Any(value => value < 0);

        public int CoefficientFractionalBits
        {
            get
            {
                if(!Coefficients.Any())
                {
                    // With no coefficients there is no range to fit, so a default of 1 is
                    // returned.
                    return 1;
                }

                int coefficientWordLength = CoefficientWordLength;

                int coefficientIntegerWordLength = CalculcateCoefficientIntegerBitWidth(Coefficients.Min(),
                                                                                        Coefficients.Max());
                // The integer width can be negative (down to -16), which gives more than 18
                // fractional bits; for example, an integer width of -2 gives 20.
                return coefficientWordLength - coefficientIntegerWordLength;
            }
        }

        public bool IsFixedPointImplementation
        {
            get
            {
                // Any floating-point terminal switches the element away from a fixed-point
                // implementation.
                return !Terminals.Any(terminal => terminal.DataType.IsFloatingPoint());
            }
        }

        public double MinThroughput => 0.01;

        /// <summary>
        /// The upper throughput limit shrinks as the minimum input period grows with the
        /// rate-change factors.
        /// </summary>
        public double MaxThroughput => DesignClockFrequency / InputSamplePeriodMinimum;

        public string ParseError { get; set; }

        private void ParseCoefficientSequence(string sequence)
        {
            // Cleared first, so an empty string or a caught parse error always leaves an empty
            // coefficient list.
            Coefficients = new List<double>();
            if (string.IsNullOrEmpty(sequence))
            {
                ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_Hint;
                return;
            }

            try
            {
                // A trailing comma ensures every value, including the last, is followed by the
                // comma the loop uses as its terminator.
                if(!sequence.EndsWith(",", StringComparison.Ordinal))
                {
                    sequence += ",";
                }

                int index = 0;
                var newCoeffs = new List<double>();
                // Trace for "1.5,-2,": at index 0 the next comma is at 3, giving "1.5"; index
                // moves to 4, the next comma is at 6, giving "-2"; index becomes 7 and the loop
                // ends.
                while (index >= 0 && index < sequence.Length - 1)
                {
                    int nextIndex = sequence.IndexOf(",", index + 1, StringComparison.Ordinal) - index;
                    var datumString = sequence.Substring(index, nextIndex);
                    newCoeffs.Add(double.Parse(datumString, System.Globalization.CultureInfo.InvariantCulture));

                    index = sequence.IndexOf(",", index, StringComparison.Ordinal) + 1;
                }
                // Assigned before the count check, so a count error still leaves the parsed values
                // in Coefficients.
                Coefficients = newCoeffs;
                int numberOfCoeffs = Coefficients.Count();

                // Between 2 and 2048 coefficients are accepted; a single value such as "1" parses
                // but is rejected here.
                if (numberOfCoeffs < 2 || numberOfCoeffs > 2048)
                {
                    ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_InvalidCoefficientCount;
                    return;
                }

                // An empty ParseError marks success; IsConfigurationValid checks for it.
                ParseError = string.Empty;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // Catch known exceptions,
                // but allow other exceptions to be surfaced in the normal way.
                if (exception is FormatException || exception is OverflowException ||
                    exception is ArgumentException)
                {
                    ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_File_ParseError;
                    return;
                }

                throw;
            }
        }

        public void ReadCoefficientsFromFile()
        {
            // In Manual mode this is a no-op, and the string-based parse result is kept.
            if (CoefficientSource != XilinxFirCoefficientSource.DataFile)
            {
                return;
            }

            // An empty file name leaves only the hint message and does not change Coefficients.
            if (CoefficientFile == QualifiedName.Empty)
            {
                ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_File_Hint;
                return;
            }

            // Without a referencing envoy the path cannot be resolved, so nothing is read and the
            // previous state stays.
            if (ElementServices.ReferencingEnvoy != null)
            {
                // The stored file name is resolved against the owning name scope to an absolute
                // path.
                var path = ProjectRelativeFiles.ConvertToAbsolutePath(Definition.OwningNameScopingEnvoy(), CoefficientFile);
                ParseCoefficientFile(path);
            }
        }

        private void ParseCoefficientFile(string path)
        {
            Coefficients = new List<double>();
            // A missing or empty path clears the coefficients and reports an access error.
            if (string.IsNullOrEmpty(path) || !NationalInstruments.Core.IO.LongPathFile.Exists(path))
            {
                ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_File_AccessError;
                return;
            }
            try
            {
                var fileContents = NationalInstruments.Core.IO.LongPathFile.ReadAllText(path, Encoding.ASCII);
                var fileContent = fileContents
                                  .Replace(" ", string.Empty)
                                  .Replace("\n", string.Empty)  // Remove any line feed from Unix files.
                                  .Replace("\r", string.Empty)  // Remove any carriage return from Windows files.
                                  .Replace(";", ","); // Some xco files store the coeffs as commass and some as 
                                                      // semicolons and thus we're replacing semi colons with commas.

                if (fileContent.Contains("coefdata=", StringComparison.OrdinalIgnoreCase))
                {
                    var startIndex = fileContent.IndexOf("coefdata=", StringComparison.OrdinalIgnoreCase) +
                                     "coefdata=".Length;

                    ParseCoefficientSequence(fileContent.Substring(startIndex));
                }
                else
                {
                    //invalid format since "coefdata =" does not exist in the file.
                    ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_File_InvalidFormat;
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // Catch known exceptions,
                // but allow other exceptions to be surfaced in the normal way.
                if (exception is System.IO.PathTooLongException || exception is System.IO.DirectoryNotFoundException
                                                                || exception is System.IO.IOException
                                                                || exception is UnauthorizedAccessException
                                                                || exception is NotSupportedException
                                                                || exception is System.Security.SecurityException)
                {
                    ParseError = LocalizedStrings.XilinxFir_FilterCoefficients_File_AccessError;
                    return;
                }

                throw;
            }
        }

        private int CalculcateCoefficientIntegerBitWidth(double minCoeff, double maxCoeff)
        {
            int ya = CoefficientWordLength;     // The width of the input port
            int wco = CoefficientWordLength;    // The width of coefficient port
            double ymax, ymin;
            if (CoefficientSign)
            {
                // Signed 18-bit range is -131072 to 131071; unsigned is 0 to 262143.
                ymax = Math.Pow(2, (wco - 1)) - 1;
                ymin = -1 * Math.Pow(2, (wco - 1));
            }
            else
            {
                ymax = Math.Pow(2, (wco)) - 1;
                ymin = 0;
            }

            // Tries integer widths from -16 up to 18 and returns the first whose scaled range
            // covers both extremes, which is the narrowest one.
            for (int b = (0 - 16); b <= ya; b++)
            {
                // Signed case: testMax is 262143 times 2^(b-19), just under 2^(b-1). For
                // coefficients in [-0.3, 0.4], b = -1 gives about 0.25 and fails, and b = 0 gives
                // about 0.49999 and passes.
                var testMax = (2 * ymax + 1) * Math.Pow(2, b - wco - 1);
                var testMin = (2 * ymin - 1) * Math.Pow(2, b - wco - 1);

                if (maxCoeff <= testMax && minCoeff >= testMin)
                {
                    return b;
                }
            }
            // Reached only when the values are too large for every width up to 18 bits; 1 is
            // returned as a fallback.
            return 1;
        }

        private int InputSamplePeriodMinimum
        {
            get
            {
                double interpolationFactor = InterpolationFactor.Value;
                double decimationFactor = DecimationFactor.Value;

                // Example: I=3 and D=2 give ceil(1.5) = 2, while decimation fractional with I=2
                // and D=3 gives ceil(ceil(1.5) * 2/3) = ceil(1.33) = 2.
                if (FilterClassification == XilinxFirFilterClassification.InterpolationFixedFractional)
                {
                    return (int)Math.Ceiling(interpolationFactor / decimationFactor);
                }
                if (FilterClassification == XilinxFirFilterClassification.DecimationFixedFractional)
                {
                    return (int)Math.Ceiling(Math.Ceiling(decimationFactor / interpolationFactor) * interpolationFactor / decimationFactor);
                }
                if (FilterClassification == XilinxFirFilterClassification.InterpolationInteger)
                {
                    return InterpolationFactor.Value;
                }
                // Single-rate, integer decimation and invalid classifications all allow a period
                // of 1.
                return 1;
            }
        }

        private class CoefficientStringProperty : TransactedProperty<string>
        {
            /// <summary>
            /// Starts empty and passes the reparse action to the base property.
            /// </summary>
            public CoefficientStringProperty(Element element, string name, Action reparseAction) : base(element, name, string.Empty, reparseAction, reparseAction)
            {
            }

            protected override string ConstrainedSetValue(string value)
            {
                // Normalizes before storing, so "1; 2;3" is stored as "1,2,3" and the parser only
                // ever sees comma separators without spaces.
                return value.Replace(" ", string.Empty).Replace(";", ",");
            }
        }
    }
}
