/*
 * Turns a get-image node on a VI diagram into a reflected call to ControlProxy.GetImage during
 * compilation. CreateTerminalInfo adds a background color input and a two-dimensional UInt32 image
 * data output after the terminals from CreateTerminalInfoCore. Type propagation checks terminal
 * usage and types the reference terminals as ControlProxy. Decomposition builds the method call,
 * feeds its background color input from the wired terminal or from a white constant, and then lets
 * AssociateTerminals map the remaining terminals onto the call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.DataTypes;
using static NationalInstruments.VI.Dfir.ControlDotNetInvokeDfirNode;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR Node corresponding to the .Net Imaging activity node found in VI scripting, 
    /// which returns a bitmap of the given control
    /// </summary>
    public sealed class GetImageNode: ControlDotNetInvokeDfirNode
    {
        internal const string BackgroundColorTerminalName = "background color";
        internal const string BackgroundColorDfirTerminalName = "backgroundColor";
        /// <summary>
        /// DecomposeAsync wires this value to the method call when the background color terminal is
        /// left unwired.
        /// </summary>
        internal static readonly uint DefaultBackgroundColor = 0xFFFFFFFF; // white with no transparency
        internal const string ImageDataTerminalName = "image data";
        /// <summary>
        /// The diagram is the parent node, and the terminal layout comes only from
        /// controlReferenceType through CreateTerminalInfo.
        /// </summary>
        public static GetImageNode Create(NationalInstruments.Dfir.Diagram diagram, PluginNodeTerminalInfo terminalInfo, ValriTor controlReferenceType)
        {
            return new GetImageNode(diagram, controlReferenceType);
        }
        private GetImageNode(NationalInstruments.Dfir.Node parentNode, GetImageNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Every new node gets its terminals from CreateTerminalInfo, so the fixed indices used by
        /// the terminal properties match the order of the AddTerminal calls there.
        /// </summary>
        private GetImageNode(NationalInstruments.Dfir.Node parentNode, ValriTor controlReferenceType)
        : base(parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }
        /// <summary>
        /// The base implementation is not called here; the reference terminals are typed as
        /// ControlProxy right after the usage check.
        /// </summary>
        public override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            this.TestTerminalUsage();
            DoTypePropagationForReferenceTerminals(typeof(ControlProxy));
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
        public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The reference input's data type decides the control type that the reflected GetImage
            // signature is built for.
            var getImageMethodCall = CreateGetImageMethodCall(ReferenceInTerminal.DataType, diagram);
            if (BackgroundColorTerminal.IsConnected)
            {
                // A wired color goes through a type cast before it reaches the call's input at
                // index 4, because the node exposes VITypes.Color while the call takes GetImage's
                // own parameter type.
                CreateTypeCastBetweenTerminals(BackgroundColorTerminal, getImageMethodCall.Terminals[4], diagram, terminalAssociator);
            }
            else
            {
                // With nothing wired, the white default becomes a constant feeding the same input,
                // so GetImage always receives a color.
                CreateConstantAndWireWithTerminal(diagram, getImageMethodCall.Terminals[4], DefaultBackgroundColor);
            }

            // The background color terminal is named in the set because the branch above has
            // already given its call input a source.
            AssociateTerminals(getImageMethodCall, terminalAssociator, new HashSet<Terminal> {BackgroundColorTerminal});
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// GetImage is found by name through reflection on ControlProxy and converted into a method
        /// signature bound to controlType, and the call is then created with error terminals.
        /// </summary>
        private static MethodCall CreateGetImageMethodCall(ValriTor controlType, NationalInstruments.Dfir.Diagram diagram)
        {
            var originalMethodInfo = typeof(ControlProxy);
            var referencetypeMethodInfo = originalMethodInfo.GetMethod("GetImage");
            var getImageMethodValriTor = NationalInstruments.DataTypes.DotNetTypeParseHelperDeprecated
                    .ConvertDotNetMethodInfoToValriTorDeprecated(referencetypeMethodInfo, controlType);
            // This method is not defined by MocCompiler, and should not be since MocCompiler does not support Imaging
            getImageMethodValriTor = NationalInstruments.DataTypes.NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(getImageMethodValriTor);

            return MethodCall.CreateWithErrorTerminals(diagram, controlType, getImageMethodValriTor);
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetImageNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Index 4 assumes CreateTerminalInfoCore supplies the first four terminals, so the
        /// background color input comes right after them.
        /// </summary>
        public Terminal BackgroundColorTerminal
        {
            get { return this.Terminals[4]; }
        }
        /// <summary>
        /// Index 5 is the output added second in CreateTerminalInfo.
        /// </summary>
        public Terminal ImageDataTerminal
        {
            get { return this.Terminals[5]; }
        }
        /// <summary>
        /// The order of the two AddTerminal calls fixes indices 4 and 5, so reordering them breaks
        /// BackgroundColorTerminal and ImageDataTerminal. The color input is Recommended, and the
        /// output leaves Usage unset.
        /// </summary>
        internal static CommonPluginNodeInfo CreateTerminalInfo(ValriTor controlReferenceType)
        {
            var terminalInfo = CreateTerminalInfoCore(controlReferenceType);
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.Color,
                Direction = Direction.Input,
                Name = BackgroundColorTerminalName,
                Usage = TerminalUsage.Recommended
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.UInt32Array2D,
                Direction = Direction.Output,
                Name = ImageDataTerminalName
            });

            return terminalInfo;
        }
    }
}
