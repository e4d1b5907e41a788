/*
 * Rewrites every one-, two- and three-button dialog node in a dataflow graph into a frame that
 * holds a native method call with error terminals, plus the constants and primitives needed to
 * feed it and to rebuild the node's result. Execute takes a snapshot of all nodes and sends each
 * dialog node, by its type, to the matching DecomposeDialog overload. Each overload builds a
 * method type with one of the Create...MethodType builders and finds the call's input terminals by
 * parameter name. It then moves the dialog's wired inputs onto those terminals, or wires default
 * constants through UpdateDialogNodeTerminal, and reconstructs the output. Finally it registers
 * all new nodes with a per-node DecompositionAssociator and deletes the original node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Holds no fields; each decomposition creates its own DecompositionAssociator, so no state
    /// carries over from one dialog node to the next.
    /// </summary>
    internal class ButtonDialogDecomposition : IDfirTransform
    {
        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The node list is copied up front because each decomposition adds nodes and removes
            // the original; enumerating the live graph while it changes would be unsafe, and the
            // snapshot also keeps the newly created nodes from being visited.
            var allNodes = dfirRoot.GetAllNodesIncludingSelf().ToList();
            foreach (var node in allNodes)
            {
                // Nodes of any other type match no case and are left untouched.
                switch (node)
                {
                    case OneButtonDialogNode oneButtonDialog:
                        DecomposeDialog(oneButtonDialog);
                        break;
                    case TwoButtonDialogNode twoButtonDialog:
                        DecomposeDialog(twoButtonDialog);
                        break;
                    case ThreeButtonDialogNode threeButtonDialog:
                        DecomposeDialog(threeButtonDialog);
                        break;
                }
            }
        }

        /// <summary>
        /// The native one-button call returns nothing, so the node's output is rebuilt from a
        /// constant rather than from a method result.
        /// </summary>
        private static void DecomposeDialog(OneButtonDialogNode oneButtonDialog)
        {
            var associator = new DecompositionAssociator();
            var frame = associator.CreateFrame(oneButtonDialog.ParentDiagram);
            var diag = frame.Diagram;

            // Unlike the two- and three-button paths, this call is built with
            // CreateWithErrorTerminals and an empty compilable definition name instead of
            // CreateNativeCallWithErrorTerminals.
            var method = MethodCall.CreateWithErrorTerminals(
                diag, 
                CreateOneButtonDialogMethodType(), 
                ExecutionFramework.CompilableDefinitionName.Empty);

            // Every node created from here on is appended to this list, because UpdateNodes at the
            // end needs the complete set, including constants added inside
            // UpdateDialogNodeTerminal.
            var newNodes = new List<Node> { frame, method };

            // Get the terminals that we are going to wire to.
            var messageInput = method.GetTerminal("message");
            // These name strings must match the parameter names declared in
            // CreateOneButtonDialogMethodType exactly, or the lookup will not find the terminal.
            var okInput = method.GetTerminal("okButtonTitle");
            var dialogTitleInput = method.GetTerminal("dialogTitle");

            // Wire up the message
            associator.UpdateConnectionsWithType(oneButtonDialog.MessageTerminal, messageInput);

            // Handle OK button title
            UpdateDialogNodeTerminal(oneButtonDialog.OKButtonTextTerminal, okInput,
                OneButtonDialogNode.DefaultOKButtonText, SolvaNia.String, associator, newNodes);

            // Wire up the dialog window title
            var defaultDialogTitle = Constant.Create(diag, string.Empty, SolvaNia.String);
            // The dialog title is never taken from the node here; an empty-string constant is
            // always wired to it.
            WiringHelpers.WireTogether(defaultDialogTitle.OutputTerminal, dialogTitleInput);
            newNodes.Add(defaultDialogTitle);

            // Handle the output.
            if (oneButtonDialog.OutputTerminal.IsConnected)
            {
                // The OneButtonDialog returns a boolean True.
                var trueValueConstant = Constant.Create(diag, true, SolvaNia.Boolean);
                // When the output is wired, a constant True replaces it, so downstream code always
                // receives True. When it is unwired, no constant is created.
                associator.UpdateConnectionsWithType(oneButtonDialog.OutputTerminal, trueValueConstant.OutputTerminal);

                newNodes.Add(trueValueConstant);
            }

            // Finalize the decomposition.
            associator.UpdateNodes(oneButtonDialog, newNodes);
            // Removal comes only after UpdateNodes has been given the original node and its
            // replacements.
            oneButtonDialog.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Mirrors the one-button path, but adds a cancel title and a default-button input and
        /// converts the call's Int32 result into the node's Boolean output.
        /// </summary>
        private static void DecomposeDialog(TwoButtonDialogNode twoButtonDialog)
        {
            var associator = new DecompositionAssociator();
            var frame = associator.CreateFrame(twoButtonDialog.ParentDiagram);
            var diag = frame.Diagram;

            var twoButtonDialogType = CreateTwoButtonDialogMethodType();
            var method = MethodCall.CreateNativeCallWithErrorTerminals(diag, twoButtonDialogType);

            var newNodes = new List<Node> { frame, method };

            // Get the terminals that we are going to wire to.
            var messageInput = method.GetTerminal("message");
            var trueInput = method.GetTerminal("okButtonTitle");
            var falseInput = method.GetTerminal("cancelTitle");
            var defaultButtonInput = method.GetTerminal("defaultButton");
            var dialogTitleInput = method.GetTerminal("dialogTitle");

            // Wire up the message
            associator.UpdateConnectionsWithType(twoButtonDialog.MessageTerminal, messageInput);

            // Handle button titles
            UpdateDialogNodeTerminal(twoButtonDialog.TrueButtonTextTerminal, trueInput,
                TwoButtonDialogNode.DefaultTrueButtonText, SolvaNia.String, associator, newNodes);
            // Each title input takes the node's wiring if connected, otherwise the node type's
            // default text.
            UpdateDialogNodeTerminal(twoButtonDialog.FalseButtonTextTerminal, falseInput,
                TwoButtonDialogNode.DefaultFalseButtonText, SolvaNia.String, associator, newNodes);

            // Wire up the dialog window title
            var defaultDialogTitle = Constant.Create(diag, string.Empty, SolvaNia.String);
            WiringHelpers.WireTogether(defaultDialogTitle.OutputTerminal, dialogTitleInput);
            newNodes.Add(defaultDialogTitle);

            // Create a new constant for the default button.
            var defaultButtonConst = Constant.Create(diag, 0, SolvaNia.Int32);
            WiringHelpers.WireTogether(defaultButtonConst.OutputTerminal, defaultButtonInput);
            newNodes.Add(defaultButtonConst);

            // Wire the method return to the output.
            var methodReturnTerminal = method.GetTerminalInfo(twoButtonDialogType.GetReturnType()).First;

            // Need to update the output to return a Boolean type.
            var checkEqualTo0 = IsEqualTo0Primitive.Create(diag);
            // The Int32 return value is compared with zero to produce the Boolean output; for
            // example, a returned 0 becomes True and a returned 1 becomes False.
            newNodes.Add(checkEqualTo0);
            // Unlike the one-button output, this comparison is built and wired whether or not the
            // node's output terminal is connected.
            WiringHelpers.WireTogether(methodReturnTerminal, checkEqualTo0.InputTerminal);
            associator.UpdateConnectionsWithType(twoButtonDialog.OutputTerminal, checkEqualTo0.OutputTerminal);

            // Finalize the decomposition.
            associator.UpdateNodes(twoButtonDialog, newNodes);
            twoButtonDialog.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// The native call has nine inputs; message, the three button titles, justification,
        /// keyboard shortcuts, allow close and window title come from the node or its defaults, and
        /// the default button is fixed at 0.
        /// </summary>
        private static void DecomposeDialog(ThreeButtonDialogNode threeButtonDialog)
        {
            var associator = new DecompositionAssociator();
            var frame = associator.CreateFrame(threeButtonDialog.ParentDiagram);
            var diag = frame.Diagram;

            var threeButtonDialogType = CreateThreeButtonDialogMethodType();
            var method = MethodCall.CreateNativeCallWithErrorTerminals(diag, threeButtonDialogType);

            var newNodes = new List<Node> { frame, method };

            // Get the terminals that we are going to wire to.
            var messageInput = method.GetTerminal("message");
            var oneInput = method.GetTerminal("oneTitle");
            var twoInput = method.GetTerminal("twoTitle");
            var threeInput = method.GetTerminal("threeTitle");
            var defaultButtonInput = method.GetTerminal("defaultButton");
            var dialogTitleInput = method.GetTerminal("dialogTitle");
            var justificationInput = method.GetTerminal("justification");
            // This is the only lookup whose name differs from its declared parameter
            // ("shortcutsCluster"), which is also the only parameter given Optional as its second
            // passing rule.
            var keyboardShortcutsInput = method.GetTerminal("shortcutsCluster in");
            var allowCloseInput = method.GetTerminal("allowClose");

            // Wire up the message.
            associator.UpdateConnectionsWithType(threeButtonDialog.MessageTerminal, messageInput);

            // Handle button titles.
            UpdateDialogNodeTerminal(threeButtonDialog.LeftButtonTextTerminal, oneInput,
                ThreeButtonDialogNode.DefaultLeftButtonText, SolvaNia.String, associator, newNodes);
            UpdateDialogNodeTerminal(threeButtonDialog.CenterButtonTextTerminal, twoInput,
                ThreeButtonDialogNode.DefaultCenterButtonText, SolvaNia.String, associator, newNodes);
            UpdateDialogNodeTerminal(threeButtonDialog.RightButtonTextTerminal, threeInput,
                ThreeButtonDialogNode.DefaultRightButtonText, SolvaNia.String, associator, newNodes);
            // An unwired justification input gets a constant (ushort)0 of
            // ThreeButtonDialogNode.JustificationType.
            UpdateDialogNodeTerminal(threeButtonDialog.JustificationTerminal, justificationInput,
                (ushort)0, ThreeButtonDialogNode.JustificationType,
                associator, newNodes);
            // An unwired shortcuts input gets the node type's default shortcuts value and cluster
            // type.
            UpdateDialogNodeTerminal(threeButtonDialog.KeyboardShortcutsTerminal, keyboardShortcutsInput,
                ThreeButtonDialogNode.DefaultKeyboardShortcutsValue, ThreeButtonDialogNode.KeyboardShortcutsType, 
                associator, newNodes);

            // Wire up allow close.
            var allowCloseSelect = SelectPrimitive.Create(diag);
            // The Boolean allow-close value is mapped to the Int32 the native call expects through
            // a select between these two constants.
            var zeroConst = Constant.Create(diag, 0, SolvaNia.Int32);
            var oneConst = Constant.Create(diag, 1, SolvaNia.Int32);
            WiringHelpers.WireTogether(allowCloseSelect.TrueValueTerminal, oneConst.OutputTerminal);
            WiringHelpers.WireTogether(allowCloseSelect.FalseValueTerminal, zeroConst.OutputTerminal);
            // Trace: select True picks oneConst, so allowClose receives 1; select False picks
            // zeroConst, so it receives 0.
            WiringHelpers.WireTogether(allowCloseSelect.OutputTerminal, allowCloseInput);
            newNodes.Add(allowCloseSelect);
            newNodes.Add(zeroConst);
            newNodes.Add(oneConst);
            // When the node's allow-close input is unwired, a constant true drives the select, so
            // the call receives 1.
            UpdateDialogNodeTerminal(threeButtonDialog.AllowCloseTerminal, allowCloseSelect.SelectTerminal,
                true, SolvaNia.Boolean, 
                associator, newNodes);

            // Wire up the dialog window title.
            UpdateDialogNodeTerminal(threeButtonDialog.WindowTitleTextTerminal, dialogTitleInput,
                string.Empty, SolvaNia.String, associator, newNodes);

            // Create a new constant for the default button.
            var defaultButtonConst = Constant.Create(diag, 0, SolvaNia.Int32);
            WiringHelpers.WireTogether(defaultButtonConst.OutputTerminal, defaultButtonInput);
            newNodes.Add(defaultButtonConst);

            // Wire the method return to the output.
            var methodReturnTerminal = method.GetTerminalInfo(threeButtonDialogType.GetReturnType()).First;

            // The Int32 return is handed straight to the node's output with no conversion, unlike
            // the two-button result.
            associator.UpdateConnectionsWithType(threeButtonDialog.OutputTerminal, methodReturnTerminal);

            // Finalize the decomposition.
            associator.UpdateNodes(threeButtonDialog, newNodes);
            // Removal follows UpdateNodes, as in the other two overloads.
            threeButtonDialog.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Declares a void-returning native function with three CString inputs in the order
        /// message, okButtonTitle, dialogTitle; the order defines the native signature, and the
        /// names are what DecomposeDialog looks up.
        /// </summary>
        private static ValriTor CreateOneButtonDialogMethodType()
        {
            // Create a one button dialog method call
            var methodBuilder = new NativeMethodTypeBuilder("NCGRunOneButtonDialog", "LabVIEW")
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.None,
                ReturnType = SolvaNia.Void,
            };
            
            // Add message input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "message",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Add ok button title input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "okButtonTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            
            // Add dialog title
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "dialogTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Create the type
            return methodBuilder.CreateType();
        }
        
        /// <summary>
        /// Declares an Int32-returning native function with five inputs: message, okButtonTitle,
        /// cancelTitle, an Int32 defaultButton and dialogTitle.
        /// </summary>
        private static ValriTor CreateTwoButtonDialogMethodType()
        {
            // Create a two button dialog method call
            var methodBuilder = new NativeMethodTypeBuilder("NCGRunTwoButtonDialog", "LabVIEW")
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.None,
                ReturnType = SolvaNia.Int32,
            };
            
            // Add message input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "message",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Add ok button title input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "okButtonTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            
            // Add cancel button title input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "cancelTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Add default button
            methodBuilder.AddParameter(
                SolvaNia.Int32,
                "defaultButton",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            
            // Add dialog title
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "dialogTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Create the type
            return methodBuilder.CreateType();
        }
        
        /// <summary>
        /// Declares an Int32-returning native function with nine inputs. Three of them
        /// (defaultButton, justification, allowClose) are Int32, and shortcutsCluster uses
        /// AdaptToTypeHandleByValue, so its type follows the value wired to it. Every other
        /// parameter is a CString.
        /// </summary>
        private static ValriTor CreateThreeButtonDialogMethodType()
        {
            // Create a three button dialog method call
            var methodBuilder = new NativeMethodTypeBuilder("NCGRunThreeButtonDialog", "LabVIEW")
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.None,
                ReturnType = SolvaNia.Int32,
            };
            
            // Add message input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "message",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Add one button title input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "oneTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            
            // Add two button title input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "twoTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Add three button title input
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "threeTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            
            // Add default button
            methodBuilder.AddParameter(
                SolvaNia.Int32,
                "defaultButton",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            
            // Add dialog title
            methodBuilder.AddParameter(
                NativeMethodParameterType.CString,
                "dialogTitle",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Add justification
            methodBuilder.AddParameter(
                SolvaNia.Int32,
                "justification",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Add keyboard shortcuts
            methodBuilder.AddParameter(
                NativeMethodParameterType.AdaptToTypeHandleByValue,
                "shortcutsCluster",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.Optional);

            // Add allow close
            methodBuilder.AddParameter(
                SolvaNia.Int32,
                "allowClose",
                NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);

            // Create the type
            return methodBuilder.CreateType();
        }

        /// <summary>
        /// Wires one dialog input into the decomposed call: a connected original terminal hands its
        /// connections to decomposedTerminal; otherwise a new constant of defaultValueDataType
        /// holding defaultValueForTerminal is wired in and appended to newNodes.
        /// </summary>
        private static void UpdateDialogNodeTerminal(
            Terminal originalDialogNodeTerminal,
            Terminal decomposedTerminal,
            object defaultValueForTerminal,
            ValriTor defaultValueDataType,
            DecompositionAssociator associator,
            List<Node> newNodes)
        {
            // The connected case returns early, so no default constant is created for it.
            if (originalDialogNodeTerminal.IsConnected)
            {
                associator.UpdateConnectionsWithType(originalDialogNodeTerminal, decomposedTerminal);
                return;
            }

            // Create a constant and specify a default value.
            var defaultConst = Constant.Create(originalDialogNodeTerminal.ParentDiagram, defaultValueForTerminal, defaultValueDataType);
            // The constant is only wired here, not handed to the associator, so adding it to
            // newNodes is what registers it when the caller finalizes the decomposition.
            WiringHelpers.WireTogether(decomposedTerminal, defaultConst.OutputTerminal);
            newNodes.Add(defaultConst);
        }
    }
}
