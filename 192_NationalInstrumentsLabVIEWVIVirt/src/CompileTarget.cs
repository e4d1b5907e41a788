using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using Path = System.IO.Path;
using NationalInstruments.LabVIEW.DFIR.Transforms.Optimization;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe;
using Wire = NationalInstruments.SourceModel.Modeling.Wire;
using Connectable = NationalInstruments.SourceModel.Modeling.Connectable;
using SemanticUserMessageSeverity = NationalInstruments.LabVIEW.SemanticAnalysis.SemanticUserMessageSeverity;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// The CompileTarget Class
    /// </summary>
    public sealed class CompileTarget : ICompileTarget, IAnalyzerTarget, IDisposable, IPartImportsSatisfiedNotification
    {
        [Import]
        public ICompositionHost Host { get; set; }

        [Import]
        public IDocumentManager DocumentManager { get; set; }

        [Import]
        public ITargetCommunication TargetLink { get; set; }

        /// <summary>
        /// Helper for dealing with project file access.
        /// </summary>
        public ProjectFileHelper ProjectFileHelper { get; private set; }

        /// <summary>
        /// Helper object
        /// </summary>
        private IVivmCompileTargetHelper _compileHelper;

        /// <summary>
        /// Runtime architechture
        /// </summary>
        private string _runtimeArchitechure;

        /// <summary>
        /// CompileTarget constructor
        /// </summary>
        public CompileTarget()
        {
        }

        /// <summary>
        /// Initialize the compile target when it is instantiated
        /// </summary>
        public void OnImportsSatisfied()
        {
            SyncToTargetRuntime();
            ProjectFileHelper = new ProjectFileHelper(DocumentManager);
        }

        /// <summary>
        /// Init helper code for the current target runtime.
        /// </summary>
        private void SyncToTargetRuntime()
        {
            // Repeated calls are cheap when the connected runtime has not changed; the helper is
            // only rebuilt when the runtime type differs from the last one seen.
            if (_compileHelper != null && _runtimeArchitechure == TargetLink.RuntimeType)
            {
                return;
            }

            _runtimeArchitechure = TargetLink.RuntimeType;
            switch (_runtimeArchitechure)
            {
                // Any unrecognized runtime type, including null, falls through to the NXT helper.
                default:
                case "NXT":
                    _compileHelper = new NxtCompileTargetHelper();
                    break;
                case "PBR":
                    _compileHelper = new PBrickCompileTargetHelper();
                    break;
                case "LVM":
                case "VIVM":
                    _compileHelper = new AbstractDeviceCompileTargetHelper();
                    break;
            }
        }

        /// <summary>
        /// The build uses this function to determine which DFIR transform it wants to run during the compile process.
        /// </summary>
        /// <param name="compileCache">The compile cache information.</param>
        public IEnumerable<IDFIRTransform> GetDFIRTransformSchedule(ICompileCache compileCache)
        {
            return _compileHelper.GetDFIRTransformSchedule(compileCache);
        }

        [Import]
        public IProvideProjectDeploymentInfo ProjectDeploymentInfo { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Collections.Generic.List`1<System.String>", Justification = "TODO")]
        public IBuiltPackage Compile(ICompileSpec compileSpec)
        {
            // The device may have changed since composition, so the helper is re-selected before
            // every compile.
            SyncToTargetRuntime();
            // These lists are static and shared across compiles; they are reset here so indexes
            // handed out by HandleMailboxName and HandleLoopInterruptName start at zero for each
            // build.
            X3CompileTargetHelperCommon.MailboxNames = new List<Tuple<string, IDataType>>();
            X3CompileTargetHelperCommon.LoopInterruptNames = new List<string>();

            if (compileSpec is VICompileSpec vi)
            {
                var document = ProjectFileHelper.DocumentManager.GetDocumentByName(vi.VIName);

                X3CompileTargetHelperCommon.SourceVI
                  = document.Envoy.Definition as global::NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument;

                X3CompileTargetHelperCommon.TopLevelVIName = vi.DFIRVI.Name;
                List<VICompileSpec> compileSpecs = vi.GetVICompileSpecsForThisAndDependentVIs();
                List<VirtualInstrument> dfirVIs = VICompileTargetHelper.GetDFIRForCompileSpecs(compileSpecs, this);

                var virtualInstruments = new List<VirtualInstrument>();
                virtualInstruments.Add(vi.DFIRVI);

                // Only VIs reachable through call nodes from the top-level VI are kept, so unused
                // dependencies are not allocated or emitted.
                List<string> refFilter = FilterDFIRGraph(vi.DFIRVI, dfirVIs);

                // Single throws if a name returned by FilterDFIRGraph matches no VI or more than
                // one VI by Name.
                virtualInstruments.AddRange(refFilter.Select(s => dfirVIs.Single(vi2 => vi2.Name == s)));

                var builder = new ModuleBuilder();
                // All VIs are allocated before any code is generated, so every allocation exists
                // by the time code generation refers to it.
                var allocatorVisitor = new AllocatorVisitor(builder);

                foreach (VirtualInstrument virtualInstrument in virtualInstruments)
                {
                    virtualInstrument.AcceptVisitor(allocatorVisitor);
                }

                CodeGenVisitor codeGenVisitor = GetCodeGenVisitor(builder);
                foreach (VirtualInstrument virtualInstrument in virtualInstruments)
                {
                    // Execution highlighting code is emitted only for the top-level VI, and never
                    // when the runtime is NXT.
                    codeGenVisitor.SupportExecutionHighlight
                      = (virtualInstrument.VI.Name == X3CompileTargetHelperCommon.TopLevelVIName)
                        && (_runtimeArchitechure != "NXT");

                    virtualInstrument.AcceptVisitor(codeGenVisitor);
                }

                string projectName = ProjectDeploymentInfo.DeploymentFolderName;

                // The top-level VI was added first, so index 0 names the package.
                return BuildPackage(builder, virtualInstruments[0].Name, projectName);
            }

            // Compile specs other than VICompileSpec produce no package.
            return null;
        }

        private List<string> FilterDFIRGraph(Structure structure, List<VirtualInstrument> fullHierarchy)
        {
            List<string> refs = new List<string>();
            foreach (Diagram diagram in structure.Diagrams)
            {
                foreach (Node node in diagram.Nodes)
                {
                    // Is the node a structure that could contain a call node?
                    if (node is Structure childStructure)
                    {
                        refs.AddRange(FilterDFIRGraph(childStructure, fullHierarchy));
                    }

                    // Is the node a call node?
                    if (node is MethodCall mc)
                    {
                        // Matching uses the full target name, while the leaf name is what gets
                        // recorded in refs.
                        var retVi = fullHierarchy.Where(vi => (vi.Name == mc.TargetName.ToString()))
                            .FirstOrDefault();
                        if (retVi != null)
                        {
                            refs.Add(mc.TargetName.Leaf);
                            // Recursing into the called VI picks up indirect dependencies; a VI
                            // that calls itself, directly or through a cycle, would recurse
                            // without end here.
                            refs.AddRange(FilterDFIRGraph(retVi, fullHierarchy));
                        }
                    }
                }
            }

            // A VI reached through several paths is listed only once.
            return refs.Distinct().ToList();
        }
        private BuiltPackage BuildPackage(ModuleBuilder builder, string programName, string projectName)
        {
            BuiltPackage ack = _compileHelper.BuildPackage(builder, programName);
            // The project name has its extension removed before it is passed to the helper.
            ack.RootPath = _compileHelper.RootPath(Path.GetFileNameWithoutExtension(projectName));

            var fileList = ProjectFileHelper.GetFilenamesInProject();
            foreach (string projectItem in fileList)
            {
                // Only project files ending in .rsf or .rgf, in any letter case, are packaged with
                // the binary.
                if (projectItem.EndsWith(".rsf", StringComparison.OrdinalIgnoreCase) ||
                   (projectItem.EndsWith(".rgf", StringComparison.OrdinalIgnoreCase)))
                {
                    var curFile = ProjectFileHelper.ReadFileFromProject(projectItem);
                    // The stream is rewound because it may not be at its start when returned.
                    curFile.Position = 0;

                    var curBuf = new byte[curFile.Length];
                    // A single Read call is assumed to fill the buffer; the length is cast to int,
                    // so files of 2 GB or more are not supported.
                    curFile.Read(curBuf, 0, (int)curFile.Length);
                    ack.AddFile(projectItem, curBuf);
                }
            }

            return ack;
        }

        /// <summary>
        /// Create and initialize the Code Gen visitor
        /// </summary>
        /// <returns>The Code Gen Visitor</returns>
        private CodeGenVisitor GetCodeGenVisitor(ModuleBuilder builder)
        {
            return _compileHelper.GetCodeGenVisitor(builder);
        }

        private enum ParserState
        {
            NoCharacters,
            NewWord,
            Normal
        }

        /// <summary>
        /// Converts the given raw name into a valid and compatible compiled name. The prefered style is CamelCase, the
        /// first character of each word capitalized and no spaces in the compiled name. Numbers may not be used as the
        /// leading character. Numbers are treated as a legitamite word when used in any location except the leading
        /// character.
        /// </summary>
        /// <param name="rawName">The name to convert</param>
        /// <returns>The converted name.</returns>
        public static string ConvertToValidCompiledName(string rawName)
        {
            // The resulting name will be no longer after the conversion.
            var returnValue = new StringBuilder(rawName.Length);
            var currentMode = ParserState.NoCharacters;

            // Characters that are neither letters nor digits are dropped but begin a new word, so
            // "my motor 2x" becomes "MyMotor2X".
            foreach (char c in rawName)
            {
                if (char.IsLetter(c))
                {
                    // If this is the first letter, or the start of a new word, we
                    // should capitalize the character (for CamelCase).
                    if ((currentMode == ParserState.NoCharacters) || (currentMode == ParserState.NewWord))
                    {
                        returnValue.Append(char.ToUpperInvariant(c));
                    }
                    else
                    {
                        returnValue.Append(c);
                    }

                    currentMode = ParserState.Normal;
                }
                else if (char.IsDigit(c))
                {
                    // If this is the first character and we haven't already added
                    // anything to the string, we need to append an underscore because the
                    // name cannot start with a number.
                    if (currentMode == ParserState.NoCharacters)
                    {
                        // A leading digit gets an underscore prefix, so "3d" becomes "_3D". The
                        // result can then be one character longer than the input, beyond the
                        // initial capacity.
                        returnValue.Append('_');
                    }

                    returnValue.Append(c);
                    // A digit ends a word, so the next letter is capitalized.
                    currentMode = ParserState.NewWord;
                }
                else if (currentMode != ParserState.NoCharacters)
                {
                    currentMode = ParserState.NewWord;
                }
            }

            // Special case the situation where we haven't appended any characters to
            // the string. This should only happen if the name is entirely made up of
            // special characters (space, underscore, etc). If that's the case we want
            // to return an underscore as the name.
            if (currentMode == ParserState.NoCharacters)
            {
                returnValue.Append('_');
            }

            return returnValue.ToString();
        }

        string IAnalyzerTarget.ConvertToValidCompiledName(string name)
        {
            return ConvertToValidCompiledName(name);
        }

        /// <summary>
        /// This method is called as the semantic analysis is being run. The target can plug in additional analysis code
        /// to validate the data flow after the type propagation and other optimization have been completed.
        /// </summary>
        /// <param name="node">The node that was most recently visited.</param>
        /// <param name="typePropVisitor">The InternalTypePropagationVisitor type used in the analysis</param>
        void IAnalyzerTarget.TargetCheckNode(Node node, InternalTypePropagationVisitor typePropVisitor)
        {
            var unwiredSequenceToken = node.VI.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceIn");
            Structure containingStructure = null;
            // Only loop index and case selector nodes pass their structure's unwired-sequence flag
            // on to the nodes inside that structure.
            if (node is LoopIndex index)
            {
                containingStructure = index.ParentStructure;
            }

            if (node is CaseSelector selector)
            {
                containingStructure = selector.ParentStructure;
            }

            // Some nodes have another node in the downstream chain that was sequence wired in order
            // to force an early execution of this nodein a particular sequence. The downstream
            // chain contains calls to VIs that wanted the value we are sequencing, but because
            // the dataflow graph doesn't know about the sequence order, we'll end up waiting for the
            // entire downstream chain to finish before the early execution code we just forced can
            // run. LabVIEW still had the early execution code sequenced before those calls.
            // This code will tag those downstream nodes with an attribute.
            if ((containingStructure != null) && containingStructure.GetAttribute(unwiredSequenceToken))
            {
                // The flag is set on every node in every diagram of the structure, not just on
                // this node.
                node.SetAttribute(unwiredSequenceToken, true);
                foreach (Diagram otherDiagram in containingStructure.Diagrams)
                {
                    foreach (Node otherNode in otherDiagram.Nodes)
                    {
                        otherNode.SetAttribute(unwiredSequenceToken, true);
                    }
                }
            }

            // Here we are just reporting warnings if this structure needs code emitted before executing
            // the nodes it owns.
            if (node.GetAttribute(unwiredSequenceToken))
            {
                var analyzer = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(
                    node,
                    typePropVisitor.CallingSemanticAnalyzer);

                analyzer.AddMessage(
                    new SemanticUserMessage(
                        SemanticUserMessageSeverity.Warning,
                        SemanticUserMessageCategory.CompileTarget,
                        0,
                        "UnwiredSequence"));

                // The flag spreads to nodes that are ordered after this one; they get their own
                // warning when they are checked later.
                foreach (var downstreamNode in node.OrderDownstreamNodes)
                {
                    downstreamNode.SetAttribute(unwiredSequenceToken, true);
                }
            }
        }

        /// <summary>
        /// Gets the properties of a data context that must not be overridden.
        /// </summary>
        /// <returns>Property names that must not be overridden.</returns>
        public IEnumerable<string> GetReservedPropertyNames()
        {
            // Every public property name of DataContext is reserved, so user-defined names cannot
            // shadow them.
            return typeof(DataContext).GetProperties().Select(property => property.Name);
        }

        /// <summary>
        /// Returns whether a source data type can be copied to a sink data type.
        /// </summary>
        /// <param name="sourceType">The data type of the data to copy.</param>
        /// <param name="sinkType">The destination data type of the copying.</param>
        /// <returns>A value indicating whether the source data type can be copied to the sink data type.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public CopyCompareResult CompareTypesForCopy(IDataType sourceType, IDataType sinkType)
        {
            // These target-specific coercions are checked first; anything not matched here falls
            // back to the shared comparison rules.
            if (ReferenceEquals(sourceType, BuiltinDataType.Boolean))
            {
                if (sinkType.IsNumeric() || ReferenceEquals(sinkType, BuiltinDataType.String)
                                         || ReferenceEquals(sinkType, BuiltinDataType.BooleanArray1D))
                {
                    return CopyCompareResult.ConversionRequired;
                }
            }
            else if (sourceType.IsNumeric())
            {
                if (ReferenceEquals(sinkType, BuiltinDataType.String)
                    || (sinkType.IsArray && sinkType.GetElementType().IsNumeric()))
                {
                    return CopyCompareResult.ConversionRequired;
                }
            }

            return CompareDataTypes.CompareTypesForCopy(sourceType, sinkType);
        }

        /// <summary>
        /// Returns whether the device supports recursion
        /// </summary>
        /// <returns>Return false for devices that dont support allocating variables at arbitrary call depth</returns>
        public bool IsRecursionSupported()
        {
            return false;
        }

        /// <summary>
        /// Cleanup resources that weren't cleaned up by the GC.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "isDisposing", Justification = "TODO")]
        private void Dispose(bool isDisposing)
        {
        }

        /// <summary>
        /// This is the one we use to translate to the VIVM. For debugging purposes.
        /// </summary>
        /// <param name="viName">viNAme</param>
        /// <param name="nodeIdentifier">nodeId</param>
        /// <param name="index">terminal index</param>
        /// <returns>The allocation identifier.</returns>
        public static string FormatAllocationIdentifier(string viName, string nodeIdentifier, int index)
        {
            // Example: VI "Main.vi", node "a/b", terminal 2 gives "Main.vi:a/b:t2". The same
            // format is used for the symbol map keys in
            // AllocatorDictionaryToSymbolOffsetDictionary.
            return $"{viName}:{nodeIdentifier}:t{index}";
        }

        /// <summary>
        /// Translate the source connected end of the wire to build a key
        /// to lookup the allocation
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "w", Justification = "TODO")]
        public static string AllocationIdentifier(Wire w)
        {
            string retVal = null;
            // An unconnected or missing source terminal returns null.
            if (w.SourceTerminal?.Connected == true)
            {
                var sourceTerm = w.SourceTerminal.ConnectedTerminal;

                // everything source model of significance derives from connectable except for the terminal which
                // is what we are looking for
                if (sourceTerm.Parent is Connectable sourceConnectable)
                {
                    retVal = FormatAllocationIdentifier(
                                 w.Model.ToString(),
                                 sourceConnectable.IdentifierPath,
                                 sourceTerm.Index);
                }
            }

            return retVal;
        }
    }
}
