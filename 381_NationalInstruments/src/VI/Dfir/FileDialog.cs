/*
 * Describes a file dialog as a graph node with eleven fixed terminals and lowers it into a native
 * "NCGRunFileDialog" call in the "LabVIEW" library. The constructor records three modes: new or
 * existing, selection kind, and multiple selection. Type propagation fixes every terminal type and
 * makes the selected path an array only when multiple selection is on. DecomposeAsync then builds
 * the native call and passes it a flags constant computed from the modes. It feeds defaults into
 * unwired inputs, routes wired outputs back, and merges the call's two error outputs into "error
 * out".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    public class FileDialog : NationalInstruments.Dfir.Plugin.PluginNode
    {
        /// <summary>
        /// Each constant is a distinct single bit, so GetFlagsValue can OR any of them together
        /// into the one Int32 "flags" argument without one value overwriting another.
        /// </summary>
        const int kFDUseFolders = 0x40;
        const int kFDSingleFileOnly = 0x4000;
        const int kFDForceToExist = 0x100;
        const int kFDAllowNewOnly = 0x8000;
        const int kFDTargetIsFile = 0x8;
        const int kFDTargetIsFolder = 0x10;

        /// <summary>
        /// These three fields are fixed at construction and copied by the copy constructor.
        /// GetFlagsValue and DoTypePropagationAsync read them, so a node and its copies always
        /// produce the same flags and the same selected path type.
        /// </summary>
        private readonly NewOrExisting _newOrExistingMode;
        private readonly FileDialogSelectionMode _fileDialogSelectionMode;
        private readonly bool _allowMultipleSelection;

        /// <summary>
        /// The position of each entry in this list becomes its index in Terminals. The order must
        /// therefore match the index constants and the numbers in the accessors below; moving one
        /// entry would shift every terminal after it.
        /// </summary>
        private static NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            return new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(new List<NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo>
            {
                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.@Path, Direction = NationalInstruments.Dfir.Direction.Input, Name = StartPathTerminalName},
                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.@String, Direction = NationalInstruments.Dfir.Direction.Input, Name = PromptTerminalName},
                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.@String, Direction = NationalInstruments.Dfir.Direction.Input, Name = ButtonLabelTerminalName},

                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.@String, Direction = NationalInstruments.Dfir.Direction.Output, Name = SelectedPathTerminalName},

                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.@String, Direction = NationalInstruments.Dfir.Direction.Input, Name = DefaultNameTerminalName},

                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.Boolean, Direction = NationalInstruments.Dfir.Direction.Output, Name = ExistsTerminalName},
                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.Boolean, Direction = NationalInstruments.Dfir.Direction.Output, Name = CanceledTerminalName},

                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.Error, Direction = NationalInstruments.Dfir.Direction.Input, Name = ErrorInTerminalName},

                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.@String, Direction = NationalInstruments.Dfir.Direction.Input, Name = PatternTerminalName},
                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.@String, Direction = NationalInstruments.Dfir.Direction.Input, Name = PatternLabelTerminalName},

                new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo {DataType = DataTypes.PFTypes.Error, Direction = NationalInstruments.Dfir.Direction.Output, Name = ErrorOutTerminalName},
            });
        }

        /// <summary>
        /// Each accessor reads a fixed slot that matches the entry's position in
        /// FormPluginNodeTerminalInfo, for example slot 3 is the "selected path" output even though
        /// it sits between inputs.
        /// </summary>
        public NationalInstruments.Dfir.Terminal StartPathTerminal
        {
            get { return Terminals[0]; }
        }

        public NationalInstruments.Dfir.Terminal PromptTerminal
        {
            get { return Terminals[1]; }
        }

        public NationalInstruments.Dfir.Terminal ButtonLabelTerminal
        {
            get { return Terminals[2]; }
        }

        public NationalInstruments.Dfir.Terminal SelectedPathTerminal
        {
            get { return Terminals[3]; }
        }

        public NationalInstruments.Dfir.Terminal DefaultNameTerminal
        {
            get { return Terminals[4]; }
        }

        public NationalInstruments.Dfir.Terminal ExistsTerminal
        {
            get { return Terminals[5]; }
        }

        public NationalInstruments.Dfir.Terminal CanceledTerminal
        {
            get { return Terminals[6]; }
        }

        public NationalInstruments.Dfir.Terminal ErrorInTerminal
        {
            get { return Terminals[7]; }
        }

        public NationalInstruments.Dfir.Terminal PatternTerminal
        {
            get { return Terminals[8]; }
        }

        public NationalInstruments.Dfir.Terminal PatternLabelTerminal
        {
            get { return Terminals[9]; }
        }

        public NationalInstruments.Dfir.Terminal ErrorOutTerminal
        {
            get { return Terminals[ErrorOutTerminalIndex]; }
        }

        /// <summary>
        /// These values mirror the list order in FormPluginNodeTerminalInfo and the literals in the
        /// accessors; any change here must be made in all three places.
        /// </summary>
        private const int StartPathTerminalIndex = 0;
        private const int PromptTerminalIndex = 1;
        private const int ButtonLabelTerminalIndex = 2;
        private const int SelectedPathTerminalIndex = 3;
        private const int DefaultNameTerminalIndex = 4;
        private const int ExistsTerminalIndex = 5;
        private const int CanceledTerminalIndex = 6;
        private const int ErrorInTerminalIndex = 7;
        private const int PatternTerminalIndex = 8;
        private const int PatternLabelTerminalIndex = 9;
        private const int ErrorOutTerminalIndex = 10;

        /// <summary>
        /// The same name strings serve two roles: they label the terminals in
        /// FormPluginNodeTerminalInfo and they are the keys passed to AssociateTerminalByName in
        /// DecomposeAsync. Because both refer to one field, the two uses stay in step.
        /// </summary>
        public static readonly string StartPathTerminalName = "start path";
        public static readonly string PromptTerminalName = "prompt";
        public static readonly string ButtonLabelTerminalName = "button label";
        public static readonly string SelectedPathTerminalName = "selected path";
        public static readonly string DefaultNameTerminalName = "default name";
        public static readonly string ExistsTerminalName = "exists";
        public static readonly string CanceledTerminalName = "cancelled";
        public static readonly string ErrorInTerminalName = "error in";
        public static readonly string PatternTerminalName = "pattern (all files)";
        public static readonly string PatternLabelTerminalName = "pattern label";
        public static readonly string ErrorOutTerminalName = "error out";

        public FileDialog(NationalInstruments.Dfir.Node parent, NewOrExisting newOrExistingMode, FileDialogSelectionMode fileDialogSelectionMode, bool allowMultipleSelection) 
            : base(parent, FormPluginNodeTerminalInfo())
        {
            _newOrExistingMode = newOrExistingMode;
            _fileDialogSelectionMode = fileDialogSelectionMode;
            _allowMultipleSelection = allowMultipleSelection;
        }

        /// <summary>
        /// Copies the three mode fields from the source node, so a copied node decomposes with
        /// identical flags and selection behaviour.
        /// </summary>
        protected FileDialog(NationalInstruments.Dfir.Node parentNode, FileDialog nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _newOrExistingMode = nodeToCopy._newOrExistingMode;
            _fileDialogSelectionMode = nodeToCopy._fileDialogSelectionMode;
            _allowMultipleSelection = nodeToCopy._allowMultipleSelection;
        }

        public NewOrExisting NewOrExistingMode { get { return _newOrExistingMode; }}
        public FileDialogSelectionMode FileDialogSelectionMode { get { return _fileDialogSelectionMode; }}
        public bool AllowMultipleSelection { get { return _allowMultipleSelection; }}

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new FileDialog(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Handles one input of the dialog node. If it is wired, the outer wire is handed to the
        /// matching native call terminal through the associator. If it is not wired, a constant is
        /// placed on the decomposed diagram and wired into the call, so the native call never gets
        /// an unwired input.
        /// </summary>
        private static void AssociateInputTerminalsOrCreateConstant(NationalInstruments.Dfir.Diagram diagram, 
            NationalInstruments.Dfir.Terminal plugInTerminal,
            string terminalName,
            NationalInstruments.Dfir.Terminal callLibraryTerminal,
            NationalInstruments.Dfir.DecompositionTerminalAssociator associator,
            object defaultValue = null)
        {
            if (plugInTerminal.IsConnected)
            {
                associator.AssociateTerminalByName(terminalName, callLibraryTerminal);
            }
            else
            {
                // A null defaultValue falls back to the default value of the terminal's own data
                // type, for example an empty string for the prompt.
                NationalInstruments.Dfir.Constant c = NationalInstruments.Dfir.Constant.Create(diagram, defaultValue ?? plugInTerminal.DataType.CreateDefaultValue(), plugInTerminal.DataType);
                NationalInstruments.Dfir.WiringHelpers.WireTogether(c.OutputTerminal, callLibraryTerminal);
            }
        }

        /// <summary>
        /// Unlike inputs, an unwired output gets nothing: the native result is left unrouted and no
        /// constant or sink is created.
        /// </summary>
        private static void AssociateOutputTerminals(
            NationalInstruments.Dfir.Terminal pluginInTerminal,
            string terminalName,
            NationalInstruments.Dfir.Terminal callLibraryTerminal,
            NationalInstruments.Dfir.DecompositionTerminalAssociator associator)
        {
            if (pluginInTerminal.IsConnected)
            {
                associator.AssociateTerminalByName(terminalName, callLibraryTerminal);
            }
        }

        /// <summary>
        /// Builds the bit mask from the modes, always starting from kFDUseFolders (0x40). For
        /// example, single selection with Existing and File gives 0x40 | 0x4000 | 0x100 | 0x8 =
        /// 0x4148.
        /// </summary>
        private int GetFlagsValue()
        {
            int flags = kFDUseFolders;

            // With multiple selection the new-or-existing and selection modes are ignored: the
            // result is always 0x40 | 0x100 | 0x8 = 0x148.
            if (AllowMultipleSelection)
            {
                flags |= kFDForceToExist;
                flags |= kFDTargetIsFile;
            }
            else
            {
                flags |= kFDSingleFileOnly;
                // NewOrExisting and any unlisted value add no bit here, so neither kFDAllowNewOnly
                // nor kFDForceToExist is set.
                switch (_newOrExistingMode)
                {
                    case NewOrExisting.New:
                        flags |= kFDAllowNewOnly;
                        break;
                    case NewOrExisting.Existing:
                        flags |= kFDForceToExist;
                        break;
                    case NewOrExisting.NewOrExisting:
                    default:
                        break;
                }
                // This switch has no default branch, so a selection mode outside the three listed
                // adds no target bit at all.
                switch (FileDialogSelectionMode)
                {
                    case FileDialogSelectionMode.File:
                        flags |= kFDTargetIsFile;
                        break;
                    case FileDialogSelectionMode.Folder:
                        flags |= kFDTargetIsFolder;
                        break;
                    case FileDialogSelectionMode.FileOrFolder:
                        // both values are used, not just kFDTargetIsFolder.
                        flags |= kFDTargetIsFolder | kFDTargetIsFile;
                        break;
                }
            }

            return flags;
        }

        /// <summary>
        /// Replaces this node with a native method call on the given diagram and connects each
        /// terminal through the associator. It returns an already completed task because all the
        /// work is done synchronously.
        /// </summary>
        public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, NationalInstruments.Dfir.DecompositionTerminalAssociator terminalAssociator, Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, Compiler.CompileCancellationToken cancellationToken)
        {
            // The order of the AddParameter calls below fixes the parameter order of the native
            // call, and the return value is declared as Int32.
            DataTypes.NativeMethodTypeBuilder builder = new DataTypes.NativeMethodTypeBuilder("LabVIEW", "NCGRunFileDialog", System.Runtime.InteropServices.CallingConvention.Cdecl)
            {
                ReturnType = DataTypes.PFTypes.Int32
            };
            builder.AddParameter(DataTypes.NativeMethodParameterType.AdaptToTypeHandleByValue, "startPath", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.Optional);
            builder.AddParameter(DataTypes.NativeMethodParameterType.PascalString, "defaultNamePStr", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.None);
            builder.AddParameter(DataTypes.NativeMethodParameterType.PascalString, "pattern", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.None);
            builder.AddParameter(DataTypes.NativeMethodParameterType.PascalString, "patternLabelPStr", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.None);
            builder.AddParameter(DataTypes.NativeMethodParameterType.PascalString, "buttonLabelPStr", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.None);
            builder.AddParameter(DataTypes.NativeMethodParameterType.PascalString, "promptPStr", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.None);

            // For these pointer-to-handle parameters, the code below uses terminals whose names
            // end in "in" and "out", seeding the "in" side and reading results from the "out"
            // side.
            builder.AddParameter(DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle, "cancelled", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.Optional);
            builder.AddParameter(DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle, "errorOut", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.Optional);
            builder.AddParameter(DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle, "exists", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.Optional);

            builder.AddParameter(DataTypes.PFTypes.Int32, "flags", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.None);

            builder.AddParameter(DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle, "outputPathArray", DataTypes.NIParameterPassingRule.ContinuousMemory, DataTypes.NIParameterPassingRule.Optional);

            DataTypes.ValriTor nativeMethodType = builder.CreateNativeMethodType();

            // Only one native method type is supplied, so overload 0 is the only valid choice.
            NationalInstruments.Dfir.MethodCall methodCall = NationalInstruments.Dfir.MethodCall.CreateNativeCallWithErrorTerminals(diagram, new[] { nativeMethodType });
            methodCall.ResolvedOverload = 0;
            // Must call UpdateTerminals before proceeding further.
            methodCall.UpdateTerminals();

            // Each dialog input is mapped to the native terminal of the same role; any of them
            // left unwired becomes a default constant through the helper.
            AssociateInputTerminalsOrCreateConstant(diagram, StartPathTerminal, StartPathTerminalName, methodCall.GetTerminalByName("startPath in"), terminalAssociator);
            AssociateInputTerminalsOrCreateConstant(diagram, DefaultNameTerminal, DefaultNameTerminalName, methodCall.GetTerminalByName("defaultNamePStr"), terminalAssociator);
            AssociateInputTerminalsOrCreateConstant(diagram, PatternTerminal, PatternTerminalName, methodCall.GetTerminalByName("pattern"), terminalAssociator);
            AssociateInputTerminalsOrCreateConstant(diagram, PatternLabelTerminal, PatternLabelTerminalName, methodCall.GetTerminalByName("patternLabelPStr"), terminalAssociator);
            AssociateInputTerminalsOrCreateConstant(diagram, ButtonLabelTerminal, ButtonLabelTerminalName, methodCall.GetTerminalByName("buttonLabelPStr"), terminalAssociator);
            AssociateInputTerminalsOrCreateConstant(diagram, PromptTerminal, PromptTerminalName, methodCall.GetTerminalByName("promptPStr"), terminalAssociator);
            // The flags are computed once, here, from the fixed modes and baked into the diagram
            // as an Int32 constant.
            NationalInstruments.Dfir.Constant flags = NationalInstruments.Dfir.Constant.Create(diagram, GetFlagsValue(), DataTypes.PFTypes.Int32);
            // The exists and cancelled inputs are seeded with false, and the path array input is
            // seeded with an empty array of paths.
            NationalInstruments.Dfir.Constant existsTrue = NationalInstruments.Dfir.Constant.Create(diagram, false);
            NationalInstruments.Dfir.Constant cancelledTrue = NationalInstruments.Dfir.Constant.Create(diagram, false);
            NationalInstruments.Dfir.Constant paths = NationalInstruments.Dfir.Constant.Create(diagram, DataTypes.PFTypes.Path.MakeArray().CreateDefaultValue(), DataTypes.PFTypes.Path.MakeArray());
            NationalInstruments.Dfir.WiringHelpers.WireTogether(flags.OutputTerminal, methodCall.GetTerminalByName("flags"));
            NationalInstruments.Dfir.WiringHelpers.WireTogether(existsTrue.OutputTerminal, methodCall.GetTerminalByName("exists in"));
            NationalInstruments.Dfir.WiringHelpers.WireTogether(cancelledTrue.OutputTerminal, methodCall.GetTerminalByName("cancelled in"));
            NationalInstruments.Dfir.WiringHelpers.WireTogether(paths.OutputTerminal, methodCall.GetTerminalByName("outputPathArray in"));
            // The cancelled and exists results reach the outer diagram only if the matching
            // terminal on this node is wired.
            AssociateOutputTerminals(CanceledTerminal, CanceledTerminalName, methodCall.GetTerminalByName("cancelled out"), terminalAssociator);
            AssociateOutputTerminals(ExistsTerminal, ExistsTerminalName, methodCall.GetTerminalByName("exists out"), terminalAssociator);

            // This branch follows the type set in DoTypePropagationAsync: the selected path is an
            // array only when multiple selection is enabled, and then the whole native array is
            // passed through.
            if (SelectedPathTerminal.DataType.IsArray())
            {
                AssociateOutputTerminals(SelectedPathTerminal, SelectedPathTerminalName, methodCall.GetTerminalByName("outputPathArray out"), terminalAssociator);
            }
            else
            {
                // For single selection, the returned array goes through an array index node and
                // its first output becomes "selected path". This association happens whether or
                // not the terminal is wired.
                var elementAt0 = NationalInstruments.Dfir.ArrayIndexNode.Create(diagram, 1, 1);
                NationalInstruments.Dfir.WiringHelpers.WireTogether(methodCall.GetTerminalByName("outputPathArray out"), elementAt0.ArrayInTerminal);
                terminalAssociator.AssociateTerminalByName(SelectedPathTerminalName, elementAt0.OutputTerminals.First());
            }

            // An unwired "error in" gets a default error constant, so the native call always has
            // an error input.
            AssociateInputTerminalsOrCreateConstant(diagram, ErrorInTerminal, ErrorInTerminalName, methodCall.ErrorInputTerminal, terminalAssociator);

            // The native call reports errors in two places: its errorOut parameter, seeded here
            // with a default error, and its own error output. A two-input merge node combines both
            // into the node's "error out".
            NationalInstruments.Dfir.Constant errorConstant = NationalInstruments.Dfir.Constant.Create(diagram, DataTypes.PFTypes.Error.CreateDefaultValue(), DataTypes.PFTypes.Error);
            NationalInstruments.Dfir.WiringHelpers.WireTogether(errorConstant.OutputTerminal, methodCall.GetTerminalByName("errorOut in"));
            var errorNode = NationalInstruments.Dfir.MergeErrorsNode.Create(diagram, 2);
            NationalInstruments.Dfir.WiringHelpers.WireTogether(methodCall.GetTerminalByName("errorOut out"), errorNode.ErrorInTerminals.First());
            NationalInstruments.Dfir.WiringHelpers.WireTogether(methodCall.ErrorOutputTerminal, errorNode.ErrorInTerminals.ElementAt(1));

            terminalAssociator.AssociateTerminalByName(ErrorOutTerminalName, errorNode.ErrorOutTerminal);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Assigns fixed types to all eleven terminals. It asks for the start path, prompt and
        /// pattern terminals to be wired through the recommended-connection test, and makes
        /// "selected path" a path array only when multiple selection is on.
        /// </summary>
        public override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, Compiler.CompileCancellationToken cancellationToken)
        {
            // Types
            StartPathTerminal.DataType = DataTypes.PFTypes.Path;
            Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(StartPathTerminal);
            PromptTerminal.DataType = DataTypes.PFTypes.String;
            Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(PromptTerminal);
            ButtonLabelTerminal.DataType = DataTypes.PFTypes.String;
            DefaultNameTerminal.DataType = DataTypes.PFTypes.String;
            ExistsTerminal.DataType = DataTypes.PFTypes.Boolean;
            CanceledTerminal.DataType = DataTypes.PFTypes.Boolean;
            ErrorInTerminal.DataType = DataTypes.PFTypes.Error;
            PatternTerminal.DataType = DataTypes.PFTypes.String;
            Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(PatternTerminal);
            PatternLabelTerminal.DataType = DataTypes.PFTypes.String;
            ErrorOutTerminal.DataType = DataTypes.PFTypes.Error;
            SelectedPathTerminal.DataType = _allowMultipleSelection ? DataTypes.PFTypes.Path.MakeArray() : DataTypes.PFTypes.Path;            
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Decomposition runs during pass 1 for every target; the target info is not consulted.
        /// </summary>
        public override NationalInstruments.Dfir.Plugin.DecomposeStrategy DecomposeWhen(Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
        {
            return NationalInstruments.Dfir.Plugin.DecomposeStrategy.DuringPass1;
        }
    }
}
