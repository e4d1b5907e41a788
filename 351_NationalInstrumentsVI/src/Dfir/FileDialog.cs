using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// The FileDialog node be a wrapper over NCGRunFileDialog.
    /// </summary>
    public sealed class FileDialog : PluginNode
    {
        #region Terminal Identifiers

        /// <summary>
        /// The terminal identifier string for the Path In Plugin Node Terminal
        /// </summary>
        internal const string PathInTerminalIdentifier = "start path";

        /// <summary>
        /// The terminal identifier string for the Prompt Plugin Node Terminal
        /// </summary>
        internal const string PromptTerminalIdentifier = "prompt";

        /// <summary>
        /// The terminal identifier string for the Button Label Plugin Node Terminal
        /// </summary>
        internal const string ButtonLabelTerminalIdentifier = "button label";

        /// <summary>
        /// The terminal identifier string for the Path Out Plugin Node Terminal
        /// </summary>
        internal const string PathOutTerminalIdentifier = "selected path";

        /// <summary>
        /// The terminal identifier string for the Default Name Plugin Node Terminal
        /// </summary>
        internal const string DefaultNameTerminalIdentifier = "default name";

        /// <summary>
        /// The terminal identifier string for the Exists Plugin Node Terminal
        /// </summary>
        internal const string ExistsTerminalIdentifier = "exists";

        /// <summary>
        /// The terminal identifier string for the Canceled Plugin Node Terminal
        /// </summary>
        internal const string CanceledTerminalIdentifier = "cancelled";

        /// <summary>
        /// The terminal identifier string for the Error In Plugin Node Terminal
        /// </summary>
        internal const string ErrorInTerminalIdentifier = "error in";

        /// <summary>
        /// The terminal identifier string for the Pattern Plugin Node Terminal
        /// </summary>
        internal const string PatternTerminalIdentifier = "pattern (all files)";

        /// <summary>
        /// The terminal identifier string for the Pattern Label Plugin Node Terminal
        /// </summary>
        internal const string PatternLabelTerminalIdentifier = "pattern label";

        /// <summary>
        /// The terminal identifier string for the Error Out Plugin Node Terminal
        /// </summary>
        internal const string ErrorOutTerminalIdentifier = "error out";

        #endregion

        #region Terminal Indices

        /// <summary>
        /// Indices are chained so each one is the next slot; the order must match the entries
        /// returned by FormPluginNodeTerminalInfo, because the Terminal properties index Terminals
        /// by these values.
        /// </summary>
        internal const int PathInTerminalIndex = 0;
        internal const int PromptTerminalIndex = PathInTerminalIndex + 1;
        internal const int ButtonLabelTerminalIndex = PromptTerminalIndex + 1;
        internal const int PathOutTerminalIndex = ButtonLabelTerminalIndex + 1;
        internal const int DefaultNameTerminalIndex = PathOutTerminalIndex + 1;
        internal const int ExistsTerminalIndex = DefaultNameTerminalIndex + 1;
        internal const int CanceledTerminalIndex = ExistsTerminalIndex + 1;
        internal const int ErrorInTerminalIndex = CanceledTerminalIndex + 1;
        internal const int PatternTerminalIndex = ErrorInTerminalIndex + 1;
        internal const int PatternLabelTerminalIndex = PatternTerminalIndex + 1;
        internal const int ErrorOutTerminalIndex = PatternLabelTerminalIndex + 1;

        #endregion // Terminal Indices


        #region Terminals


        /// <summary>
        /// Gets the StartPath terminal ('start path' input)
        /// </summary>
        public Terminal PathInTerminal => Terminals[PathInTerminalIndex];

        /// <summary>
        /// Gets the Prompt terminal ('prompt' input)
        /// </summary>
        public Terminal PromptTerminal => Terminals[PromptTerminalIndex];

        /// <summary>
        /// Gets the ButtonLabel terminal ('button label' input)
        /// </summary>
        public Terminal ButtonLabelTerminal => Terminals[ButtonLabelTerminalIndex];

        /// <summary>
        /// Gets the PathOut terminal ('selected path' output)
        /// </summary>
        public Terminal PathOutTerminal => Terminals[PathOutTerminalIndex];

        /// <summary>
        /// Gets the DefaultName terminal ('default name' input)
        /// </summary>
        public Terminal DefaultNameTerminal => Terminals[DefaultNameTerminalIndex];

        /// <summary>
        /// Gets the Exists terminal ('exists' output)
        /// </summary>
        public Terminal ExistsTerminal => Terminals[ExistsTerminalIndex];

        /// <summary>
        /// Gets the Canceled terminal ('cancelled' output)
        /// </summary>
        public Terminal CanceledTerminal => Terminals[CanceledTerminalIndex];
        
        /// <summary>
        /// Gets the ErrorIn terminal ('error in' input)
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[ErrorInTerminalIndex];

        /// <summary>
        /// Gets the Pattern terminal ('pattern (all files)' input)
        /// </summary>
        public Terminal PatternTerminal => Terminals[PatternTerminalIndex];

        /// <summary>
        /// Gets the PatternLabel terminal ('pattern label' input)
        /// </summary>
        public Terminal PatternLabelTerminal => Terminals[PatternLabelTerminalIndex];
        
        /// <summary>
        /// Gets the ErrorOut terminal ('error out' output)
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[ErrorOutTerminalIndex];

        #endregion // Terminals

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialog" /> class.
        /// </summary>
        /// <param name="parent">
        /// The graphical parent of this Native Function Call.
        /// </param>
        /// <param name="newOrExistingMode">The node's NewOrExisting mode.</param>
        /// <param name="fileDialogSelectionMode">The node's FileDialogSelectionMode mode.</param>
        /// <param name="allowMultipleSelection">Is multiple selection allowed.</param>
        public FileDialog(Node parent, 
            NewOrExisting newOrExistingMode, 
            FileDialogSelectionMode fileDialogSelectionMode,
            bool allowMultipleSelection)
            : base(parent, FormPluginNodeTerminalInfo())
        {
            // The three modes are fixed at construction and only read later by
            // GetRuntimeCallbackFlags and type propagation, so they must be set here before either
            // runs.
            NewOrExistingMode = newOrExistingMode;
            FileDialogSelectionMode = fileDialogSelectionMode;
            AllowMultipleSelection = allowMultipleSelection;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialog"/> class.
        /// When this constructor is used, the caller must call
        /// <c>ConnectCopyTerminalsToOriginalTerminals(nodeToCopy.Terminals)</c>.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the node being copied.</param>
        private FileDialog(Node parentNode,
            FileDialog nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // A copy carries the same modes so it builds the same flags and the same path output
            // type as the node it was copied from.
            NewOrExistingMode = nodeToCopy.NewOrExistingMode;
            FileDialogSelectionMode = nodeToCopy.FileDialogSelectionMode;
            AllowMultipleSelection = nodeToCopy.AllowMultipleSelection;
        }

        /// <summary>
        /// Forms the <see cref="CommonPluginNodeTerminalInfo"/> for this node instance 
        /// </summary>
        /// <returns>The plugin node terminal information.</returns>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            // The array order defines the terminal indices: entry n is Terminals[n], so inserting
            // or moving an entry shifts every index constant above.
            return new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    // These types are the initial ones; DoTypePropagationAsync reassigns them, and
                    // the selected path output becomes an array of paths when multiple selection
                    // is allowed.
                    DataType = SolvaNia.Path,
                    Direction = Direction.Input,
                    Name = PathInTerminalIdentifier
                },    
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = PromptTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = ButtonLabelTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Output,
                    Name = PathOutTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = DefaultNameTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Boolean,
                    Direction = Direction.Output,
                    Name = ExistsTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Boolean,
                    Direction = Direction.Output,
                    Name = CanceledTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = PatternTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = PatternLabelTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalIdentifier
                }
            };
        }

        /// <summary>
        /// The node's NewOrExisting mode
        /// </summary>
        public NewOrExisting NewOrExistingMode { get; }

        /// <summary>
        /// The node's FileDialogSelectionMode mode
        /// </summary>
        public FileDialogSelectionMode FileDialogSelectionMode { get; }

        /// <summary>
        /// Specifies whether to allow multiple selection
        /// </summary>
        public bool AllowMultipleSelection { get; }


        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The private copy constructor is used, so the caller still has to connect the copy's
            // terminals to the originals.
            return new FileDialog(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Associates the specified <paramref name="plugInTerminal"/> with the specified <paramref name="callLibraryTerminal"/>
        /// provided the terminal is connected. If the terminal is not connected then a constant is created with the
        /// specified <paramref name="defaultValue"/> if it's passed in or the <paramref name="plugInTerminal"/>'s
        /// data type default value
        /// and the constant's output is connected to the
        /// <paramref name="callLibraryTerminal"/>.
        /// </summary>
        /// <param name="diagram">The current diagram.</param>
        /// <param name="plugInTerminal">The terminal of this plugin node.</param>
        /// <param name="terminalIdentifier">
        /// The string identifier that identifies the terminal on this plugin node.
        /// </param>
        /// <param name="callLibraryTerminal">The terminal of the call library node.</param>
        /// <param name="associator">The terminal associator.</param>
        /// <param name="defaultValue">The default value to use to create a constant.</param>
        private static void AssociateInputTerminalsOrCreateConstant(
            Diagram diagram,
            Terminal plugInTerminal,
            string terminalIdentifier,
            Terminal callLibraryTerminal,
            DecompositionTerminalAssociator associator,
            object defaultValue = null)
        {
            // A wired input is passed through the associator by its identifier; an unwired one
            // still needs a value, because the native call has no optional parameters here.
            if (plugInTerminal.IsConnected)
            {
                associator.AssociateTerminalByIdentifier(terminalIdentifier, callLibraryTerminal);
            }
            else
            {
                // The explicit default wins only when it is not null; otherwise the terminal's
                // data type supplies its default, such as an empty string for a string input.
                var defaultConstant = Constant.Create(diagram,
                    defaultValue ?? plugInTerminal.DataType.CreateDefaultValue(), plugInTerminal.DataType);
                WiringHelpers.WireTogether(defaultConstant.OutputTerminal, callLibraryTerminal);
            }
        }

        /// <summary>
        /// Associates the specified <paramref name="pluginInTerminal"/> with the specified <paramref name="callLibraryTerminal"/>
        /// provided that the <paramref name="pluginInTerminal"/> is connected.
        /// </summary>
        /// <param name="pluginInTerminal">The terminal on the this node.</param>
        /// <param name="terminalIdentifier">
        /// The terminal identifier that identifies the <paramref name="pluginInTerminal"/> to which the provided
        /// <paramref name="callLibraryTerminal"/> will be associated.
        /// </param>
        /// <param name="callLibraryTerminal">The terminal on the call library.</param>
        /// <param name="associator">The terminal associator.</param>
        private static void AssociateOutputTerminals(
            Terminal pluginInTerminal,
            string terminalIdentifier,
            Terminal callLibraryTerminal,
            DecompositionTerminalAssociator associator)
        {
            // Unwired outputs are left unassociated, so the call library result on that terminal
            // is simply dropped.
            if (pluginInTerminal.IsConnected)
            {
                associator.AssociateTerminalByIdentifier(terminalIdentifier, callLibraryTerminal);
            }
        }

        /// <summary>
        /// Flags for the type dialog
        /// </summary>
        [Flags]
        private enum RuntimeCallbackFlags
        {
            /// <summary>
            /// Show folder structure in dialog
            /// </summary>
            UseFolders = 64,

            /// <summary>
            /// Allow only single file selection
            /// </summary>
            SingleFileOnly = 16384,

            /// <summary>
            /// Don't allow to select/enter file by user
            /// </summary>
            ForceToExist = 256,

            /// <summary>
            /// Allow only save file
            /// </summary>
            AllowNewOnly = 32768,

            /// <summary>
            /// The target of the dialog is file
            /// </summary>
            TargetIsFile = 8,

            /// <summary>
            /// The target of the dialog is folder
            /// </summary>
            TargetIsFolder = 16
        }

        /// <summary>
        /// Gets the flags for the node running mode
        /// </summary>
        /// <returns>The flags passed to the native file dialog.</returns>
        private RuntimeCallbackFlags GetRuntimeCallbackFlags()
        {
            // Folder navigation is always requested; every other flag is added on top of it.
            RuntimeCallbackFlags result = RuntimeCallbackFlags.UseFolders;

            // Multiple selection ignores the new/existing and selection modes and always means
            // existing files only. For example it yields 64 | 256 | 8 = 328.
            if (AllowMultipleSelection)
            {
                result |= RuntimeCallbackFlags.ForceToExist;
                result |= RuntimeCallbackFlags.TargetIsFile;
            }
            else
            {
                // With single selection the result is built from both modes; for example New with
                // File gives 64 | 16384 | 32768 | 8 = 49224.
                result |= RuntimeCallbackFlags.SingleFileOnly;

                // A mode value without a case adds no flag, so the dialog gets neither
                // AllowNewOnly nor ForceToExist.
                switch (NewOrExistingMode)
                {
                    case NewOrExisting.New:
                        result |= RuntimeCallbackFlags.AllowNewOnly;
                        break;

                    case NewOrExisting.Existing:
                        result |= RuntimeCallbackFlags.ForceToExist;
                        break;
                }

                // TargetIsFolder is 16 and SingleFileOnly is 16384, so the bits do not overlap;
                // FileOrFolder sets both target bits, giving 24 from these two alone.
                switch (FileDialogSelectionMode)
                {
                    case FileDialogSelectionMode.File:
                        result |= RuntimeCallbackFlags.TargetIsFile;
                        break;

                    case FileDialogSelectionMode.Folder:
                        result |= RuntimeCallbackFlags.TargetIsFolder;
                        break;

                    case FileDialogSelectionMode.FileOrFolder:
                        result |= RuntimeCallbackFlags.TargetIsFile |
                                  RuntimeCallbackFlags.TargetIsFolder;
                        break;
                }
            }

            // The value is cast to Int32 when it becomes the flags constant, so all flag values
            // must stay within Int32.
            return result;
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RemovedAtDevelopment
                                                                | RuntimeBehaviorFlags.RemovedAtDeployment;

        /// <summary>
        ///  Decompose this node using a terminal associator that associates the provided diagram terminals to the calling node terminals.
        /// </summary>
        /// <param name="diagram">Provides a base diagram for instance that also contains this node.</param>
        /// <param name="terminalAssociator">Provides a collection of terminals from the target calling node to connect terminals from the ingress node.</param>
        /// <param name="targetInfo">Provides Target specific information.</param>
        /// <param name="cancellationToken">Provides cancellation token for instance.E.g.to cancel Asynchrounous compile.</param>
        /// <returns>Task to await the decomposition.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The parameters below are added in the order the native routine takes them;
            // reordering them changes which value lands in which argument. Each is an input (an optional
            // one where no rule is named); the handles the routine writes into also have an output.
            var nativeMethodTypeBuilder =
                new NativeMethodTypeBuilder("NCGRunFileDialog", "LabVIEW")
                {
                    ThreadingRestriction = default(NativeMethodThreadingRestriction),
                    ReturnType = SolvaNia.Int32
                };

            // The start path is passed by handle and must be non-null, which is why an unwired
            // start path still gets a default path constant.
            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.AdaptToTypeHandleByValue,
                "startPath",
                NIParameterPassingRule.MustBeNonNull,
                NIParameterPassingRule.Optional);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.PascalString,
                "defaultNamePStr",
                NIParameterPassingRule.Optional,
                NIParameterPassingRule.NotAllowed);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.PascalString,
                "pattern",
                NIParameterPassingRule.Optional,
                NIParameterPassingRule.NotAllowed);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.PascalString,
                "patternLabelPStr",
                NIParameterPassingRule.Optional,
                NIParameterPassingRule.NotAllowed);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.PascalString,
                "buttonLabelPStr",
                NIParameterPassingRule.Optional,
                NIParameterPassingRule.NotAllowed);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.PascalString,
                "promptPStr",
                NIParameterPassingRule.Optional,
                NIParameterPassingRule.NotAllowed);

            // The cancelled, errorOut, exists and outputPathArray parameters are pointers to
            // handles the routine writes into, so each has an "in" side fed by a constant and an
            // "out" side read afterwards.
            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.AdaptToTypePointerToHandle,
                "cancelled",
                NIParameterPassingRule.MustBeNonNull,
                NIParameterPassingRule.Optional);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.AdaptToTypePointerToHandle,
                "errorOut",
                NIParameterPassingRule.MustBeNonNull,
                NIParameterPassingRule.Optional);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.AdaptToTypePointerToHandle,
                "exists",
                NIParameterPassingRule.MustBeNonNull,
                NIParameterPassingRule.Optional);

            // Flags go as a plain Int32 and come only from GetRuntimeCallbackFlags, not from any
            // terminal.
            nativeMethodTypeBuilder.AddParameter(
                SolvaNia.Int32,
                "flags",
                NIParameterPassingRule.Optional,
                NIParameterPassingRule.NotAllowed);

            nativeMethodTypeBuilder.AddParameter(
                NativeMethodParameterType.AdaptToTypePointerToHandle,
                "outputPathArray",
                NIParameterPassingRule.MustBeNonNull,
                NIParameterPassingRule.Optional);

            // The type must be built after all parameters are added, since the call node's
            // terminals are generated from it.
            var valriTor = nativeMethodTypeBuilder.CreateType();

            // The call node gets its own error in and error out terminals besides the errorOut
            // parameter; both errors are merged below.
            var callNode = MethodCall.CreateNativeCallWithErrorTerminals(diagram, valriTor);

            // The terminal names with " in" and " out" suffixes come from the pointer-to-handle
            // and handle parameters; plain input parameters keep their bare names.
            AssociateInputTerminalsOrCreateConstant(
                diagram,
                PathInTerminal,
                PathInTerminalIdentifier,
                callNode.GetTerminal("startPath in"),
                terminalAssociator);

            AssociateInputTerminalsOrCreateConstant(
                diagram,
                DefaultNameTerminal,
                DefaultNameTerminalIdentifier,
                callNode.GetTerminal("defaultNamePStr"),
                terminalAssociator);


            AssociateInputTerminalsOrCreateConstant(
                diagram,
                PatternTerminal,
                PatternTerminalIdentifier,
                callNode.GetTerminal("pattern"),
                terminalAssociator);

            AssociateInputTerminalsOrCreateConstant(
                diagram,
                PatternLabelTerminal,
                PatternLabelTerminalIdentifier,
                callNode.GetTerminal("patternLabelPStr"),
                terminalAssociator);

            AssociateInputTerminalsOrCreateConstant(
                diagram,
                ButtonLabelTerminal,
                ButtonLabelTerminalIdentifier,
                callNode.GetTerminal("buttonLabelPStr"),
                terminalAssociator);

            AssociateInputTerminalsOrCreateConstant(
                diagram,
                PromptTerminal,
                PromptTerminalIdentifier,
                callNode.GetTerminal("promptPStr"),
                terminalAssociator);

            // Flags constant is created always
            var flagsConstant = Constant.Create(diagram, (int) GetRuntimeCallbackFlags(), SolvaNia.Int32);

            // The exists and cancelled outputs need initial values to pass in; false is their
            // starting state before the routine writes them.
            var existsConstant = Constant.Create(diagram, false);
            var cancelledConstant = Constant.Create(diagram, false);
            // The path array starts empty; the routine fills it with the selected paths.
            var outputPathArrayConstant = Constant.Create(diagram,
                ValriTorExtensions.MakeArray(SolvaNia.Path).CreateDefaultValue(), ValriTorExtensions.MakeArray(SolvaNia.Path));

            WiringHelpers.WireTogether(flagsConstant.OutputTerminal, callNode.GetTerminal("flags"));
            WiringHelpers.WireTogether(existsConstant.OutputTerminal, callNode.GetTerminal("exists in"));
            WiringHelpers.WireTogether(cancelledConstant.OutputTerminal, callNode.GetTerminal("cancelled in"));
            WiringHelpers.WireTogether(outputPathArrayConstant.OutputTerminal, callNode.GetTerminal("outputPathArray in"));

            AssociateOutputTerminals(CanceledTerminal, CanceledTerminalIdentifier, callNode.GetTerminal("cancelled out"),
                terminalAssociator);
            AssociateOutputTerminals(ExistsTerminal, ExistsTerminalIdentifier, callNode.GetTerminal("exists out"),
                terminalAssociator);

            // This depends on type propagation having run first, because only then is the output
            // an array exactly when multiple selection is allowed.
            if (PathOutTerminal.DataType.IsArray())
            {
                AssociateOutputTerminals(PathOutTerminal, PathOutTerminalIdentifier,
                    callNode.GetTerminal("outputPathArray out"), terminalAssociator);
            }
            else
            {
                // Create Index node and associate the output with output index
                var arrayIndexNode = ArrayIndexNode.Create(diagram);
                // With single selection only element 0 of the returned array is exposed; if the
                // array is empty, the index node decides what is produced.
                WiringHelpers.WireTogether(callNode.GetTerminal("outputPathArray out"), arrayIndexNode.ArrayInTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(PathOutTerminalIdentifier, arrayIndexNode.GetElementOutTerminal(0));
            }

            // The error input is wired to the call node's own error terminal, so an incoming error
            // reaches the native call.
            AssociateInputTerminalsOrCreateConstant(diagram, ErrorInTerminal, ErrorInTerminalIdentifier,
                callNode.ErrorInTerminal, terminalAssociator);
            
            // The errorOut parameter starts as a default, no-error value that the routine may
            // overwrite.
            var errorOutConstant = Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error);
            WiringHelpers.WireTogether(errorOutConstant.OutputTerminal, callNode.GetTerminal("errorOut in"));

            // Two inputs: the routine's errorOut first and the call node's own error out second,
            // so a failure from either side reaches the node's error output.
            var mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
            WiringHelpers.WireTogether(callNode.GetTerminal("errorOut out"), mergeErrorsNode.ErrorInTerminals.First());
            WiringHelpers.WireTogether(callNode.ErrorOutTerminal, mergeErrorsNode.ErrorInTerminals.ElementAt(1));
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalIdentifier, mergeErrorsNode.ErrorOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Start path, prompt and pattern are recommended connections; the other inputs fall
            // back to constants during decomposition.
            PathInTerminal.DataType = SolvaNia.Path;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(PathInTerminal);

            PromptTerminal.DataType = SolvaNia.String;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(PromptTerminal);
            ButtonLabelTerminal.DataType = SolvaNia.String;
            DefaultNameTerminal.DataType = SolvaNia.String;
            ExistsTerminal.DataType = SolvaNia.Boolean;
            CanceledTerminal.DataType = SolvaNia.Boolean;
            ErrorInTerminal.DataType = SolvaNia.Error;

            PatternTerminal.DataType = SolvaNia.String;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(PatternTerminal);

            PatternLabelTerminal.DataType = SolvaNia.String;
            ErrorOutTerminal.DataType = SolvaNia.Error;

            // This choice drives the array-or-index branch in DecomposeAsync, so it must agree
            // with AllowMultipleSelection.
            PathOutTerminal.DataType = AllowMultipleSelection ? SolvaNia.Path.MakeArray() : SolvaNia.Path;

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node never runs as itself; it is always replaced by the native call subgraph
            // built in DecomposeAsync.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }
    }
}
