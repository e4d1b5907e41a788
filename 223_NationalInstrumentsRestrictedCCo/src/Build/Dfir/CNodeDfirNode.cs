#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.Restricted.CCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

#endregion

namespace NationalInstruments.Restricted.CCode.Build.Dfir
{
    /// <summary>
    /// Specialized node to contain the code of a CNode.  The code is parsed like ordinary C text code but the Dfir
    /// enables stitching the C code into the graphical code, such as running the C code at specific points during a
    /// call.
    /// </summary>
    public class CNodeDfirNode : TextCodeDfirNode
    {
        private readonly ExtendedQualifiedName _nodeDllName;
        private readonly string _dllPath;
        private readonly string _dllRelativePathToComponent;

        /// <summary>
        /// Initializes a new instance of the <see cref="CNodeDfirNode" /> class without a previous parse result.
        /// </summary>
        public CNodeDfirNode(Node parent, string dllPath, string dllRelativePathToComponent, IEnumerable<VariableInfo> variableInfo, ITextCodeContent codeContent, TextCodeParser parser, ExtendedQualifiedName nodeDllName) :
            this(parent, dllPath, dllRelativePathToComponent, variableInfo, codeContent, parser, nodeDllName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CNodeDfirNode" /> class.
        /// </summary>
        /// <param name="parent">Owning parent node.</param>
        /// <param name="dllPath">The path to the dll that contains this CNode.</param>
        /// <param name="dllRelativePathToComponent">The path to the dll that contains this CNode, relative to the VI Package component directory.</param>
        /// <param name="variableInfo">The variable information.</param>
        /// <param name="codeContent">Source code model for the Text Code Node's text code block.</param>
        /// <param name="parser">The C source code parser.</param>
        /// <param name="nodeDllName">The node's DLL name.</param>
        /// <param name="lastParseResult">The parse result to possibly reuse.</param>
        public CNodeDfirNode(Node parent, string dllPath, string dllRelativePathToComponent, IEnumerable<VariableInfo> variableInfo, ITextCodeContent codeContent, TextCodeParser parser, ExtendedQualifiedName nodeDllName, IParseResult lastParseResult) :
            base(parent, variableInfo, codeContent, parser, lastParseResult)
        {
            _dllPath = dllPath;
            _dllRelativePathToComponent = dllRelativePathToComponent;
            _nodeDllName = nodeDllName;
        }

        /// <summary>
        /// Copy constructor - used when copying the CNode and its contained code.
        /// </summary>
        /// <param name="parent">Parent</param>
        /// <param name="nodeToCopy">Node being copied</param>
        /// <param name="copyInfo">Information about the copy (whether to copy tokens)</param>
        public CNodeDfirNode(Node parent, CNodeDfirNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(parent, nodeToCopy, copyInfo)
        {
            _dllPath = nodeToCopy._dllPath;
            _dllRelativePathToComponent = nodeToCopy._dllRelativePathToComponent;
            _nodeDllName = nodeToCopy._nodeDllName;
        }

        /// <summary>
        /// Gets the CParseResult returned by CProcedureParser, possibly null when the parse wasn't successful.
        /// </summary>
        private ParseResult CParseResult => ParseResult as ParseResult;

        /// <summary>
        /// Returns the NDQN for the CNode
        /// </summary>
        internal ExtendedQualifiedName NodeDllName => _nodeDllName;

        /// <summary>
        /// Retrieves the path of the dll containing this CNode
        /// </summary>
        internal string DllPath => _dllPath;

        /// <summary>
        /// Retrieves the path of the dll containing this CNode, relative to the VI Package component directory.
        /// </summary>
        internal string DllRelativePathToComponent => _dllRelativePathToComponent;

        /// <summary>
        /// Gets the ICProcedureSemanticAnalyzer returned by CSemanticAnalyzer, or null if we couldn't load successfully.
        /// </summary>
        internal ICNodeSemanticAnalyzer Analyzer => CParseResult?.Analyzer as ICNodeSemanticAnalyzer;

        /// <summary>
        /// Scripts the error case. The incoming error goes straight to error out, and every
        /// non-error output gets a value so that no output tunnel is left unwired.
        /// </summary>
        private void ScriptErrorDfir(ErrorStructureHelper helper)
        {
            Diagram errorDiagram = helper.ErrorDiagram;
            Terminal errorIn = helper.GetErrorIn(errorDiagram);
            Terminal errorOut = helper.GetErrorOut(errorDiagram);

            // Wire straight through to pass errors through the node.
            WiringHelpers.WireTogether(errorIn, errorOut, SourceModelIdSource.Generated);

            // Default the value of any broken outputs, using input terminals if available.
            foreach (Terminal output in OutputTerminals.Where(t => !t.DataType.IsError()))
            {
                // Each node output has a matching tunnel on the error diagram, and that tunnel is
                // what needs a source.
                Terminal tunnelTerminal = helper.GetTunnelTerminalFromNodeTerminal(output, errorDiagram);
                // An output that shares its name with an input is an in/out variable. On error, it
                // passes the input value through unchanged.
                Terminal input = InputTerminals.FirstOrDefault(t => t.Name == output.Name);

                if (input != null)
                {
                    WiringHelpers.WireTogether(helper.GetTunnelTerminalFromNodeTerminal(input,errorDiagram), tunnelTerminal,
                        SourceModelIdSource.Generated);
                }
                else
                {
                    // An output with no same-named input gets the default value of its tunnel
                    // type, for example 0 for Int32 or an empty array for Int32Array1D.
                    object tunnelDefault = tunnelTerminal.DataType.CreateDefaultValue();
                    Constant constant = Constant.Create( errorDiagram, tunnelDefault, tunnelTerminal.DataType);
                    WiringHelpers.WireTogether(constant.OutputTerminal, tunnelTerminal, SourceModelIdSource.Generated);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnSemanticAnalysisComplete()
        {
            // Remove old dfir messages
            DfirMessageHelper.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(this, DfirMessageKeys.ActionMessage);

            // Report an error message if this node is not on a Windows target.
            if (!IsOnWindowsTarget(DfirRoot))
            {
                // Analysis stops on a non-Windows target; the dependency call below is not
                // scripted.
                DfirMessageHelper.SetDfirMessage(this, TargetRestrictionSpecificUserMessages.UnsupportedNode);
                return;
            }

            // Each time analysis completes, this adds a frame to the root block diagram and places
            // the call that loads the runtime dependencies in it.
            RegisterCNodeDependencyOnDfirDiagram(DfirRoot);

            // Report a message to let the user know that building code can take extra time.
            DfirMessageHelper.SetDfirMessage(this, MessageSeverity.Informational,
                DfirMessageKeys.ActionMessage, DfirMessageIds.LoadCNodeDependencies, null);

            //Report that the node finished initialization and the messages can be cleared.
            DfirMessageHelper.SetDfirMessage(this, MessageSeverity.Informational,
                DfirMessageKeys.ActionMessage, DfirMessageIds.CNodeSemanticAnalysisComplete, string.Empty, null);
        }

        /// <summary>
        /// True only when the build spec defines TARGET_TYPE and its value is exactly "Windows". A
        /// missing symbol or a differently cased value counts as not Windows.
        /// </summary>
        private bool IsOnWindowsTarget(DfirRoot dfirRoot)
        {
            Symbol targetType;
            return dfirRoot.BuildSpec.TryGetSymbol("TARGET_TYPE", out targetType) && targetType.Value == "Windows";
        }

        /// <inheritdoc/>
        public override async Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The error case is scripted first, and the code is then scripted through the same
            // error structure helper.
            ErrorStructureHelper helper = ScriptingHelpers.CreateErrorHandler(terminalAssociator, this, diagram);
            ScriptErrorDfir(helper);

            await this.ScriptCodeDfirAsync(helper, cancellationToken);
        }

        /// <inheritdoc/>
        protected override bool VariableNameIsValid(string name)
        {
            return SourceCodeGenHelper.IsValidUserVariableName(name);
        }

        /// <inheritdoc/>
        protected override bool VariableNameConflicts(string name)
        {
            // A variable name that matches a macro in the parsed code is reported as a conflict.
            return Analyzer != null && Analyzer.IsMacroName(name);
        }

        /// <inheritdoc/>
        protected override ValriTor GetAcceptableDataType(VariableInfo info, ValriTor suggestedType)
        {
            // Fixed types win over the suggested type. The steps below then make the type usable
            // by the C code.
            ValriTor suggestedOrFixedDataType = info.IsTypeFixed ? info.DataType : suggestedType;
            if (info.Direction == Direction.Output)
            {
                // An output with a same-named input takes the input's type, so both sides of an
                // in/out variable agree.
                VariableInfo associatedInput = InputVariableInfo.FirstOrDefault(i => i.Name == info.Name);
                var tunnelType = associatedInput == null ? suggestedOrFixedDataType : associatedInput.DataType;
                suggestedOrFixedDataType = tunnelType;
            }

            if (suggestedOrFixedDataType.IsFixedSizeArray())
            {
                // Fixed-size arrays are accepted as ordinary variable-size arrays.
                suggestedOrFixedDataType = suggestedOrFixedDataType.ReplaceSizedArrayWithVariableArray();
            }

            if (suggestedOrFixedDataType.IsEnumeration())
            {
                // Enums are passed as their underlying integer type. For example, an enum backed
                // by UInt16 becomes UInt16.
                suggestedOrFixedDataType =
                    SemanticAnalysisTools.GetUnderlyingIntegralTypeFromEnum(suggestedOrFixedDataType);
            }

            if (suggestedOrFixedDataType.IsArray() &&
                suggestedOrFixedDataType.GetElementType().IsEnumeration())
            {
                // Arrays of enums become arrays of the underlying integer with the same rank or
                // sizes. For example, a 1-D enum array backed by UInt8 becomes UInt8Array1D.
                ValriTor underlyingType = SemanticAnalysisTools.GetUnderlyingIntegralTypeFromEnum(suggestedOrFixedDataType.GetElementType());

                suggestedOrFixedDataType = suggestedOrFixedDataType.IsFixedSizeArray()
                    ? underlyingType.MakeFixedSizeArray(suggestedOrFixedDataType.GetRankSizes().ToArray())
                    : underlyingType.MakeArray(suggestedOrFixedDataType.GetRank());
            }

            // The check runs after normalization, so enums and fixed-size arrays have already been
            // reduced to types that can match the list below.
            bool isValidInputDataType = IsSupportedInputType(suggestedOrFixedDataType);
            if (!isValidInputDataType)
            {
                Terminal terminal = GetTerminalFromVariableName(info.Name, info.Direction);
                DfirMessageHelper.SetDfirMessage(terminal, MessageSeverity.Error, BuiltInMessageCategory.Semantic, DfirMessageIds.UnsupportedInputTypeError, null);
                // The error message is attached to the terminal, and Double is returned in place
                // of the rejected type so the variable still has a concrete type.
                return PFTypes.Double;
            }
            return suggestedOrFixedDataType;
        }

        /// <summary>
        /// Supported types are twelve scalar types and their 1-D arrays. Anything else, such as 2-D
        /// arrays or clusters, is rejected.
        /// </summary>
        private static readonly ValriTor[] _validDataTypes =
        {
            PFTypes.Int64, PFTypes.Int32,
            PFTypes.Int16, PFTypes.Int8,
            PFTypes.UInt64, PFTypes.UInt32,
            PFTypes.UInt16, PFTypes.UInt8,
            PFTypes.Double, PFTypes.Single,
            PFTypes.String, PFTypes.Boolean,
            PFTypes.Int64Array1D, PFTypes.Int32Array1D,
            PFTypes.Int16Array1D, PFTypes.Int8Array1D,
            PFTypes.UInt64Array1D, PFTypes.UInt32Array1D,
            PFTypes.UInt16Array1D, PFTypes.UInt8Array1D,
            PFTypes.DoubleArray1D, PFTypes.SingleArray1D,
            PFTypes.StringArray1D, PFTypes.BooleanArray1D
        };

        private static bool IsSupportedInputType(ValriTor type)
        {
            // Modifiers are ignored, so a type that differs from a listed type only in its
            // modifiers is still accepted.
            return _validDataTypes.Any(tdt => tdt.EqualsWithoutModifiers(type));
        }

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects => true;

        /// <inheritdoc />
        public override bool CausesDfirRootInvariantSideEffects => true;

        /// <inheritdoc />
        public override bool IsYielding => true;

        /// <inheritdoc />
        public override bool ReliesOnRuntimeState => true;

        /// <inheritdoc />
        public override bool ReliesOnDfirRootInvariantState => true;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy keeps the DLL path, the relative path and the DLL name of this node.
            return new CNodeDfirNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetVariablesAvailable(Direction direction)
        {
            if (Analyzer == null)
            {
                // Without an analyzer there is nothing to offer, not even undeclared names.
                yield break;
            }

            // Names that the code uses without declaring them are always offered first.
            foreach (var i in Analyzer.UndeclaredVariableNames)
            {
                yield return i;
            }

            // The other direction's variables are offered too. For example, when asking for
            // outputs with inputs x and y and an existing output y, only x is added.
            IEnumerable<VariableInfo> firstDirection = null;
            IEnumerable<VariableInfo> secondDirection = null;

            // For a direction other than Input or Output, only the undeclared names are returned.
            if (direction == Direction.Output)
            {
                firstDirection = InputVariableInfo;
                secondDirection = OutputVariableInfo;
            }
            else if (direction == Direction.Input)
            {
                firstDirection = OutputVariableInfo;
                secondDirection = InputVariableInfo;
            }

            if (firstDirection != null)
            {
                // This is materialized once so that the name check does not re-enumerate it for
                // every candidate.
                var existingVariableInfos = secondDirection as VariableInfo[] ?? secondDirection.ToArray();
                foreach (VariableInfo varToAdd in firstDirection)
                {
                    // Variables whose type is an error type are never offered.
                    if (!varToAdd.DataType.IsError() &&
                        existingVariableInfos.All(t => t.Name != varToAdd.Name))
                    {
                        yield return varToAdd.Name;
                    }
                }
            }
        }
        
        protected override IEnumerable<IParserError> FilterTextParseErrors(IEnumerable<IParserError> errors)
        {
            // Parser errors are converted into the form shown to the user before they are
            // reported.
            return CCodeParserError.TransformErrorsForDisplay(errors, true);
        }

        #region Methods that automatically place a method on the template diagram

        private void RegisterCNodeDependencyOnDfirDiagram(DfirRoot dfirRoot)
        {
            // Give the BlockDiagram a single empty frame, so we can script code into the code procedure.
            Frame frame = CodeProcedureFactory.CreateFrame(dfirRoot.BlockDiagram, CodeProcedure.Default);

            // The frame's diagram is where the dependency-loading call is placed.
            ScriptMethodToEnsureCVIRTEIsLoaded(frame.Diagram);
        }

        private void ScriptMethodToEnsureCVIRTEIsLoaded(Diagram diagram)
        {
            var nativeType = CreateMethodToEnsureCVIRTEIsLoaded();

            // The call is created with error terminals. UpdateTerminals then builds its terminals
            // from the method type.
            MethodCall methodCall = MethodCall.CreateNativeCallWithErrorTerminals(diagram, nativeType);

            methodCall.UpdateTerminals();
        }

        /// <summary>
        /// Creates the IMethodType for a No-op call.
        /// </summary>
        private static ValriTor CreateMethodToEnsureCVIRTEIsLoaded()
        {
            // This is a parameterless, void, cdecl native call that runs on the UI thread with
            // errors ignored. Its only effect is what the runtime does when it is called.
            ValriTor methodType = new NativeMethodTypeBuilder(
                    "LabVIEW".NotLocalized(),
                    "NCGEnsureCNodeDependenciesAreLoaded".NotLocalized(),
                    System.Runtime.InteropServices.CallingConvention.Cdecl)
                {
                    SpecifyPathOnDiagram = false,
                    ThreadingRestriction = NativeMethodThreadingRestriction.UIThread,
                    AbortCallbackMethodName = string.Empty,
                    ReserveCallbackMethodName = string.Empty,
                    UnreserveCallbackMethodName = string.Empty,
                    ErrorCheckingLevel = NativeMethodErrorCheckingLevel.Disabled,
                    StringEncoding = NativeMethodStringEncoding.Ansi,
                    ReturnType = PFTypes.Void
                }.CreateNativeMethodType();

            return methodType;
        }

        #endregion
    }
}
