/*
 * Walks a VI's diagram tree after type analysis, rolling up error and warning flags from
 * terminals, nodes, wires and diagrams into each enclosing element and adding a few terminal
 * messages on the way. PropagateErrors starts at the analyzer's VI, treated as a structure. Each
 * structure, diagram, node and wire first clears its own roll-up flags, then visits its children,
 * then ORs its own state into its parent's flags. Because children only ever set parent flags to
 * true, the clear has to happen before the children are visited. Data items, which the walk does
 * not reach, are folded into the VI's flags last.
 */
using System;

using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ErrorPropagationVisitor : NodeVisitor
    {
        /// <summary>
        /// Constructs a new ErrorPropagationVisitor
        /// </summary>
        /// <param name="semanticAnalyzer">The current semantic analyzer.</param>
        internal ErrorPropagationVisitor(SemanticAnalyzer semanticAnalyzer)
        {
            CallingSemanticAnalyzer = semanticAnalyzer;
            Target = semanticAnalyzer.Target;
        }
        /// <summary>
        /// The calling semantic analyzer
        /// </summary>
        public SemanticAnalyzer CallingSemanticAnalyzer { get; private set; }
        /// <summary>
        /// The target of the current semantic analyzer.
        /// </summary>
        public IAnalyzerTarget Target { get; private set; }

        /// <summary>
        /// Only ORs flags into the parent and never clears them, so several children can report
        /// into one parent and any single true survives. This relies on the parent having been
        /// cleared before its children were visited.
        /// </summary>
        private void AddToTypePropErrorsForParentNode(Node node, SemanticUserMessageCollection errorsToAdd)
        {
            var semUserMsgCollectionForParentNode = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node.ParentNode, CallingSemanticAnalyzer);


            semUserMsgCollectionForParentNode.AnyErrorInThisNodeOrItsChildren |= errorsToAdd.AnyErrorInThisNodeOrItsChildren;
            semUserMsgCollectionForParentNode.AnyWarningInThisNodeOrItsChildren |= errorsToAdd.AnyWarningInThisNodeOrItsChildren;
        }

        /// <summary>
        /// Resets only the roll-up flags and leaves the messages themselves in place, so messages
        /// added earlier in analysis still count when SetNodeErrors rescans them.
        /// </summary>
        private void ClearPropagatedErrors(Node node)
        {
            SemanticUserMessageCollection semUserMsgCollection = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, CallingSemanticAnalyzer);
            semUserMsgCollection.AnyErrorInThisNodeOrItsChildren = false;
            semUserMsgCollection.AnyWarningInThisNodeOrItsChildren = false;
        }

        /// <summary>
        /// Conversion and upcast both map to TypeConversion, and seven kinds of conflict collapse
        /// to TypeConflict. Class and dimension conflicts keep their own messages. Every other
        /// result gives NoError, which VisitTerminals treats as nothing to add.
        /// </summary>
        internal static SemanticUserMessage CopyCompareResultToTerminalError(CopyCompareResult compareResult)
        {

            switch (compareResult)
            {
                case CopyCompareResult.ConversionRequired:
                case CopyCompareResult.UpcastRequired:
                    return TerminalUserMessages.TypeConversion;
                case CopyCompareResult.ClassConflict:
                    return TerminalUserMessages.ClassConflict;
                case CopyCompareResult.TypeConflict:
                case CopyCompareResult.EnumerationConflict:
                case CopyCompareResult.UnitConflict:
                case CopyCompareResult.ClusterElementsConflict:
                case CopyCompareResult.FunctionConflict:
                case CopyCompareResult.ReferenceConflict:
                case CopyCompareResult.NameConflict:
                    return TerminalUserMessages.TypeConflict;
                case CopyCompareResult.DimensionConflict:
                    return TerminalUserMessages.DimensionConflict;
                default:
                    return SemanticUserMessage.NoError;

            }            

        }

        /// <summary>
        /// The structure walk must run first: visiting the VI as a structure clears its flags,
        /// which would erase any data item results written to the VI before it.
        /// </summary>
        public void PropagateErrors()
        {
            VisitStructure(CallingSemanticAnalyzer.VI);
            PropagateDataItemMessagesToVI();
        }

        /// <summary>
        /// Data items are not visited through the diagram walk, so their messages are raised to the
        /// VI here. The VI's flags are only ever set true on this path, so the VI keeps whatever its
        /// structure visit already set.
        /// </summary>
        private void PropagateDataItemMessagesToVI()
        {
            VirtualInstrument virtualInstrument =CallingSemanticAnalyzer.VI;
            bool anyError = false;
            bool anyWarning = false;

            SemanticUserMessageCollection semUserMsgCollection;
            foreach (DataItem dataItem in virtualInstrument.DataItems)
            {
                semUserMsgCollection= NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dataItem, CallingSemanticAnalyzer);
                // Each data item's flags are reset and then recomputed from its own messages
                // alone.
                semUserMsgCollection.AnyErrorInThisNodeOrItsChildren = false;
                semUserMsgCollection.AnyWarningInThisNodeOrItsChildren = false;
                if (semUserMsgCollection.AreAnyMessagesSet(SemanticUserMessageSeverity.Warning))
                {
                    semUserMsgCollection.AnyWarningInThisNodeOrItsChildren = true;
                    anyWarning = true;
                }

                if (semUserMsgCollection.AreAnyMessagesSet(SemanticUserMessageSeverity.Error))
                {
                    semUserMsgCollection.AnyErrorInThisNodeOrItsChildren = true;
                    anyError = true;
                }
            }

            semUserMsgCollection= NodeSemanticUserMessagesHelper.GetSemanticUserMessages(virtualInstrument, CallingSemanticAnalyzer);
            if (anyError)
            {
                semUserMsgCollection.AnyErrorInThisNodeOrItsChildren = true;
            }

            if (anyWarning)
            {
                semUserMsgCollection.AnyWarningInThisNodeOrItsChildren = true;
            }
        }

        /// <summary>
        /// Sets a node's roll-up flags from its own messages and, when visitTerminals is true, from
        /// each terminal's messages as well. It only ever sets flags to true and relies on the
        /// earlier clear. The terminals' own flags are left untouched. Structures, diagrams and
        /// wires pass false.
        /// </summary>
        private SemanticUserMessageCollection SetNodeErrors(Node node, bool visitTerminals)
        {
            bool anyWarnings = false;
            bool anyErrors = false;

            if (visitTerminals)
            {
                foreach (var terminal in node.Terminals)
                {
                    SemanticUserMessageCollection semUserMsgCollection = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, CallingSemanticAnalyzer);

                    bool warning = semUserMsgCollection.AreAnyMessagesSet(SemanticUserMessageSeverity.Warning);
                    bool error = semUserMsgCollection.AreAnyMessagesSet(SemanticUserMessageSeverity.Error);

                    // An output terminal whose type still contains void and that has no error yet
                    // gets a VoidType message and counts as an error. Terminals already in error
                    // do not receive this extra message.
                    if (!error && terminal.Direction == Direction.Output && InternalTypePropagationVisitor.ContainsVoid(terminal.DataType))
                    {
                        semUserMsgCollection.AddMessage(TerminalUserMessages.VoidType);
                        error = true;
                    }

                    anyWarnings |= warning;
                    anyErrors |= error;
                }
            }

            SemanticUserMessageCollection semUserMsgCollection2 = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, CallingSemanticAnalyzer);

            anyWarnings |= semUserMsgCollection2.AreAnyMessagesSet(SemanticUserMessageSeverity.Warning);
            anyErrors |= semUserMsgCollection2.AreAnyMessagesSet(SemanticUserMessageSeverity.Error);

            if (anyWarnings)
            {
                semUserMsgCollection2.AnyWarningInThisNodeOrItsChildren = true;
            }

            if (anyErrors)
            {
                semUserMsgCollection2.AnyErrorInThisNodeOrItsChildren = true;
            }

            return semUserMsgCollection2;
        }

        /// <summary>
        /// Build Array concatenates when any input has the same array rank as the output, and a
        /// non-array input counts as rank 0. Example: with an output of rank 2 and inputs of rank 1
        /// and 2, the loop stops at the second input with true. With an output of rank 1 and two
        /// scalar inputs, 0 is compared with 1 twice and the flag stays false. The flag is set
        /// before the usual node checks run.
        /// </summary>
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            bool concatenateInputs = false;
            int dimensionCount = buildArrayNode.ArrayOutTerminal.DataType.GetArrayRank();
            int numberOfInputTerminals = buildArrayNode.NumberOfInputs;
            for (int i = 0; i < numberOfInputTerminals; i++)
            {
                IDataType inputType = buildArrayNode.GetInputTerminal(i).DataType;
                int inputDimensionCount = 0;
                if (inputType.IsArray)
                    inputDimensionCount = inputType.GetArrayRank();
                if (inputDimensionCount == dimensionCount)
                {
                    concatenateInputs = true;
                    break;
                }
            }
            buildArrayNode.ConcatenateInputs = concatenateInputs;
            VisitNode(buildArrayNode);
        }

        protected override void VisitDiagram(Diagram diagram)
        {
            ClearPropagatedErrors(diagram);
            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }
            

            AddToTypePropErrorsForParentNode(diagram, SetNodeErrors(diagram, false));
        }

        /// <summary>
        /// Terminal messages are added before SetNodeErrors runs, so a new type message is counted
        /// in this node's flags.
        /// </summary>
        protected override void VisitNode(Node node)
        {
            ClearPropagatedErrors(node);
            VisitTerminals(node);

            AddToTypePropErrorsForParentNode(node, SetNodeErrors(node, true));
        }

        /// <summary>
        /// Border nodes and inner diagrams both report into this structure's flags. Only a
        /// structure with a parent pushes further up, so the top-level VI structure ends the
        /// roll-up.
        /// </summary>
        protected override void VisitStructure(Structure structure)
        {
            ClearPropagatedErrors(structure);

            foreach (var borderNode in structure.BorderNodes)
                borderNode.AcceptVisitor(this);

            foreach (Diagram diagram in structure.Diagrams)
                diagram.AcceptVisitor(this);

            SemanticUserMessageCollection semUserMsgCollection = SetNodeErrors(structure, false);
            if (structure.ParentNode != null)
                AddToTypePropErrorsForParentNode(structure, semUserMsgCollection);
            
            
        }

        /// <summary>
        /// For each connected input whose type differs from its source's, asks the target how the
        /// source type copies into this terminal's type and records the mapped message. Equal types
        /// skip the comparison entirely.
        /// </summary>
        protected void VisitTerminals(Node node)
        {
            foreach (Terminal t in node.Terminals)
            {
                if (Terminal.IsInput(t) && t.IsConnected && (!t.DataType.Equals(t.ConnectedTerminal.DataType)))
                {
                    SemanticUserMessage typeCompareError = CopyCompareResultToTerminalError(Target.CompareTypesForCopy(t.ConnectedTerminal.DataType, t.DataType));
                    if (typeCompareError != SemanticUserMessage.NoError)
                    {

                        SemanticUserMessageCollection semUserMsgCollection = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(t, CallingSemanticAnalyzer);
                        // When there is no type message yet, the new one is simply added. When one
                        // exists, it is replaced only by an Error-severity message, so an existing
                        // type message is never displaced by a lower-severity one.
                        if (!semUserMsgCollection.AreAnyMessagesSet(SemanticUserMessageCategory.TypeOrSemantic))
                        {
                            semUserMsgCollection.AddMessage(typeCompareError);
                        }
                        //Only update it if it is an error
                        else if (typeCompareError.Severity == SemanticUserMessageSeverity.Error)
                        {
                            semUserMsgCollection.ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);
                            semUserMsgCollection.AddMessage(typeCompareError);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignores the argument and walks the analyzer's own VI through PropagateErrors.
        /// </summary>
        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            PropagateErrors();
        }

        /// <summary>
        /// A wire's terminals are not scanned, so only the wire's own messages set its flags before
        /// they are ORed into the parent.
        /// </summary>
        protected override void VisitWire(Wire wire)
        {
            ClearPropagatedErrors(wire);

            AddToTypePropErrorsForParentNode(wire, SetNodeErrors(wire, false));
        }
    }
}
