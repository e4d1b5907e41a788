/*
 * Assigns data types to the terminals of individual dataflow nodes and structure border nodes
 * during type propagation, with one NodeVisitor override per node kind. Most visitors pull types
 * from connected upstream terminals and replace missing or unusable input types with defaults from
 * Target. They fix index, count and error terminals to SolvaNia.Int32 and SolvaNia.Error, and post
 * user messages on the node. Loop and feedback visitors act on the TypePropPhase of their
 * structure or diagram, and use CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp to revisit a
 * paired node when a value it reads has changed. Write posers read the terminal types their read
 * poser has already set, so the read side's types must be current first.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    ///<summary>
    ///User functions visitor that annotates Dfir constructs with types.
    ///</summary>
    public partial class InternalTypePropagationVisitor : NodeVisitor
    {
        #region Feedback Nodes

        /// <summary>
        /// This visitor does for the Feedback Output node and its tunnels what TypePropagationTraversal already did for the Feedback Input node and its tunnels.
        /// </summary>
        protected override void VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode)
        {
            // The phase decides the path below: during FirstIteration the output follows the
            // initializer, and in any later phase the final type is settled and written back to
            // the input node.
            TypePropPhase typePropPhase = GetDiagramTypePropPhase(feedbackOutputNode);
            Terminal outputInitializerTerminal = feedbackOutputNode.InitializationTerminalReference;
            // EphemeralVoid stays the result in the first iteration when the initializer has no
            // sourced wire. In later phases it is always replaced below.
            ValriTor finalType = SemanticAnalysisTools.EphemeralVoid;

            bool isWiredWithSourcedWire = SemanticAnalysisTools.IsWiredWithSourcedWire(outputInitializerTerminal);
            if (isWiredWithSourcedWire)
            {
                // Maybe the finalType is omitted because of type Propagation, so we are pulling type here
                SemanticAnalysisTools.PullInputType(outputInitializerTerminal);
                // The second argument is true for every phase except FirstIteration.
                finalType = GetFeedbackTypeFromInitializationTerminal(feedbackOutputNode.InputNode, (typePropPhase != TypePropPhase.FirstIteration));
            }
            else if (!outputInitializerTerminal.IsConnected)
            {
                // Only a fully unconnected initializer is forced to SolvaNia.Void. A terminal that
                // is connected without a sourced wire keeps its current type.
                SetFeedbackInitializationTerminalType(feedbackOutputNode.InputNode, SolvaNia.Void);
            }

            if (typePropPhase == TypePropPhase.FirstIteration)
            {
                // Resetting the output's change count at the start of cycle resolution lets later
                // changes to the first iteration value count afresh.
                TypeCycleElement.ResetChangeCount(feedbackOutputNode.OutputTerminal);

                // The first time we visit this node, we will potentially
                // change our output based upon changes to the input.
                finalType = TypeConversion.RecursiveConvert(finalType, _makeFloatingPointEphemeralTypeConverter);
            }
            else
            {
                // Any source sides will already be at a fixpoint.  We don't want to mess with them
                // And apply FixedPoint and Signed/Unsigned to the DFIR from here.
                if (isWiredWithSourcedWire)
                {
                    // The feedback terminal's current type is the target that the initializer type
                    // is widened toward.
                    Terminal feedbackTerminal = feedbackOutputNode.InputNode.FeedbackTerminal;
                    // We like to avoid the unsigned / signed conversions for arrays,
                    // since it likely isn't what the user wants to do during cycle resolution.
                    var finalTypeWithoutSignedUnsigned = feedbackTerminal.DataType.IsArray()
                                  && finalType.IsArray()
                                  && feedbackOutputNode.OutputTerminal.DataType.IsScalar()
                        ? finalType
                        : WidenVisitor.Widen(finalType, feedbackTerminal.DataType, out _);
                    // With no desired output limits, FixedPointOutputLimits.None is used. Apply
                    // receives both the widened type and the unwidened initializer type, together
                    // with the feedback terminal type and the node's fixed-point parameters.
                    finalType = (feedbackOutputNode.OutputTerminal.GetDesiredOutputLimits() ?? FixedPointOutputLimits.None)
                        .Apply(finalTypeWithoutSignedUnsigned, finalType, feedbackTerminal.DataType, feedbackOutputNode.GetFixedPointParameters());
                }
                else
                {
                    // Without a sourced initializer, the final type is whatever the feedback
                    // terminal already carries.
                    finalType = feedbackOutputNode.InputNode.FeedbackTerminal.DataType;
                }

                // The settled type is written both as the initialization terminal type and as the
                // input node's recorded final type, so both sides of the feedback pair agree.
                SetFeedbackInitializationTerminalType(feedbackOutputNode.InputNode, finalType);
                SetFeedbackNodeFinalType(feedbackOutputNode.InputNode, finalType);
            }

            // we only need to mark something dirty if our output has changed.
            ValriTor routingType = GetFeedbackNodeFinalType(feedbackOutputNode);
            // This comparison must run before the recorded final type and the output terminal are
            // overwritten below. If no final type has been recorded for the output node yet, the
            // output terminal's current type is compared instead.
            bool routingSomethingChanged = !routingType.IsUnset() ? routingType != finalType : feedbackOutputNode.OutputTerminal.DataType != finalType;

            if (typePropPhase != TypePropPhase.FirstIteration)
            {
                // A final type is recorded for the output node only after the first iteration, so
                // a first-pass result is never taken as final.
                SetFeedbackNodeFinalType(feedbackOutputNode, finalType);
            }

            feedbackOutputNode.OutputTerminal.DataType = finalType;

            // Only mark the node as dirty if our own output has changed.
            if (routingSomethingChanged)
            {
                // It is the paired input node that is queued again, because it consumes the
                // changed output type.
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(feedbackOutputNode.InputNode);
            }
        }

        #endregion Feedback Nodes

        #region For Loop structure

        protected override async Task VisitForLoopAsync(ForLoop forLoop)
        {
            // Contents are visited first, so the tunnels' auto-indexing state is current before
            // the loop limit check.
            await VisitStructureAsync(forLoop);
            ForLoopTypePropCore(forLoop);
        }

        internal void ForLoopTypePropCore(ForLoop forLoop)
        {
            // Add message if loop max is not connected, and there are no auto-indexed inputs.
            bool addLoopFiniteMessage = !forLoop.LoopMax.OuterTerminal.IsConnected;
            // Any auto-indexed input tunnel gives the loop a count, so the missing-limit message
            // is suppressed even when LoopMax is unwired.
            if (addLoopFiniteMessage && forLoop.Tunnels.Any(tunnel => BorderNode.IsInput(tunnel) && tunnel.IsAutoIndexed))
            {
                addLoopFiniteMessage = false;
            }

            if (addLoopFiniteMessage)
            {
                forLoop.SetDfirMessage(StructureSpecificUserMessages.NoLoopLimit);
            }
        }

        #endregion For Loop structure

        #region Node Visitors

        /// <summary>
        /// Visits a format into string node for type propagation.
        /// </summary>
        /// <param name="formatIntoStringNode">The node being visited for type propagation.</param>
        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            // The format string, the initial string and the output are always strings, and both
            // error terminals are always errors. Only the element terminals depend on the wiring,
            // and they are left to the helper with Target.
            formatIntoStringNode.FormatStringTerminal.DataType = SolvaNia.String;
            formatIntoStringNode.InitialStringTerminal.DataType = SolvaNia.String;
            formatIntoStringNode.StringOutTerminal.DataType = SolvaNia.String;
            formatIntoStringNode.ErrorInTerminal.DataType = SolvaNia.Error;
            formatIntoStringNode.ErrorOutTerminal.DataType = SolvaNia.Error;
            FormatIntoHelper.TypePropElementTerminals(formatIntoStringNode, this.Target);
        }

        /// <summary>
        /// Sets the data type of the output terminal of a <see cref="InitializeArrayNode"/>.
        /// </summary>
        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            // Upstream types must be pulled before the value terminal's type is inspected.
            SemanticAnalysisTools.PullInputTypes(initializeArrayNode);

            var valueType = initializeArrayNode.ValueInTerminal.DataType;

            // An unwired, void or array-typed value is replaced with the default numeric type, and
            // its ephemeral status is kept. For example, an ephemeral void value becomes the
            // ephemeral default type.
            if (!SemanticAnalysisTools.TestRequiredTerminalConnected(initializeArrayNode.ValueInTerminal) ||
                valueType.IsVoid() ||
                valueType.IsArray())
            {
                var defaultType = Target.GetDefaultNumericType(initializeArrayNode.InputTerminals.First(), _DefaultArrayNodeBaseType);
                // Unwired value needs a type for an ArrayType; scalars don't require a type (but it won't hurt if we set the type)
                valueType = valueType.IsEphemeral() ? defaultType.MakeEphemeral() : defaultType;
                initializeArrayNode.ValueInTerminal.DataType = valueType;
            }

            // Both flags stay true only when there are no sizing terminals. They are both false
            // exactly when the sizing inputs are partly wired.
            bool noneAreWired = true, noneAreNotWired = true;

            foreach (var terminal in initializeArrayNode.Terminals)
            {
                // The loop skips outputs and the value input. Every remaining input is a dimension
                // size and is typed SolvaNia.Int32, whether it is wired or not.
                if (!terminal.IsInput || ReferenceEquals(terminal, initializeArrayNode.ValueInTerminal))
                {
                    continue;
                }

                terminal.DataType = SolvaNia.Int32;
                if (terminal.IsConnected)
                {
                    noneAreWired = false;
                }
                else
                {
                    noneAreNotWired = false;
                }
            }

            // Required-terminal checks run only for mixed wiring. For example, with three size
            // terminals and one wired, both flags are false, so every terminal is tested.
            if (!(noneAreWired || noneAreNotWired))
            {
                // We want to ensure that the user wires up all terminals if they wire up at least one of the sizing terminals
                SemanticAnalysisTools.TestRequiredTerminalsConnected(initializeArrayNode.Terminals);
            }

            ArraySizeInferenceHelper.InferSizeAndFinalizeType(initializeArrayNode, valueType, MaximumInferredFixedSizeArraySize, CallingSemanticAnalyzer.TerminalConstraintProvider);
        }

        #region In Place Element Structure

        protected override Task VisitInPlaceElementStructureAsync(InPlaceElementStructure inPlaceElementStructure)
        {
            return VisitStructureAsync(inPlaceElementStructure);
        }

        #endregion

        #region DVRs

        /// <summary>
        /// Sets the data types of the terminals of a <see cref="DataValueReferenceReadPoser"/>.
        /// </summary>
        /// <param name="dataValueReferenceReadPoser">visited Dfir read poser node</param>
        protected override void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
            // Pulling first makes the outer terminal hold the connected reference's type before it
            // is checked.
            SemanticAnalysisTools.PullInputTypes(dataValueReferenceReadPoser);
            var outTerminal = dataValueReferenceReadPoser.GetOuterTerminal(0);
            var outType = outTerminal.DataType;

            // The type falls back to a reference to Double when the outer terminal is unwired, is
            // not a data value reference of either kind, or has a malformed element type.
            if (!outTerminal.IsConnected
                || !(outType.IsDataValueReference() || outType.IsExternalDataValueReference())
                || outType.GetElementType().IsMalformedType())
            {
                outTerminal.DataType = PFTypes.MakeDataValueReference(SolvaNia.Double);
            }
            else
            {
                // A valid reference keeps its type with any type definition removed.
                dataValueReferenceReadPoser.GetOuterTerminal(0).DataType = outType.GetUnderlyingTypeIfTypeDefinition();
            }

            // The inner value terminal takes the element type of the outer reference, and the
            // second inner terminal is always an error.
            dataValueReferenceReadPoser.GetInnerTerminal(0, 0).DataType = outTerminal.DataType.GetElementType();
            dataValueReferenceReadPoser.GetInnerTerminal(0, 1).DataType = SolvaNia.Error;

            // The connection test runs after the fallback type is set, so an unwired reference
            // still leaves typed terminals along with its message.
            SemanticAnalysisTools.TestRequiredTerminalConnected(outTerminal);
        }

        /// <summary>
        /// Sets the data types of the terminals of a <see cref="DataValueReferenceWritePoser"/>.
        /// </summary>
        /// <param name="dataValueReferenceWritePoser">visited Dfir write poser node</param>
        protected override void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            // propagate DVR input type to value output type (written by previous node)
            ValriTor readPoserOutType = dataValueReferenceWritePoser.ReadPoser.GetOuterTerminal(0).DataType;

            // if type of DVR input tunnel isn't compatible with new input value, don't try to change the DVR type. New input will return error.
            if (readPoserOutType.IsDataValueReference() || readPoserOutType.IsExternalDataValueReference())
            {
                // The inner value terminal takes the element type from the read poser's outer
                // terminal. This matches the Double fallback that the read poser visitor sets.
                dataValueReferenceWritePoser.GetInnerTerminal(0, 0).DataType = readPoserOutType.GetElementType();
            }
            else
            {
                // This Double also matches the read poser's fallback element type.
                dataValueReferenceWritePoser.GetInnerTerminal(0, 0).DataType = SolvaNia.Double;
            }

            ValriTor innerValueType = dataValueReferenceWritePoser.GetInnerTerminal(0, 0).DataType;
            // The output reference is rebuilt from the inner value type and keeps the read poser's
            // kind, external or regular.
            dataValueReferenceWritePoser.GetOuterTerminal(0).DataType = readPoserOutType.IsExternalDataValueReference()
                ? innerValueType.MakeExternalDataValueReference()
                : innerValueType.MakeDataValueReference();

            dataValueReferenceWritePoser.GetOuterTerminal(1).DataType = SolvaNia.Error;

            // Only the inner value terminal is tested for connection here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(dataValueReferenceWritePoser.GetInnerTerminal(0, 0));
        }

        #endregion

        /// <summary>
        /// Sets the data type of the output terminals of a <see cref="ArrayIndexReplaceReadPoser"/>.
        /// </summary>
        protected override void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            var arrayInTerminal = arrayIndexReplaceReadPoser.ArrayInTerminal;
            // The type before pulling is kept so that a change can be detected.
            var oldType = arrayInTerminal.DataType;
            SemanticAnalysisTools.PullInputType(arrayInTerminal);
            if (oldType != arrayInTerminal.DataType)
            {
                // The write poser copies its array type from this terminal, so it needs another
                // visit whenever this type changes.
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(arrayIndexReplaceReadPoser.WritePoser);
            }

            var indexType = SolvaNia.Int32;
            var dimensions = arrayIndexReplaceReadPoser.NumberOfDimensions;
            // When the array input fails the check, it gets a default array type. A connected
            // array keeps its own rank, and anything else uses this node's dimension count.
            if (!ArrayInputCheck(arrayInTerminal, dimensions))
            {
                var defaultType = Target.GetDefaultNumericType(arrayInTerminal, _DefaultArrayNodeBaseType);

                // Unwired element needs a type for an ArrayType; scalars don't require a type (but it won't hurt if we set the type)
                if (arrayInTerminal.DataType.IsEphemeral())
                {
                    defaultType = defaultType.MakeEphemeral();
                }
                var arrayType = defaultType.MakeArrayUsingEphemeral(arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray() ? arrayInTerminal.DataType.GetRank() : dimensions);
                arrayInTerminal.DataType = arrayType;
            }

            // UpdateFromArrayTerminal can leave NumberOfDimensions different from
            // NumberOfValidDimensions. That mismatch is reported as a message instead of
            // disconnecting wires.
            arrayIndexReplaceReadPoser.UpdateFromArrayTerminal();
            if (arrayIndexReplaceReadPoser.NumberOfDimensions != arrayIndexReplaceReadPoser.NumberOfValidDimensions)
            {
                // Error during type propagation because when wired dynamically it wouldn't be very helpful
                // to disconnect a value and cause the diagram to break
                arrayIndexReplaceReadPoser.SetDfirMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            var elementType = arrayInTerminal.DataType.GetElementTypeUsingEphemeral();

            var numberOfChunks = arrayIndexReplaceReadPoser.NumberOfChunks;
            var numberOfDimensions = arrayIndexReplaceReadPoser.NumberOfDimensions;
            // Each chunk has one index terminal per dimension and one element output. For example,
            // two chunks on a 2D array give four Int32 index terminals and two element outputs.
            for (var chunk = 0; chunk < numberOfChunks; chunk++)
            {
                for (var dimension = 0; dimension < numberOfDimensions; dimension++)
                {
                    arrayIndexReplaceReadPoser.GetIndexTerminal(chunk, dimension).DataType = indexType;
                    SemanticAnalysisTools.TestRequiredTerminalConnected(
                        arrayIndexReplaceReadPoser.GetIndexTerminal(chunk, dimension));
                }

                arrayIndexReplaceReadPoser.GetElementOutTerminal(chunk).DataType = elementType;
            }
        }

        /// <summary>
        /// Sets the data type of the output terminal of a <see cref="ArrayIndexReplaceWritePoser"/>.
        /// </summary>
        protected override void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            // Types are not pulled here. The array type always comes from the read poser's input
            // terminal, which its own visitor has already resolved.
            var arrayType = arrayIndexReplaceWritePoser.ReadPoser.ArrayInTerminal.DataType;
            arrayIndexReplaceWritePoser.ArrayOutTerminal.DataType = arrayType;

            arrayIndexReplaceWritePoser.UpdateFromArrayTerminal();

            if (arrayIndexReplaceWritePoser.NumberOfDimensions != arrayIndexReplaceWritePoser.NumberOfValidDimensions)
            {
                // Error during type propagation because when wired dynamically it wouldn't be very helpful
                // to disconnect a value and cause the diagram to break
                arrayIndexReplaceWritePoser.SetDfirMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            var elementType = arrayType.GetElementTypeUsingEphemeral();

            var indexType = SolvaNia.Int32;
            var numberOfChunks = arrayIndexReplaceWritePoser.NumberOfChunks;
            var numberOfDimensions = arrayIndexReplaceWritePoser.NumberOfDimensions;
            for (var chunk = 0; chunk < numberOfChunks; chunk++)
            {
                for (var dimension = 0; dimension < numberOfDimensions; dimension++)
                {
                    arrayIndexReplaceWritePoser.GetIndexTerminal(chunk, dimension).DataType = indexType;
                }

                arrayIndexReplaceWritePoser.GetElementInTerminal(chunk).DataType = elementType;
                // Only the element inputs are tested for connection in this visitor.
                SemanticAnalysisTools.TestRequiredTerminalConnected(arrayIndexReplaceWritePoser.GetElementInTerminal(chunk));
            }
        }

        /// <summary>
        /// Sets the data type of the output terminal of a <see cref="InsertIntoArrayNode"/>.
        /// </summary>
        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            var arrayTerminal = insertIntoArrayNode.ArrayInTerminal;

            SemanticAnalysisTools.PullInputTypes(insertIntoArrayNode);

            var defaultDimension = insertIntoArrayNode.NumberOfDimensions;
            // Three conditions trigger a reset: the array input fails the check, the connected
            // source is not an array, or the input is ephemeral. For an array, ephemeral status is
            // judged by its element type. For anything else, it is judged by the type itself.
            bool noWiredArray = !ArrayInputCheck(arrayTerminal, defaultDimension);
            bool notArrayType = (arrayTerminal.IsConnected && !arrayTerminal.ConnectedTerminal.DataType.IsArray());
            bool inputArrayIsEphemeral = arrayTerminal.DataType.IsArray() ? (arrayTerminal.DataType.GetElementTypeUsingEphemeral()).IsEphemeral() : arrayTerminal.DataType.IsEphemeral();
            if (noWiredArray || notArrayType || inputArrayIsEphemeral)
            {
                // The helper rebuilds the array input type from the wired elements, or from a
                // default.
                InsertIntoArrayNodeResetInvalidInputArray(insertIntoArrayNode, noWiredArray, arrayTerminal, inputArrayIsEphemeral, defaultDimension);
            }

            // This update can change the valid dimension count, so the mismatch check must follow
            // it.
            insertIntoArrayNode.UpdateFromArrayTerminal();
            if (insertIntoArrayNode.NumberOfDimensions != insertIntoArrayNode.NumberOfValidDimensions)
            {
                // Error during type propagation because when wired dynamically it wouldn't be very helpful
                // to disconnect a value and cause the diagram to break
                insertIntoArrayNode.SetDfirMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            var type = arrayTerminal.DataType;
            var elementType = type.GetElementTypeUsingEphemeral();
            var rank = type.GetRank();
            // Elements may be inserted either as arrays of the same rank or as arrays one rank
            // lower. For a 2D input, constraintRank is 1.
            var constraintRank = rank - 1;

            var indexType = SolvaNia.Int32;
            var connectedIndexes = 0;
            // Every index terminal is typed SolvaNia.Int32 while the loop counts the wired ones.
            // Wiring more than one index produces a message.
            for (int i = 0; i < insertIntoArrayNode.NumberOfDimensions; i++)
            {
                var indexTerminal = insertIntoArrayNode.GetIndexTerminal(i);
                if (indexTerminal.IsConnected)
                {
                    connectedIndexes++;
                }

                indexTerminal.DataType = indexType;
            }

            if (connectedIndexes > 1)
            {
                insertIntoArrayNode.SetDfirMessage(ArrayNodeSpecificUserMessages.MoreThanOneIndexIsWired);
            }

            // No matter what, we are going to create a type in between with the correct element types and correct ephemeral status.
            var constraintType = elementType.MakeArrayUsingEphemeral(constraintRank);
            var defaultType = type;
            for (int i = 0; i < insertIntoArrayNode.NumberOfElements; i++)
            {
                var element = insertIntoArrayNode.GetElementInTerminal(i);
                SemanticAnalysisTools.TestRequiredTerminalConnected(element);
                // An element of the input's rank keeps its type when the element types match.
                // Otherwise a fixed-size array keeps its sizes with the new element type, and any
                // other array takes the whole input array type.
                if (element.DataType.IsArray() && element.DataType.GetRank() == rank)
                {
                    if (element.DataType.GetElementTypeUsingEphemeral().Equals(elementType) == false)
                    {
                        element.DataType = element.DataType.IsFixedSizeArray()
                            ? elementType.MakeArrayUsingEphemeral(element.DataType.GetRankSizes().ToArray())
                            : defaultType;
                    }
                    // otherwise it's correct already
                }
                else if (element.DataType.IsFixedSizeArray() && element.DataType.GetRank() == constraintRank)
                {
                    element.DataType = elementType.MakeArrayUsingEphemeral(element.DataType.GetRankSizes().ToArray());
                }
                else
                {
                    // Every other element, including any variable-size array one rank lower, is
                    // forced to the rank-minus-one constraint type.
                    element.DataType = constraintType;
                }
            }

            ArraySizeInferenceHelper.InferSizeAndFinalizeType(insertIntoArrayNode, MaximumInferredFixedSizeArraySize, CallingSemanticAnalyzer.TerminalConstraintProvider);
            // The output type is set from the array input, and the helper is given the input
            // terminal for type definitions.
            SemanticAnalysisTools.UpdateOutputRespectingTypedef(insertIntoArrayNode.ArrayOutTerminal, insertIntoArrayNode.ArrayInTerminal.ToEnumerable());
        }

        /// <summary>
        /// Resets the type of an invalid or unwired array input of a <see cref="InsertIntoArrayNode"/>.
        /// </summary>
        private void InsertIntoArrayNodeResetInvalidInputArray(InsertIntoArrayNode insertIntoArrayNode, bool noWiredArray, Terminal arrayInTerminal, bool isEphemeral, int defaultDimension)
        {
            // Accumulation starts from Void when no array is wired. Otherwise it starts from the
            // current input element type.
            ValriTor element = noWiredArray ? SolvaNia.Void : arrayInTerminal.DataType.GetElementTypeUsingEphemeral();

            for (int i = 0; i < insertIntoArrayNode.NumberOfElements; i++)
            {
                var elementTerminal = insertIntoArrayNode.GetElementInTerminal(i);
                // Only elements on sourced wires contribute, by widening. An array element
                // contributes its element type, and a scalar contributes itself.
                if (SemanticAnalysisTools.IsWiredWithSourcedWire(elementTerminal))
                {
                    var elementType = elementTerminal.DataType.IsArray() ? elementTerminal.DataType.GetElementTypeUsingEphemeral() : elementTerminal.DataType;
                    element = SemanticAnalysisTools.Widen(element, elementType);
                }
            }

            // If nothing contributed, the default numeric type relative to the array terminal is
            // used. It is made ephemeral when the input was ephemeral.
            if (element.IsVoid())
            {
                var defaultType = Target.GetDefaultNumericType(arrayInTerminal, _DefaultArrayNodeBaseType);
                element = isEphemeral ? defaultType.MakeEphemeral() : defaultType;
            }

            // A fixed-size input keeps its sizes around the new element type. Otherwise a
            // connected array keeps its rank, and anything else uses defaultDimension.
            var constraintType = arrayInTerminal.DataType.IsFixedSizeArray()
                ? element.MakeArrayUsingEphemeral(arrayInTerminal.DataType.GetRankSizes().ToArray())
                : element.MakeArrayUsingEphemeral(arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray()
                    ? arrayInTerminal.DataType.GetRank()
                    : defaultDimension);

            arrayInTerminal.DataType = constraintType;
        }

        /// <summary>
        /// Works for one or more inputs and creates an output array with the same type.
        /// </summary>
        protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            SemanticAnalysisTools.PullInputTypes(interleaveArrayNode);

            // Every input is required to be connected before types are combined.
            SemanticAnalysisTools.TestRequiredTerminalsConnected(interleaveArrayNode.InputTerminals);
            ValriTor arrayElementType = SolvaNia.Void;
            bool anyAreEphemeral = false;
            foreach (var terminal in interleaveArrayNode.InputTerminals)
            {
                var terminalType = terminal.DataType;
                if (SemanticAnalysisTools.IsWiredWithSourcedWire(terminal))
                {
                    // Only sourced one-dimensional arrays contribute to the widened element type.
                    // Any sourced input that is ephemeral, even one that is not a 1D array, marks
                    // the result ephemeral.
                    if (terminalType.IsArray() && terminalType.GetRank() == 1)
                    {
                        arrayElementType = SemanticAnalysisTools.Widen(arrayElementType, terminalType.GetElementTypeUsingEphemeral());
                    }
                    if (terminalType.IsEphemeral())
                    {
                        anyAreEphemeral = true;
                    }
                }
            }

            // Make our element type if it doesn't already have one
            if (arrayElementType.IsVoid())
            {
                // First() requires at least one input terminal, and it throws on an empty
                // sequence. The default type is chosen relative to that first terminal.
                var defaultType = Target.GetDefaultNumericType(interleaveArrayNode.InputTerminals.First(), _DefaultArrayNodeBaseType);
                arrayElementType = anyAreEphemeral ? defaultType.MakeEphemeral() : defaultType;
            }

            ArraySizeInferenceHelper.InferSizeAndFinalizeType(interleaveArrayNode, arrayElementType, MaximumInferredFixedSizeArraySize, CallingSemanticAnalyzer.TerminalConstraintProvider);
        }

        #region Left Shift Register

        protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            bool setNextIterationValues = false;
            ValriTor lslrFinalType = SolvaNia.Void, inputLslrType = SolvaNia.Void;
            // The structure phase controls when shift register types may change.
            var phase = GetStructureTypePropPhase(leftShiftRegister);
            switch (phase)
            {
                case TypePropPhase.FirstIteration:
                    // First iteration
                    ValriTor finalType = SemanticAnalysisTools.EphemeralVoid;
                    // Upstream types are pulled, and every input terminal on a sourced wire is
                    // widened into the first iteration type, starting from EphemeralVoid.
                    SemanticAnalysisTools.PullInputTypes(leftShiftRegister);

                    foreach (var terminal in leftShiftRegister.InputTerminals)
                    {
                        if (SemanticAnalysisTools.IsWiredWithSourcedWire(terminal))
                        {
                            finalType = SemanticAnalysisTools.Widen(finalType, terminal.DataType);
                        }
                    }

                    setNextIterationValues = true;
                    // Input terminals keep the widened type. Outputs get the floating-point
                    // ephemeral conversion, the same treatment the feedback output applies in its
                    // first iteration.
                    inputLslrType = finalType;
                    lslrFinalType = TypeConversion.RecursiveConvert(finalType, _makeFloatingPointEphemeralTypeConverter);

                    #region Changes to first iteration values should dirty shift registers

                    // Change counts are reset on the outputs, so changes to first iteration values
                    // can dirty the shift registers again.
                    leftShiftRegister.OutputTerminals.ForEach(TypeCycleElement.ResetChangeCount);

                    #endregion
                    break;
                case TypePropPhase.NextIterationStart:
                    // Next iteration
                    setNextIterationValues = true;
                    // From the next iteration start, inputs and outputs all take the type of the
                    // paired right shift register's inner terminal, which carries the loop-back
                    // value.
                    inputLslrType = leftShiftRegister.AssociatedRightShiftRegister.InnerTerminal.DataType;
                    lslrFinalType = inputLslrType;
                    break;
                case TypePropPhase.StructureDone:
                    // Once the structure is done, the terminals are left untouched.
                    break;
                default:
                    // Any other phase only queues this node again, and no types are set.
                    CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(leftShiftRegister);
                    break;
            }

            if (setNextIterationValues)
            {
                // The paired right shift register is queued whenever these terminals are retyped,
                // because it depends on the types set here.
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(leftShiftRegister.AssociatedRightShiftRegister);
                foreach (var terminal in leftShiftRegister.Terminals)
                {
                    terminal.DataType = terminal.IsInput ? inputLslrType : lslrFinalType;
                }
            }
        }

        #endregion Left Shift Register

        #region Loop Condition/Iteration/Max

        protected override void VisitLoopCondition(LoopCondition loopCondition)
        {
            var phase = GetStructureTypePropPhase(loopCondition);
            switch (phase)
            {
                // Use PullInputs and not PullInputType (non-plural) because we might be connected to
                // a tunnel type (DVR) which might provide additional details for our implicit conversions.
                case TypePropPhase.IterationEnd:
                    SemanticAnalysisTools.PullInputTypes(loopCondition);
                    Terminal inTerm = loopCondition.InputTerminal;
                    // In Infinite mode, the terminal is marked required. A connected terminal is
                    // typed SolvaNia.Void and an unconnected one SolvaNia.Boolean.
                    if (loopCondition.LoopConditionMode == LoopConditionType.Infinite)
                    {
                        inTerm.Usage = TerminalUsage.Required;
                        inTerm.DataType = inTerm.IsConnected ? SolvaNia.Void : SolvaNia.Boolean;
                    }
                    else
                    {
                        if (SemanticAnalysisTools.TestRequiredTerminalConnected(inTerm))
                        {
                            // A boolean or error input is accepted as it is. This break leaves the
                            // switch without changing the type.
                            if (inTerm.DataType.IsBoolean() || inTerm.DataType.IsError())
                            {
                                break;
                            }
                            // Any other wired type becomes Error when Target can convert it to
                            // Error. Otherwise it becomes Boolean.
                            if (SemanticAnalysisTools.CanConvertTo(Target, inTerm.DataType, SolvaNia.Error))
                            {
                                inTerm.DataType = SolvaNia.Error;
                            }
                            else
                            {
                                inTerm.DataType = SolvaNia.Boolean;
                            }
                        }
                        else
                        {
                            // An unwired condition defaults to Boolean after the required-terminal
                            // test.
                            inTerm.DataType = SolvaNia.Boolean;
                        }
                    }
                    break;
                case TypePropPhase.StructureDone:
                    break;
                default:
                    // Phases other than IterationEnd and StructureDone only queue this node again.
                    CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(loopCondition);
                    break;
            }
        }

        /// <summary>
        /// Sets the iteration terminal type during the first iteration phase.
        /// </summary>
        /// <param name="loopIteration"></param>
        protected override void VisitLoopIteration(LoopIteration loopIteration)
        {
            // The iteration count is set only during the first iteration phase, and later phases
            // leave it as it is.
            if (GetStructureTypePropPhase(loopIteration) == TypePropPhase.FirstIteration)
            {
                loopIteration.OutputTerminal.DataType = SolvaNia.Int32;
            }
        }

        protected override void VisitLoopMax(LoopMax loopMax)
        {
            // The count terminals are typed only in the first iteration phase, and both the inside
            // and outside are set to SolvaNia.Int32.
            if (GetStructureTypePropPhase(loopMax) == TypePropPhase.FirstIteration)
            {
                var innerTerminal = loopMax.InnerTerminal;
                var outerTerminal = loopMax.OuterTerminal;
                innerTerminal.DataType = SolvaNia.Int32;
                outerTerminal.DataType = SolvaNia.Int32;
            }
        }

        #endregion Loop Condition/Iteration/Max

        #region Method Calls

        private static void CheckForObsolescence(ValriTor method, Node node)
        {
            // Only builtin method types yield a MethodBase. For every other type this is null, so
            // the check does nothing.
            var methodBase = BuiltinMethodType.IsBuiltinMethodType(method) ? BuiltinMethodType.GetMethodBase(method) : null;
            // The attribute lookup does not search inherited attributes, and only the first
            // ObsoleteAttribute is used.
            var obsolete = methodBase?.GetCustomAttributes(typeof(ObsoleteAttribute), false).FirstOrDefault() as ObsoleteAttribute;
            if (obsolete != null)
            {
                // An attribute marked IsError gives an error message, and any other gives a
                // warning.
                var severity = (obsolete.IsError ? MessageSeverity.Error : MessageSeverity.Warning);
                node.SetDfirMessage(ObsoleteMemberUserMessage.Create(severity, methodBase, obsolete.Message));
            }
        }

        protected override async Task VisitMethodCallAsync(MethodCall methodCall)
        {
            var method = methodCall.MethodSignature;
            // An unset signature means no target was resolved. The message depends on whether the
            // call goes to a parent method.
            if (method.IsUnset())
            {
                if (methodCall.IsCallParentMethod)
                {
                    // The MethodCall has a CallParentMethodName, the target was not found on the parent object
                    methodCall.SetDfirMessage(MethodCallSpecificUserMessages.CreateNoValidCallParentMethodTargetError(methodCall.TargetName));
                }
                else
                {
                    methodCall.SetDfirMessage(MethodCallSpecificUserMessages.CreateNoValidMethodCallTargetError(
                        methodCall.TargetName,
                        methodCall.ResolveFailedHint,
                        BuiltInMessageCategory.Semantic));
                }
            }
            else
            {
                CheckForObsolescence(method, methodCall);
                VerifyAccessScope(methodCall, method);

                var methodCallErrorInfo = new MethodCallErrorInfo(methodCall);
                // The result is a flag set. An extraneous wired terminal is reported on each
                // terminal whose index was collected in the error info.
                var updateResults = methodCall.CheckAndUpdateTerminals(methodCallErrorInfo);
                if ((updateResults & MethodCallConfigurationErrors.ExtraneousTerminalWired) != 0)
                {
                    foreach (int terminalIndex in methodCallErrorInfo.TerminalIndexesForExtraneousTerminal)
                    {
                        methodCall.Terminals.ElementAt(terminalIndex).SetDfirMessage(MethodCallSpecificUserMessages.NonexistentMethodCallTerminal);
                    }
                }

                // Required terminals are checked only for native method types that do not
                // implement the compiler attribute checked here.
                if (NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(method) && NativeMethodType.IsNativeMethodType(method))
                {
                    TestRequiredTerminalsOnNativeMethodCall(methodCall, method);
                }

                // Output types are updated from the thrall map before unconnected-terminal
                // messages are set. Native calls then get extra type propagation.
                ThrallMapHelper.UpdateOutputDataTypesBasedOnThrallMap(methodCall);
                SemanticAnalysisTools.SetMessagesOnUnconnectedTerminalsIfNecessary(methodCall);
                if (NativeMethodType.IsNativeMethodType(method))
                {
                    ExtraTypePropForNativeMethodCalls(methodCall, method);
                }
            }

            // Only a call using a cached signature needs its typedefs resolved and sanitized.
            if (methodCall.UsingCachedSignature)
            {
                // Type definitions are resolved once per call, and the same name map is used to
                // sanitize each output terminal's type.
                var nameToResolvedType = await AttemptToResolveTypedefsAsync(methodCall);
                foreach (var terminal in methodCall.OutputTerminals)
                {
                    terminal.DataType = await SanitizeTypedefsAsync(terminal.DataType, nameToResolvedType);
                }
            }
        }

        #endregion Method Calls

        #endregion Node Visitors
    }
}
