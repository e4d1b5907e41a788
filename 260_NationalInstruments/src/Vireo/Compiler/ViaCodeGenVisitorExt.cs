/*
 * Turns a set of plug-in diagram nodes into emitted instructions by overriding VisitPluginNode.
 * That override tests the node's runtime type against each supported primitive in turn and hands
 * it to a matching private visitor. Most visitors build an ordered operand list from the node's
 * terminals, using the inherited AddTerminal helpers and SelectPassTroughTerminal in/out pairs,
 * then pass it with an opcode name to Generator.Emit. The dialog visitors instead build parameter
 * locals and call Generator.EmitJavaScriptMethodCall. An unlisted node type, or an unlisted
 * timestamp unary operation, aborts compilation with TargetCompileAbortedDueToErrorException.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using static NationalInstruments.FeatureToggles.VireoTargetFeatureToggles;
namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Adds the VisitPluginNode override to ViaCodeGenVisitor; every other member is private and is
    /// reached from that dispatch chain, GenerateLocal through the dialog visitors.
    /// </summary>
    internal class ViaCodeGenVisitorExt : ViaCodeGenVisitor
    {
        /// <summary>
        /// Operands are appended in the order spreadsheet string, format string, delimiter, array,
        /// and that list order is the argument order handed to Emit. Format string and delimiter go
        /// through AddTerminalIfConnectedOrTypedLocal, each given its own terminal's DataType as
        /// the type.
        /// </summary>
        private void VisitArrayToSpreadsheetStringPrimitive(ArrayToSpreadsheetStringPrimitive arrayToSpreadsheetStringPrimitive)
        {
            var operands = new List<object>();
            AddTerminal(operands, arrayToSpreadsheetStringPrimitive.SpreadsheetStringTerminal);
            AddTerminalIfConnectedOrTypedLocal(operands, arrayToSpreadsheetStringPrimitive.FormatStringTerminal, arrayToSpreadsheetStringPrimitive.FormatStringTerminal.DataType);
            AddTerminalIfConnectedOrTypedLocal(operands, arrayToSpreadsheetStringPrimitive.DelimiterTerminal, arrayToSpreadsheetStringPrimitive.DelimiterTerminal.DataType);
            AddTerminal(operands, arrayToSpreadsheetStringPrimitive.ArrayTerminal);
            Generator.Emit("ArrayToSpreadsheetString", operands, false);
        }

        /// <summary>
        /// Mirrors the array-to-string visitor, with the string input first and the array output
        /// last. The opcode is passed exactly as written, with a lower-case first letter unlike its
        /// counterpart.
        /// </summary>
        private void VisitSpreadsheetStringToArrayPrimitive(SpreadsheetStringToArrayPrimitive spreadsheetStringToArrayPrimitive)
        {
            var operands = new List<object>();
            AddTerminal(operands, spreadsheetStringToArrayPrimitive.StringInTerminal);
            AddTerminalIfConnectedOrTypedLocal(operands, spreadsheetStringToArrayPrimitive.FormatStringTerminal, spreadsheetStringToArrayPrimitive.FormatStringTerminal.DataType);
            AddTerminalIfConnectedOrTypedLocal(operands, spreadsheetStringToArrayPrimitive.DelimiterTerminal, spreadsheetStringToArrayPrimitive.DelimiterTerminal.DataType);
            AddTerminal(operands, spreadsheetStringToArrayPrimitive.ArrayOutTerminal);
            Generator.Emit("spreadsheetStringToArray", operands, false);
        }

        private void VisitFlattenToJSONPrimitive(FlattenToJsonPrimitive flattenToJSONPrimitive)
        {
            // The ErrorIn/ErrorOut pair is resolved to one terminal before the list is built, and
            // that terminal is appended as the last operand.
            var passThroughTerminal = SelectPassTroughTerminal(flattenToJSONPrimitive.ErrorInTerminal, flattenToJSONPrimitive.ErrorOutTerminal);
            var operands = new List<object>();
            AddTerminal(operands, flattenToJSONPrimitive.ValueInTerminal);
            // The LabVIEW-extensions flag is passed with type Boolean and fallback value true.
            AddTerminalIfConnectedOrTypedLocalWithValue(operands, flattenToJSONPrimitive.EnableLabVIEWExtensionsTerminal, PFTypes.Boolean, true);
            AddTerminal(operands, flattenToJSONPrimitive.StringOutTerminal);
            AddTerminal(operands, passThroughTerminal);
            Generator.Emit("FlattenToJSON", operands, false);
        }
        /// <summary>
        /// Two pairs are resolved first: error in/out and TypeAndDefaultValue/ValueOut, so the
        /// unflattened result and its type-and-default input occupy a single operand slot. ItemPath
        /// is given a 1-D string array type. The three Boolean options carry fallbacks true, false,
        /// false in slot order.
        /// </summary>
        private void VisitUnflattenFromJSONPrimitive(UnflattenFromJsonPrimitive unflattenFromJSONPrimitive)
        {
            var passThroughTerminal = SelectPassTroughTerminal(unflattenFromJSONPrimitive.ErrorInTerminal, unflattenFromJSONPrimitive.ErrorOutTerminal);
            var unflattenedTerminal = SelectPassTroughTerminal(unflattenFromJSONPrimitive.TypeAndDefaultValueTerminal, unflattenFromJSONPrimitive.ValueOutTerminal);
            var operands = new List<object>();
            AddTerminal(operands, unflattenFromJSONPrimitive.StringInTerminal);
            AddTerminal(operands, unflattenedTerminal);
            AddTerminalIfConnectedOrTypedLocal(operands, unflattenFromJSONPrimitive.ItemPathTerminal, PFTypes.StringArray1D);
            AddTerminalIfConnectedOrTypedLocalWithValue(operands, unflattenFromJSONPrimitive.EnableLabVIEWExtensionsTerminal, PFTypes.Boolean, true);
            AddTerminalIfConnectedOrTypedLocalWithValue(operands, unflattenFromJSONPrimitive.UseDefaultForNullValuesTerminal, PFTypes.Boolean, false);
            AddTerminalIfConnectedOrTypedLocalWithValue(operands, unflattenFromJSONPrimitive.UseStrictValidationTerminal, PFTypes.Boolean, false);
            AddTerminal(operands, passThroughTerminal);
            Generator.Emit("UnflattenFromJSON", operands, false);
        }

        /// <summary>
        /// The waveform output is the first operand and is added with plain AddTerminal. Start
        /// time, delta time and Y follow in that order through AddTerminalIfConnectedOrNull.
        /// </summary>
        private void VisitBuildWaveformNode(BuildWaveformDfirImplementation buildWaveformDfirNode)
        {
            var operands = new List<object>();
            AddTerminal(operands, buildWaveformDfirNode.WaveformOut);
            AddTerminalIfConnectedOrNull(operands, buildWaveformDfirNode.StartTime);
            AddTerminalIfConnectedOrNull(operands, buildWaveformDfirNode.DeltaTime);
            AddTerminalIfConnectedOrNull(operands, buildWaveformDfirNode.YTerminal);
            Generator.Emit("AnalogWaveformBuild", operands, false);
        }

        /// <summary>
        /// Timestamp addition reuses the generic Add opcode name with the output first, so the list
        /// is [Output, X, Y].
        /// </summary>
        private void VisitTimestampAddPrimitive(TimestampAddPrimitive node)
        {
            var operands = new List<object>();
            AddTerminal(operands, node.OutputTerminal);
            AddTerminal(operands, node.XTerminal);
            AddTerminal(operands, node.YTerminal);
            Generator.Emit("Add", operands, false);
        }

        /// <summary>
        /// Same layout as the timestamp add, emitted under the generic Subtract opcode as [Output,
        /// X, Y].
        /// </summary>
        private void VisitTimestampSubtractPrimitive(TimestampSubtractPrimitive node)
        {
            var operands = new List<object>();
            AddTerminal(operands, node.OutputTerminal);
            AddTerminal(operands, node.XTerminal);
            AddTerminal(operands, node.YTerminal);
            Generator.Emit("Subtract", operands, false);
        }

        /// <summary>
        /// Builds [output, input] first, then picks an opcode from the node's concrete type.
        /// Increment and decrement append a Double constant 1 and reuse Add or Subtract.
        /// Decrementing therefore emits Subtract with [output, input, 1.0]. Conversion and the
        /// three rounding kinds keep two operands.
        /// </summary>
        private void VisitTimestampUnaryPrimitives(TimestampUnaryPrimitive node)
        {
            var operands = new List<object>();
            AddTerminal(operands, node.OutputTerminal);
            AddTerminal(operands, node.InputTerminal);

            string simplePrimOpCode;
            // The type tests run in order and the first match wins; a TimestampUnaryPrimitive
            // subtype not listed here reaches the throw below.
            if (node is TimestampConversionPrimitive)
            {
                simplePrimOpCode = "Conversion";
            }
            else if (node is TimestampDecrementPrimitive)
            {
                // Each visit defines its own Double constant; it is appended after the input so it
                // becomes the second operand of the arithmetic.
                DataBuilder operand = VIBuilder.DefineConstant(PFTypes.Double, 1);
                operands.Add(operand);
                simplePrimOpCode = "Subtract";
            }
            else if (node is TimestampIncrementPrimitive)
            {
                DataBuilder operand = VIBuilder.DefineConstant(PFTypes.Double, 1);
                operands.Add(operand);
                simplePrimOpCode = "Add";
            }
            else if (node is TimestampRoundToNearestPrimitive)
            {
                simplePrimOpCode = "Round";
            }
            else if (node is TimestampRoundTowardNegativeInfinityPrimitive)
            {
                simplePrimOpCode = "RoundDown";
            }
            else if (node is TimestampRoundTowardPositiveInfinityPrimitive)
            {
                simplePrimOpCode = "RoundUp";
            }
            else
            {
                // Besides stopping the compile, the throw keeps simplePrimOpCode definitely
                // assigned at the Emit call, which C# requires.
                throw new TargetCompileAbortedDueToErrorException("Unexpected operation on Timestamp found.");
            }
            Generator.Emit(simplePrimOpCode, operands, false);
        }

        /// <summary>
        /// Six operands are built. AddNullTerminal fills the fourth slot between IncludeSeconds and
        /// DateString, so the date and time string outputs sit in the fifth and sixth positions.
        /// </summary>
        private void VisitGetDateAndTimeStringPrimitive(GetDateAndTimeStringPrimitive getDateAndTimeStringPrimitive)
        {
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, getDateAndTimeStringPrimitive.TimestampInTerminal);
            AddTerminalIfConnectedOrNull(operands, getDateAndTimeStringPrimitive.DateFormatTerminal);
            AddTerminalIfConnectedOrNull(operands, getDateAndTimeStringPrimitive.IncludeSecondsTerminal);
            AddNullTerminal(operands);
            AddTerminalIfConnectedOrNull(operands, getDateAndTimeStringPrimitive.DateStringTerminal);
            AddTerminalIfConnectedOrNull(operands, getDateAndTimeStringPrimitive.TimeStringTerminal);
            Generator.Emit("GetDateTimeString", operands, false);
        }

        /// <summary>
        /// The reference output is the first operand and the only one added with plain AddTerminal.
        /// Size, name, create flag, created-new output and the error pair follow in that order.
        /// </summary>
        private void VisitObtainQueuePrimitive(ObtainQueuePrimitive obtainQueuePrimitive)
        {
            var passThroughTerminal = SelectPassTroughTerminal(obtainQueuePrimitive.ErrorInTerminal, obtainQueuePrimitive.ErrorOutTerminal);
            var operands = new List<object>();
            AddTerminal(operands, obtainQueuePrimitive.ReferenceOutTerminal);
            AddTerminalIfConnectedOrNull(operands, obtainQueuePrimitive.MaxNumberOfElementsTerminal);
            AddTerminalIfConnectedOrNull(operands, obtainQueuePrimitive.NameTerminal);
            AddTerminalIfConnectedOrNull(operands, obtainQueuePrimitive.CreateIfNotFoundTerminal);
            AddTerminalIfConnectedOrNull(operands, obtainQueuePrimitive.CreatedNewTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughTerminal);
            Generator.Emit("ObtainQueue", operands, false);
        }

        /// <summary>
        /// Operands are reference in, name, remaining values out, then the error pair.
        /// </summary>
        private void VisitReleaseQueuePrimitive(ReleaseQueuePrimitive releaseQueuePrimitive)
        {
            var passThroughTerminal = SelectPassTroughTerminal(releaseQueuePrimitive.ErrorInTerminal, releaseQueuePrimitive.ErrorOutTerminal);
            var operands = new List<object>();
            AddTerminal(operands, releaseQueuePrimitive.ReferenceInTerminal);
            AddTerminalIfConnectedOrNull(operands, releaseQueuePrimitive.NameTerminal);
            AddTerminalIfConnectedOrNull(operands, releaseQueuePrimitive.ValuesOutTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughTerminal);
            Generator.Emit("ReleaseQueue", operands, false);
        }

        /// <summary>
        /// Both the queue reference and the error are resolved as in/out pairs; the queue is the
        /// first of nine operands and the error is the last. Between them come the return-elements
        /// flag, size, name, pending removes, pending inserts, element count and values out.
        /// </summary>
        private void VisitGetQueueStatusPrimitive(GetQueueStatusPrimitive getQueueStatusPrimitive)
        {
            var passThroughErrorTerminal = SelectPassTroughTerminal(getQueueStatusPrimitive.ErrorInTerminal, getQueueStatusPrimitive.ErrorOutTerminal);
            var passThroughQueueTerminal = SelectPassTroughTerminal(getQueueStatusPrimitive.ReferenceInTerminal, getQueueStatusPrimitive.ReferenceOutTerminal);
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, passThroughQueueTerminal);
            AddTerminalIfConnectedOrNull(operands, getQueueStatusPrimitive.ShouldReturnElementsTerminal);
            AddTerminalIfConnectedOrNull(operands, getQueueStatusPrimitive.MaxNumberOfElementsTerminal);
            AddTerminalIfConnectedOrNull(operands, getQueueStatusPrimitive.NameTerminal);
            AddTerminalIfConnectedOrNull(operands, getQueueStatusPrimitive.NumberOfPendingRemovesTerminal);
            AddTerminalIfConnectedOrNull(operands, getQueueStatusPrimitive.NumberOfPendingInsertsTerminal);
            AddTerminalIfConnectedOrNull(operands, getQueueStatusPrimitive.NumberOfElementsTerminal);
            AddTerminalIfConnectedOrNull(operands, getQueueStatusPrimitive.ValuesOutTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughErrorTerminal);
            Generator.Emit("GetQueueStatus", operands, false);
        }

        /// <summary>
        /// Enqueue, Dequeue, PeekQueue and EnqueueFront share one five-operand layout: queue pair,
        /// element, timeout, timed-out flag, error pair. Only the element slot changes, holding an
        /// input here and ValueOut for dequeue and preview.
        /// </summary>
        private void VisitEnqueueElementPrimitive(EnqueueElementPrimitive enqueueElementPrimitive)
        {
            var passThroughErrorTerminal = SelectPassTroughTerminal(enqueueElementPrimitive.ErrorInTerminal, enqueueElementPrimitive.ErrorOutTerminal);
            var passThroughQueueTerminal = SelectPassTroughTerminal(enqueueElementPrimitive.ReferenceInTerminal, enqueueElementPrimitive.ReferenceOutTerminal);
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, passThroughQueueTerminal);
            AddTerminalIfConnectedOrNull(operands, enqueueElementPrimitive.ValueInTerminal);
            AddTerminalIfConnectedOrNull(operands, enqueueElementPrimitive.TimeoutTerminal);
            AddTerminalIfConnectedOrNull(operands, enqueueElementPrimitive.TimedOutTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughErrorTerminal);
            Generator.Emit("Enqueue", operands, false);
        }

        /// <summary>
        /// Uses the enqueue layout with the dequeued value output in the second slot.
        /// </summary>
        private void VisitDequeueElementPrimitive(DequeueElementPrimitive dequeueElementPrimitive)
        {
            var passThroughErrorTerminal = SelectPassTroughTerminal(dequeueElementPrimitive.ErrorInTerminal, dequeueElementPrimitive.ErrorOutTerminal);
            var passThroughQueueTerminal = SelectPassTroughTerminal(dequeueElementPrimitive.ReferenceInTerminal, dequeueElementPrimitive.ReferenceOutTerminal);
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, passThroughQueueTerminal);
            AddTerminalIfConnectedOrNull(operands, dequeueElementPrimitive.ValueOutTerminal);
            AddTerminalIfConnectedOrNull(operands, dequeueElementPrimitive.TimeoutTerminal);
            AddTerminalIfConnectedOrNull(operands, dequeueElementPrimitive.TimedOutTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughErrorTerminal);
            Generator.Emit("Dequeue", operands, false);
        }

        /// <summary>
        /// Same operands as dequeue; only the opcode name PeekQueue differs.
        /// </summary>
        private void VisitPreviewQueueElementPrimitive(PreviewQueueElementPrimitive previewQueueElementPrimitive)
        {
            var passThroughErrorTerminal = SelectPassTroughTerminal(previewQueueElementPrimitive.ErrorInTerminal, previewQueueElementPrimitive.ErrorOutTerminal);
            var passThroughQueueTerminal = SelectPassTroughTerminal(previewQueueElementPrimitive.ReferenceInTerminal, previewQueueElementPrimitive.ReferenceOutTerminal);
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, passThroughQueueTerminal);
            AddTerminalIfConnectedOrNull(operands, previewQueueElementPrimitive.ValueOutTerminal);
            AddTerminalIfConnectedOrNull(operands, previewQueueElementPrimitive.TimeoutTerminal);
            AddTerminalIfConnectedOrNull(operands, previewQueueElementPrimitive.TimedOutTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughErrorTerminal);
            Generator.Emit("PeekQueue", operands, false);
        }

        /// <summary>
        /// Flush has three operands: queue pair, values out, error pair.
        /// </summary>
        private void VisitFlushQueuePrimitive(FlushQueuePrimitive flushQueuePrimitive)
        {
            var passThroughErrorTerminal = SelectPassTroughTerminal(flushQueuePrimitive.ErrorInTerminal, flushQueuePrimitive.ErrorOutTerminal);
            var passThroughQueueTerminal = SelectPassTroughTerminal(flushQueuePrimitive.ReferenceInTerminal, flushQueuePrimitive.ReferenceOutTerminal);
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, passThroughQueueTerminal);
            AddTerminalIfConnectedOrNull(operands, flushQueuePrimitive.ValuesOutTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughErrorTerminal);
            Generator.Emit("FlushQueue", operands, false);
        }

        /// <summary>
        /// Identical operands to the plain enqueue visitor; only the opcode EnqueueFront differs.
        /// </summary>
        private void VisitEnqueueElementAtOppositeEndPrimitive(EnqueueElementAtOppositeEndPrimitive enqueueElementAtOppositeEndPrimitive)
        {
            var passThroughErrorTerminal = SelectPassTroughTerminal(enqueueElementAtOppositeEndPrimitive.ErrorInTerminal, enqueueElementAtOppositeEndPrimitive.ErrorOutTerminal);
            var passThroughQueueTerminal = SelectPassTroughTerminal(enqueueElementAtOppositeEndPrimitive.ReferenceInTerminal, enqueueElementAtOppositeEndPrimitive.ReferenceOutTerminal);
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, passThroughQueueTerminal);
            AddTerminalIfConnectedOrNull(operands, enqueueElementAtOppositeEndPrimitive.ValueInTerminal);
            AddTerminalIfConnectedOrNull(operands, enqueueElementAtOppositeEndPrimitive.TimeoutTerminal);
            AddTerminalIfConnectedOrNull(operands, enqueueElementAtOppositeEndPrimitive.TimedOutTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughErrorTerminal);
            Generator.Emit("EnqueueFront", operands, false);
        }

        /// <summary>
        /// Keeps the five-slot shape, but the overflowed value output and the overflowed flag take
        /// the places of timeout and timed-out.
        /// </summary>
        private void VisitLossyEnqueueElementPrimitive(LossyEnqueueElementPrimitive lossyEnqueueElementPrimitive)
        {
            var passThroughErrorTerminal = SelectPassTroughTerminal(lossyEnqueueElementPrimitive.ErrorInTerminal, lossyEnqueueElementPrimitive.ErrorOutTerminal);
            var passThroughQueueTerminal = SelectPassTroughTerminal(lossyEnqueueElementPrimitive.ReferenceInTerminal, lossyEnqueueElementPrimitive.ReferenceOutTerminal);
            var operands = new List<object>();
            AddTerminalIfConnectedOrNull(operands, passThroughQueueTerminal);
            AddTerminalIfConnectedOrNull(operands, lossyEnqueueElementPrimitive.ValueInTerminal);
            AddTerminalIfConnectedOrNull(operands, lossyEnqueueElementPrimitive.OverflowedValueOutTerminal);
            AddTerminalIfConnectedOrNull(operands, lossyEnqueueElementPrimitive.OverflowedTerminal);
            AddTerminalIfConnectedOrNull(operands, passThroughErrorTerminal);
            Generator.Emit("LossyEnqueue", operands, false);
        }

        /// <summary>
        /// Looks up the allocator stored for the node's output terminal in
        /// VIBuilder.AllocatorDictionary and emits a control-reference fetch for the node's
        /// RuntimeId. When IsPropertyNodeWithJSInvokeEnabled is false, the node produces no code
        /// and no exception.
        /// </summary>
        private void VisitWebStaticControlReferenceNode(WebStaticControlReferenceNode pluginNode)
        {
            if (IsPropertyNodeWithJSInvokeEnabled)
            {
                var typeRefAllocator = VIBuilder.AllocatorDictionary[pluginNode.OutputTerminal];
                EmitGetControlReference(typeRefAllocator, pluginNode.RuntimeId);
            }
        }

        /// <summary>
        /// Emits a OneButtonDialog JavaScript call whose result goes to the output terminal. The
        /// parameters are the message, falling back to an empty string, then the OK text, falling
        /// back to the node's default. Nothing is emitted when AreOneAndTwoButtonDialogsEnabled is
        /// false.
        /// </summary>
        private void VisitOneButtonDialog(OneButtonDialogNode oneButtonDialog)
        {
            if (AreOneAndTwoButtonDialogsEnabled)
            {
                // A new error local is defined on each visit, and the pass-through error is a null
                // builder, so each dialog call gets its own error value.
                var error = VIBuilder.DefineLocal(SolvaNia.Occurrence);    
                var passThroughError = VIBuilder.DefineNull();
                var doneTerminal = TermData(oneButtonDialog.OutputTerminal);
                // Both strings go through GenerateLocal, so neither reaches the call as a
                // constant.
                var message = GenerateLocal(oneButtonDialog.MessageTerminal, PFTypes.String, System.String.Empty);
                var okButtonText = GenerateLocal(oneButtonDialog.OKButtonTextTerminal, PFTypes.String, OneButtonDialogNode.DefaultOKButtonText);
                
                var parameters = new List<DataBuilder> { message, okButtonText };

                Generator.EmitJavaScriptMethodCall("OneButtonDialog", true, error, passThroughError, doneTerminal, parameters);
            }
        }

        /// <summary>
        /// Follows the one-button pattern with three parameters: message, true-button text,
        /// false-button text. The list order is the argument order given to
        /// EmitJavaScriptMethodCall.
        /// </summary>
        private void VisitTwoButtonDialog(TwoButtonDialogNode twoButtonDialog)
        {
            if (AreOneAndTwoButtonDialogsEnabled)
            {
                var error = VIBuilder.DefineLocal(SolvaNia.Occurrence);
                var passThroughError = VIBuilder.DefineNull();
                var result = TermData(twoButtonDialog.OutputTerminal);
                var message = GenerateLocal(twoButtonDialog.MessageTerminal, PFTypes.String, System.String.Empty);
                var trueButton = GenerateLocal(twoButtonDialog.TrueButtonTextTerminal, PFTypes.String, TwoButtonDialogNode.DefaultTrueButtonText);
                var falseButton = GenerateLocal(twoButtonDialog.FalseButtonTextTerminal, PFTypes.String, TwoButtonDialogNode.DefaultFalseButtonText);

                var parameters = new List<DataBuilder> { message, trueButton, falseButton };

                Generator.EmitJavaScriptMethodCall("TwoButtonDialog", true, error, passThroughError, result, parameters);
            }
        }

        /// <summary>
        /// Gated by IsThreeButtonDialogEnabled rather than the flag shared by the one- and
        /// two-button dialogs. Eight parameters are built, each with a fallback: empty message and
        /// title, justification 0 typed as JustificationType, the node's default button texts and
        /// shortcuts, and allow-close true.
        /// </summary>
        private void VisitThreeButtonDialog(ThreeButtonDialogNode threeButtonDialog)
        {
            if (IsThreeButtonDialogEnabled)
            {
                var error = VIBuilder.DefineLocal(SolvaNia.Occurrence);
                var passThroughError = VIBuilder.DefineNull();
                var result = TermData(threeButtonDialog.OutputTerminal);
                var message = GenerateLocal(threeButtonDialog.MessageTerminal, PFTypes.String, System.String.Empty);
                var windowTitle = GenerateLocal(threeButtonDialog.WindowTitleTextTerminal, PFTypes.String, string.Empty);
                // The cast makes the boxed default a ushort rather than an int.
                var justifyMessage = GenerateLocal(threeButtonDialog.JustificationTerminal, ThreeButtonDialogNode.JustificationType, (ushort)0);
                var leftButtonText = GenerateLocal(threeButtonDialog.LeftButtonTextTerminal, PFTypes.String, ThreeButtonDialogNode.DefaultLeftButtonText);
                var centerButtonText = GenerateLocal(threeButtonDialog.CenterButtonTextTerminal, PFTypes.String, ThreeButtonDialogNode.DefaultCenterButtonText);
                var rightButtonText = GenerateLocal(threeButtonDialog.RightButtonTextTerminal, PFTypes.String, ThreeButtonDialogNode.DefaultRightButtonText);
                var keyboardShortcuts = GenerateLocal(threeButtonDialog.KeyboardShortcutsTerminal, ThreeButtonDialogNode.KeyboardShortcutsType, ThreeButtonDialogNode.DefaultKeyboardShortcutsValue);
                var allowUserToCloseWindow = GenerateLocal(threeButtonDialog.AllowCloseTerminal, PFTypes.Boolean, true);

                // Entries are passed positionally, so inserting or reordering one shifts every
                // later argument of the call.
                var parameters = new List<DataBuilder> { message, windowTitle, justifyMessage, leftButtonText, centerButtonText, rightButtonText, keyboardShortcuts, allowUserToCloseWindow };

                Generator.EmitJavaScriptMethodCall("ThreeButtonDialog", true, error, passThroughError, result, parameters);
            }
        }

        /// <summary>
        /// Returns the data for a terminal, or the given default when it has none. The result never
        /// has Constant storage, because constants are copied into a local with the same type and
        /// value. For example, an unwired OKButtonTextTerminal yields
        /// OneButtonDialogNode.DefaultOKButtonText; if that comes back as a constant, a local holding
        /// that text is returned instead.
        /// </summary>
        private DataBuilder GenerateLocal(Terminal terminal, NationalInstruments.DataTypes.ValriTor type, object defaultValue)
        {
            var databuilder = TermData(terminal, type, defaultValue);
            //Constant databuilder canNOT be specified as javascript call parameter
            if (databuilder.StorageClass == StorageClass.Constant)
            {
                databuilder = VIBuilder.DefineLocal(databuilder.BuilderType, databuilder.Value);
            }
            return databuilder;
        }

        /// <summary>
        /// Input first and variant output second; only the output goes through
        /// AddTerminalIfConnectedOrNull.
        /// </summary>
        private void VisitToVariantPrimitive(ToVariantPrimitive node)
        {
            var operands = new List<object>();
            AddTerminal(operands, node.InputTerminal);
            AddTerminalIfConnectedOrNull(operands, node.OutputTerminal);
            Generator.Emit("DataToVariant", operands, false);
        }

        /// <summary>
        /// The error pair comes before the value output here: variant in, error, value out. Most
        /// other visitors in this class put the error last.
        /// </summary>
        private void VisitVariantToDataPrimitive(VariantToDataPrimitive node)
        {
            var operands = new List<object>();
            AddTerminal(operands, node.VariantInTerminal);
            var ptError = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
            AddTerminalIfConnectedOrNull(operands, ptError);
            AddTerminalIfConnectedOrNull(operands, node.ValueOutTerminal);
            Generator.Emit("VariantToData", operands, false);
        }

        /// <summary>
        /// GetAllAttributes selects between two opcodes with different layouts. The all-attributes
        /// form has four operands: variant pair, found, value out, error pair. The named form has
        /// five: variant pair, name, the DefaultValue/ValueOut pair, found, error pair. In the
        /// named form the value output shares a slot with the default input.
        /// </summary>
        private void VisitGetVariantAttributePrimitive(GetVariantAttributePrimitive node)
        {
            var operands = new List<object>();
            if (node.GetAllAttributes)
            {
                var ptVariant = SelectPassTroughTerminal(node.VariantInTerminal, node.VariantOutTerminal);
                AddTerminal(operands, ptVariant);
                AddTerminalIfConnectedOrNull(operands, node.FoundTerminal);
                AddTerminalIfConnectedOrNull(operands, node.ValueOutTerminal);
                var ptError = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
                AddTerminalIfConnectedOrNull(operands, ptError);
                Generator.Emit("GetVariantAttributeAll", operands, false);
            }
            else
            {
                var ptVariant = SelectPassTroughTerminal(node.VariantInTerminal, node.VariantOutTerminal);
                AddTerminal(operands, ptVariant);
                AddTerminal(operands, node.NameTerminal);
                var ptDefValueValue = SelectPassTroughTerminal(node.DefaultValueTerminal,node.ValueOutTerminal);
                AddTerminal(operands, ptDefValueValue);
                AddTerminalIfConnectedOrNull(operands, node.FoundTerminal);
                var ptError = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
                AddTerminalIfConnectedOrNull(operands, (ptError));
                Generator.Emit("GetVariantAttribute", operands, false);
            }
        }

        /// <summary>
        /// Operands are the variant in/out pair, name, new value, old value out, then the error
        /// pair.
        /// </summary>
        private void VisitSetVariantAttributePrimitive(SetVariantAttributePrimitive node)
        {
            var operands = new List<object>();
            var ptVariant = SelectPassTroughTerminal(node.VariantInTerminal, node.VariantOutTerminal);
            AddTerminal(operands, ptVariant);
            AddTerminalIfConnectedOrNull(operands, node.NameTerminal);
            AddTerminalIfConnectedOrNull(operands, node.NewValueInTerminal);
            AddTerminalIfConnectedOrNull(operands, node.OldValueOutTerminal);
            var ptError = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
            AddTerminalIfConnectedOrNull(operands, (ptError));
            Generator.Emit("SetVariantAttribute", operands, false);
        }

        /// <summary>
        /// Three operands: variant pair, name, error pair.
        /// </summary>
        private void VisitDeleteVariantAttributePrimitive(DeleteVariantAttributePrimitive node)
        {
            var operands = new List<object>();
            var ptVariant = SelectPassTroughTerminal(node.VariantInTerminal, node.VariantOutTerminal);
            AddTerminal(operands, ptVariant);
            AddTerminalIfConnectedOrNull(operands, node.NameTerminal);
            var ptError = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
            AddTerminalIfConnectedOrNull(operands, (ptError));
            Generator.Emit("DeleteVariantAttribute", operands, false);
        }

        /// <summary>
        /// Routes each plug-in node to its visitor by runtime type. The tests run top to bottom and
        /// the first match wins, so a check for a derived type must stay above any check for its
        /// base. Timestamp add and subtract are tested before TimestampUnaryPrimitive.
        /// </summary>
        protected override void VisitPluginNode(PluginNode pluginNode)
        {
            if (pluginNode is ArrayToSpreadsheetStringPrimitive)
            {
                VisitArrayToSpreadsheetStringPrimitive((ArrayToSpreadsheetStringPrimitive)pluginNode);
            }
            else if (pluginNode is SpreadsheetStringToArrayPrimitive)
            {
                VisitSpreadsheetStringToArrayPrimitive((SpreadsheetStringToArrayPrimitive)pluginNode);
            }
            else if (pluginNode is FlattenToJsonPrimitive)
            {
                VisitFlattenToJSONPrimitive((FlattenToJsonPrimitive)pluginNode);
            }
            else if (pluginNode is UnflattenFromJsonPrimitive)
            {
                VisitUnflattenFromJSONPrimitive((UnflattenFromJsonPrimitive)pluginNode);
            }
            else if (pluginNode is GetDateAndTimeStringPrimitive)
            {
                VisitGetDateAndTimeStringPrimitive((GetDateAndTimeStringPrimitive)pluginNode);
            }
            else if (pluginNode is BuildWaveformDfirImplementation)
            {
                VisitBuildWaveformNode((BuildWaveformDfirImplementation)pluginNode);
            }

            else if (pluginNode is TimestampAddPrimitive)
            {
                VisitTimestampAddPrimitive((TimestampAddPrimitive)pluginNode);
            }

            else if (pluginNode is TimestampSubtractPrimitive)
            {
                VisitTimestampSubtractPrimitive((TimestampSubtractPrimitive)pluginNode);
            }

            else if (pluginNode is TimestampUnaryPrimitive)
            {
                VisitTimestampUnaryPrimitives((TimestampUnaryPrimitive)pluginNode);
            }

            // LvQueue Apis Start here
            else if (pluginNode is ObtainQueuePrimitive)
            {
                VisitObtainQueuePrimitive((ObtainQueuePrimitive)pluginNode);
            }
            else if (pluginNode is ReleaseQueuePrimitive)
            {
                VisitReleaseQueuePrimitive((ReleaseQueuePrimitive)pluginNode);
            }
            else if (pluginNode is GetQueueStatusPrimitive)
            {
                VisitGetQueueStatusPrimitive((GetQueueStatusPrimitive)pluginNode);
            }
            else if (pluginNode is EnqueueElementPrimitive)
            {
                VisitEnqueueElementPrimitive((EnqueueElementPrimitive)pluginNode);
            }
            else if (pluginNode is DequeueElementPrimitive)
            {
                VisitDequeueElementPrimitive((DequeueElementPrimitive)pluginNode);
            }
            else if (pluginNode is PreviewQueueElementPrimitive)
            {
                VisitPreviewQueueElementPrimitive((PreviewQueueElementPrimitive)pluginNode);
            }
            else if (pluginNode is FlushQueuePrimitive)
            {
                VisitFlushQueuePrimitive((FlushQueuePrimitive)pluginNode);
            }
            else if (pluginNode is EnqueueElementAtOppositeEndPrimitive)
            {
                VisitEnqueueElementAtOppositeEndPrimitive((EnqueueElementAtOppositeEndPrimitive)pluginNode);
            }
            else if (pluginNode is LossyEnqueueElementPrimitive)
            {
                VisitLossyEnqueueElementPrimitive((LossyEnqueueElementPrimitive)pluginNode);
            }
            // LvQueue Apis End here
            else if (pluginNode is WebStaticControlReferenceNode)
            {
                VisitWebStaticControlReferenceNode((WebStaticControlReferenceNode)pluginNode);
            }
            else if (pluginNode is OneButtonDialogNode)
            {
                VisitOneButtonDialog((OneButtonDialogNode)pluginNode);
            }

            else if (pluginNode is TwoButtonDialogNode)
            {
                VisitTwoButtonDialog((TwoButtonDialogNode)pluginNode);
            }

            else if (pluginNode is ThreeButtonDialogNode)
            {
                VisitThreeButtonDialog((ThreeButtonDialogNode)pluginNode);
            }
            else if (pluginNode is ToVariantPrimitive)
            {
                VisitToVariantPrimitive((ToVariantPrimitive)pluginNode);
            }
            else if (pluginNode is VariantToDataPrimitive)
            {
                VisitVariantToDataPrimitive((VariantToDataPrimitive)pluginNode);
            }
            else if (pluginNode is GetVariantAttributePrimitive)
            {
                VisitGetVariantAttributePrimitive((GetVariantAttributePrimitive)pluginNode);
            }
            else if (pluginNode is SetVariantAttributePrimitive)
            {
                VisitSetVariantAttributePrimitive((SetVariantAttributePrimitive)pluginNode);
            }
            else if (pluginNode is DeleteVariantAttributePrimitive)
            {
                VisitDeleteVariantAttributePrimitive((DeleteVariantAttributePrimitive)pluginNode);
            }
            else
            {
                // A plug-in node type not matched above aborts the target compile instead of being
                // skipped.
                throw new TargetCompileAbortedDueToErrorException("Unexpected node found.");
            }
        }

    }
}
