using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Compiler;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIR.Transforms.Optimization;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.Editor;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Node = NationalInstruments.LabVIEW.DFIR.Node;
using Structure = NationalInstruments.LabVIEW.DFIR.Structure;
using Diagram = NationalInstruments.LabVIEW.DFIR.Diagram;
using SemanticUserMessageSeverity = NationalInstruments.LabVIEW.SemanticAnalysis.SemanticUserMessageSeverity;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// A simple CLR compile target that only peforms Clumping.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification="TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="CLR", Justification = "TODO")]
    public sealed class CLRCompileTarget : ICompileTarget, IAnalyzerTarget, IDisposable, IXamlGenerator
    {
        /// <summary>
        /// Reported by TargetCheckNode when a terminal's array rank is above 32.
        /// </summary>
        private static readonly SemanticUserMessage _arrayHasTooManyDims = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
                                 SemanticUserMessageCategory.CompileTarget,
                                 0,
                                 "Arrays cannot have more than 32 dimensions in this target.");

        private XamlPlatformOption _xamlPlatform;

        internal bool IsCrossCompiling
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the CLRCompileTarget class.
        /// </summary>
        public CLRCompileTarget(ICompositionHost host)
            : this(host, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CLRCompileTarget class.
        /// </summary>
        public CLRCompileTarget(ICompositionHost host, bool crossCompile)
        {
            Host = host;
            IsCrossCompiling = crossCompile;
            if (crossCompile)
            {
                // Cross compiling produces Silverlight panel markup; local builds use WPF.
                _xamlPlatform = XamlPlatformOption.Silverlight;
            }
            else
            {
                    _xamlPlatform = XamlPlatformOption.WPF;
            }
        }

        /// <summary>
        /// Gets the host.
        /// </summary>
        public ICompositionHost Host
        {
            get;
            private set;
        }
        /// <summary>
        /// Compiles the intermediate representation into some other fromat
        /// </summary>
        /// <param name="compileSpec">The specification for what to compile</param>
        public IBuiltPackage Compile(ICompileSpec compileSpec)
        {
            VICompileSpec viCompileSpec = compileSpec as VICompileSpec;

            if (viCompileSpec != null)
            {
                // get this and dependent VICompileSpecs and their XAMLs and DFIR
                List<VICompileSpec> viSpecs = viCompileSpec.GetVICompileSpecsForThisAndDependentVIs();
                // The VI namespace becomes the assembly name and the prefix of the entry class
                // name built below.
                string assemblyName = viCompileSpec.VINamespace;
                List<VirtualInstrument> dfirVIs =
                    VICompileTargetHelper.GetDFIRForCompileSpecs(viSpecs, this);
                List<string> viPanels = new List<string>(viSpecs.Count);
                foreach (VICompileSpec spec in viSpecs)
                {
                    // Panels are kept in the same order as viSpecs, so each stays paired with its
                    // VI when passed to Compile.
                    viPanels.Add(spec.GetXaml(_xamlPlatform));
                }

                GenerateDebugAssembly(assemblyName, dfirVIs, viPanels);

                using (AssemblyGenerator gen = GetAssemblyGenerator(new AssemblyName(assemblyName)))
                {
                    gen.Compile(dfirVIs, viPanels);
                    string deployClassName = viCompileSpec.VIName;

                    // The package is built inside the using block; the returned package holds
                    // gen.AssemblyBuilder even after the generator is disposed.
                    return new CLRBuiltPackage(gen.AssemblyBuilder, assemblyName + ".MyClass", deployClassName);
                }
            }
            else
            {
                // Only VICompileSpec is accepted; any other spec, including null, throws.
                throw new NotImplementedException("Unknown compile spec.");
            }
        }

        private AssemblyGenerator GetAssemblyGenerator(AssemblyName assemblyName)
        {
            return new MemoryAssemblyGenerator(assemblyName, this);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="viPanels", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="baseAssemblyName", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="dfirVIs", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void GenerateDebugAssembly(string baseAssemblyName, IList<VirtualInstrument> dfirVIs, IList<string> viPanels)
        {
        }

        /// <summary>
        /// Definition of the CLR schedule
        /// </summary>
        public IEnumerable<NationalInstruments.LabVIEW.DFIR.IDFIRTransform> GetDFIRTransformSchedule(NationalInstruments.LabVIEW.Compiler.Interfaces.ICompileCache compileCache)
        {
            //Decompositions
            yield return new PluginNodeDecomposition();
            yield return new PolymorphicDecomposition();
            yield return new ForLoopWireNTransform();
            yield return new ForLoopHandleZeroNTransform();
            yield return new LoopInvariantCodeMotion();

            // The globber is given the clumper it runs after, so the two must be yielded in this
            // order.
            ClumperTransform clumper = new ClumperTransform(new SetNodeClumpStartVisitor());
            GlobberTransform consolidator = new GlobberTransform(new CLRAssignClumpsToGlobs());
            consolidator.ClumperTransform = clumper;

            //Core Code generation
            yield return clumper;
            yield return consolidator;
        }

        /// <summary>
        /// Capitalizes the first letter of each word and removes all non-alphanumeric
        /// characters.
        /// </summary>
        /// <param name="rawName">The original name that needs to be cleaned.</param>
        /// <returns>The clean name</returns>
        public static string ConvertToValidCompiledName(string rawName)
        {
            // Worked example: "3d plot-data" becomes "_3DPlotData"; a digit resets to a new word,
            // so the letter after it is made uppercase.
            StringBuilder builder = new StringBuilder(rawName.Length);

            ParserState state = ParserState.NoCharacters;
            foreach (char character in rawName)
            {
                if (Char.IsLetter(character))
                {
                    // The name needs to start with a character to be a valid name.
                    if (state == ParserState.NoCharacters || state == ParserState.NewWord)
                    {
                        builder.Append(Char.ToUpperInvariant(character));
                    }
                    else
                    {
                        builder.Append(character);
                    }

                    // We have seen normal letters, so now we are in the state normal
                    // and the next underscore must signal the start of a new word.
                    state = ParserState.Normal;
                }
                else if (Char.IsDigit(character))
                {
                    // The name cannot begin with a digit.
                    if (state == ParserState.NoCharacters)
                    {
                        // A leading digit gets an underscore prefix because a name may not begin
                        // with a digit.
                        builder.Append('_');
                    }
                    builder.Append(character);
                    // Still waiting  for the next new letter
                    state = ParserState.NewWord;
                }
                else
                {
                    // We are either in the middle of a word or annything starts a new one
                    if (state != ParserState.NoCharacters)
                    {
                        // Separators are dropped; leading separators change nothing, so the first
                        // letter still becomes uppercase.
                        state = ParserState.NewWord;
                    }
                }
            }

            // The name contained no letters or digits.
            if (state == ParserState.NoCharacters)
            {
                // An empty name or one with only separators becomes "_", so the result is never
                // empty.
                builder.Append('_');
            }

            return builder.ToString();
        }

        #region IAnalyzerTarget Members
        string
        IAnalyzerTarget.ConvertToValidCompiledName(string name)
        {
            return CLRCompileTarget.ConvertToValidCompiledName(name);
        }
        /// <summary>
        /// Gets the list of property names in the DataContext class that are reserved by the target.
        /// </summary>
        /// <returns>The list of reserved names.</returns>
        public IEnumerable<string> GetReservedPropertyNames()
        {
            // Every public property of DataContext is reserved, so generated names cannot clash
            // with them.
            return from property in (typeof(NationalInstruments.LabVIEW.ExecutionFramework.DataContext)).GetProperties()
                   select property.Name;
        }

        /// <summary>
        /// Compares data types based on target's copy rules.
        /// </summary>
        /// <param name="sourceType">Source Type.</param>
        /// <param name="sinkType">Sink Type.</param>
        /// <returns>The result of the compare.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId="1#", Justification = "TODO")]
        public CopyCompareResult CompareTypesForCopy(IDataType sourceType, IDataType sinkType)
        {
            return NationalInstruments.SourceModel.DataTypes.CompareDataTypes.CompareTypesForCopy(sourceType, 
                
                
                sinkType);
        }

        /// <summary>
        /// Targets can check for non-supported architecture on the node
        /// </summary>
        /// <param name="node">The node being analyzed</param>
        /// <param name="typePropagationVisitor">The type propagator used to apply messages</param>
        public void TargetCheckNode(Node node, InternalTypePropagationVisitor typePropagationVisitor)
        {
            //Check that there are no arrays > 32 dims on the terminals of this node
            if (!(node is Structure) && !(node is Diagram))
            {
                // Structures and diagrams are skipped; only terminals on ordinary nodes are
                // checked, and the message is added once per node.
                foreach (var terminal in node.Terminals)
                {
                    var dt = terminal.DataType;
                    if (dt.IsArray && dt.GetArrayRank() > 32)
                    {
                        var messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, typePropagationVisitor.CallingSemanticAnalyzer);
                        messages.AddMessage(_arrayHasTooManyDims);
                        break;
                    }
                }
            }
        }
        #endregion

        #region ISemanticAnalysisCapability
        /// <summary>
        /// Checks to see if the target supports recursion
        /// </summary>
        /// <returns>Returns true if the target can compile recursive VIs, false if not</returns>
        public bool IsRecursionSupported()
        {
            return true;
        }
        #endregion

        #region Interface IXamlGenerator for target owned types in model

        string IXamlGenerator.Generate(object value, Type type)
        {
            // Only dependency objects and value types are written out; any other type gives null.
            if (type.IsSubclassOf(typeof(System.Windows.DependencyObject))
                || type.IsValueType)
            {
                StringBuilder builder = new StringBuilder();
                System.Xml.XmlWriterSettings settings = new XmlWriterSettings
                                                            {
                                                                Indent = true,
                                                                IndentChars = "    ",
                                                                OmitXmlDeclaration = true,
                                                                ConformanceLevel = ConformanceLevel.Fragment
                                                            };
                using (XmlWriter writer = XmlWriter.Create(builder, settings))
                {
                    // The generator is taken from the host each time and writes into this call's
                    // writer.
                    XamlModelGenerator generator = Host.GetExportedValue<XamlModelGenerator>();
                    generator.Initialize(writer, XamlGeneratorOption.CompileTime, PropertyContext.EmptyContext);
                    generator.WriteObject(value);
                    // Flushing before the writer is disposed and read makes sure all output has
                    // reached the builder.
                    writer.Flush();
                }
                return builder.ToString();
            }
            return null;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes this instance of CLRCompileTarget.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the instance.
        /// </summary>
        /// <param name="isDisposing">Specifiys if the Dispose() was called.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="isDisposing", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void Dispose(bool isDisposing)
        {
        }
        #endregion

        private enum ParserState
        {
            NoCharacters,
            NewWord,
            Normal
        }
    }
}
