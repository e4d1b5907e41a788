/*
 * Converts a classic event data node, or event filter node, into the property node of the matching
 * converted event diagram. Post-traversal finds the parent EventNode's conversion state and picks
 * the converted diagram at this node's position in the parent's filter or data list. It then runs
 * terminal mapping once per converted event, or once with no mapper when there are none. Mapping
 * pairs classic terminals with property item terminals, chooses property paths, sets read or write
 * access, and records each pair in the context's terminal mapping. For mouse events it inserts
 * type-adapting nodes, and it removes deprecated unwired terminals afterwards.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.MocCommon.SourceModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "The argument to the attribute ensures scoping.")]
    [ClassID(ClassID.EventDataNode)]
    public class EventDataNode : NMux
    {
        /// <summary>
        /// Gets the ParentEventNode
        /// </summary>
        internal EventNode ParentEventNode
        {
            // Yields null when no ancestor is an EventNode; every member below dereferences it, so
            // an EventNode ancestor is required.
            get { return Ancestors.OfType<EventNode>().FirstOrDefault(); }
        }

        /// <summary>
        /// Gets a value indicating whether this equals event filter or not
        /// </summary>
        internal bool IsFilterEventDataNode
        {
            // A node counts as a filter node only when the parent lists it among its filter nodes;
            // otherwise it is handled as a data node.
            get { return this.ParentEventNode.EventFilterNodeList.Contains(this); }
        }

        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // The parent's state must already hold ConvertedEventDiagrams in the same order as the
            // parent's filter or data list, because the index below is taken from that list.
            var parentEventNodeConversionState = (EventNodeConversionState)this.ParentEventNode.GetOrCreateConversionState(context);            
            var eventDiagramInfoList = IsFilterEventDataNode ? ParentEventNode.EventFilterNodeList : this.ParentEventNode.EventDataNodeList;
            // If this node is missing from the chosen list, IndexOf gives -1 and the lookup
            // throws.
            var convertedEventDiagramInfo = parentEventNodeConversionState.ConvertedEventDiagrams[eventDiagramInfoList.IndexOf(this)];
            if (!convertedEventDiagramInfo.ConvertedEvents.Any())
            {
                // With no converted events, a filter node is replaced by a placeholder, while a
                // data node is still mapped using only the common names.
                if (IsFilterEventDataNode)
                {
                    ReplaceWithPlaceholder(context, @"Event Filter Node", ConversionMessageFactory.MissingEventFilterNode());
                }
                else
                {
                    // A null mapper and false flag mean only Source, Type, Time and CtlRef map;
                    // CtlRef becomes "Control Reference".
                    await SetupEventDataNodeTerminalMappingAsync(context, convertedEventDiagramInfo.EventDiagram.EventDataNode, null, false, convertedEventDiagramInfo.EventDiagramIndex);
                }
            }
            else
            {
                // The info may be shared across different events, so don't loop across the list.
                foreach (var convertedEvent in convertedEventDiagramInfo.ConvertedEvents)
                {
                    // Each converted event reruns the mapping on the same target node, with that
                    // event's mapper and its user-defined flag.
                    var nextGenEventDataNode = IsFilterEventDataNode ? (EventPropertyNode)convertedEventDiagramInfo.EventDiagram.EventFilterNode : convertedEventDiagramInfo.EventDiagram.EventDataNode;
                    await this.SetupEventDataNodeTerminalMappingAsync(context, nextGenEventDataNode, convertedEvent.ParameterNameMapper, convertedEvent.Event is NationalInstruments.VI.SourceModel.UserDefinedDiagramEvent, convertedEventDiagramInfo.EventDiagramIndex);
                }
            }
        }

        private async Task SetupEventDataNodeTerminalMappingAsync(BasicObjectConversionContext context, NationalInstruments.VI.SourceModel.EventPropertyNode nextGenEventDataNode, EventParameterNameMapper parameterNameMapper, bool forUserDefinedEvent, int diagramIndex)
        {
            // Runs before the pairing below, which walks the target's terminals in semantic order.
            ClassicConversionHelpers.ConvertGrowableNode(context, this, nextGenEventDataNode);
            // Deprecated unwired terminals are only collected here and deleted after the loop, so
            // the terminal sequence being paired is not changed while it is walked.
            var deprecatedUnconnectedTerminals = new List<MocCommon.SourceModel.PropertyItemTerminal>();
            // Filter nodes pair their input terminals after the first one, while data nodes pair
            // their output terminals; each pair's Key is the classic terminal and its Value the
            // new one.
            var outputClassicTerminals = this.IsFilterEventDataNode ? this.InputTerminals.Skip(1) : this.OutputTerminals;
            foreach (var terminalPair in outputClassicTerminals.Zip(nextGenEventDataNode.PropertyItemTerminalsInSemanticOrder))
            {
                var itemTerminal = terminalPair.Value;
                var cgTerminal = terminalPair.Key;

                var propertyName = cgTerminal.TerminalName;
                var newPath = new List<string>();

                string mappedCommonParameterName;
                // Common names win over the event's mapper; the mapper may still give an empty
                // path.
                if (TryMapCommonEventParameterName(propertyName, forUserDefinedEvent, out mappedCommonParameterName))
                {
                    newPath.Add(mappedCommonParameterName);
                }
                else if (parameterNameMapper != null)
                {
                    // Prefer common mappings when they apply, then use the current event's custom mapping.
                    newPath.AddRange(parameterNameMapper.MapParameterName(cgTerminal));
                }

                // When nothing maps, the original name is logged and kept as a one-element path.
                if (newPath.Count == 0)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.EventParameterNameNotFound(propertyName));
                    newPath.Add(propertyName);
                }

                // The deprecation test uses the original classic name, not the mapped path.
                bool isPropertyUnsupported = IsFilterEventDataNode ? EventDataTypes.IsEventFilterPropertyDeprecated(propertyName) : EventDataTypes.IsEventDataPropertyDeprecated(propertyName);
                if (isPropertyUnsupported)
                {
                    // Unused terminals should be deleted if they are deprecated/unsupported. Otherwise, break.
                    if (cgTerminal.OwnerSignal == null)
                    {
                        deprecatedUnconnectedTerminals.Add(itemTerminal);
                    }
                    else
                    {
                        // Break for connected terminals.
                        itemTerminal.Property = new Dfir.PropertyItem(new PropertyPath(propertyName + " Placeholder"), PropertyItemOptions.InvalidProperty);
                        context.ErrorLog.LogMessage(ConversionMessageFactory.PropertyNodePropertyNotSupported(propertyName));
                    }
                }
                else
                {
                    itemTerminal.Property = new Dfir.PropertyItem(newPath);
                }

                // Filter nodes get Write access and data nodes get Read access, whatever the
                // property.
                if (this.IsFilterEventDataNode)
                {
                    itemTerminal.Action = NIFieldAccessPolicies.Write;
                }
                else
                {
                    itemTerminal.Action = NIFieldAccessPolicies.Read;
                }

                // The pair is recorded in the context's shared terminal mapping for every
                // terminal, whether it is deprecated or not.
                context.TerminalMapping.CreateTerminalMapping(cgTerminal, itemTerminal);

                // The mouse-specific adaptations below only apply on an EventDiagram.
                if (nextGenEventDataNode.OwningDiagram is NationalInstruments.VI.SourceModel.EventDiagram)
                {
                    var mouseEventsContainPositionField = new List<EventSpec.EventType>()
                        {
                            EventSpec.EventType.MouseDown,
                            EventSpec.EventType.MouseDown_,
                            EventSpec.EventType.MouseUp,
                            EventSpec.EventType.MouseMove,
                            EventSpec.EventType.MouseWheel
                        };
                    // The test takes the events at this diagram index; All is true when no events
                    // match, so then only the Position check decides.
                    if (this.ParentEventNode.Events.Where(e => e.DiagramIndex == diagramIndex).All(e => mouseEventsContainPositionField.Contains(e.Type)) &&
                        newPath.Contains("Position"))
                    {
                        // Inserts a coerce node to the Horizontal/Vertical Int32 cluster at the
                        // terminal's top-left corner, with zero size.
                        await ClassicConversionHelpers.CreateAndInsertCoerceToTypeNodeAsync(context, PositionConversionHelper.ConversionTerminalType, cgTerminal, itemTerminal, new Rectangle(new Point((int)itemTerminal.Bounds.Left, (int)itemTerminal.Bounds.Top), new Size()), true);
                        context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                    }

                    // Applies only when every event at this diagram index is MouseWheel and the
                    // path contains "Button Modifiers".
                    if (this.ParentEventNode.Events.Where(e => e.DiagramIndex == diagramIndex).All(e => e.Type == EventSpec.EventType.MouseWheel) && newPath.Contains("Button Modifiers"))
                    {
                        var newTerminals = new
                            string[]
                                {
                                    "Left Button Pressed",
                                    "Middle Button Pressed",
                                    "Right Button Pressed"
                                };

                        // Splits and rebuilds the value through the three-Boolean cluster, placed
                        // at the terminal's top-left corner.
                        await ClassicConversionHelpers.CreateAndInsertUnbundleAndBundleNodeForClusterAsync(
                            context,
                            ButtonModifiersConversionHelper.ConversionTerminalType,
                            newTerminals,
                            cgTerminal,
                            itemTerminal,
                            new Rectangle(
                                new Point((int)itemTerminal.Bounds.Left, (int)itemTerminal.Bounds.Top), new Size()),
                            true,
                            true);
                        context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                    }
                }
            }

            // Delete deprecated/unsupported terminals, deleting chunks from legacy events or leaving a placeholder field for new events.
            foreach (var deprecatedUnconnectedTerminal in deprecatedUnconnectedTerminals)
            {
                // With several chunks, the chunk that holds the terminal is deleted. For example,
                // with two chunks and two queued terminals, the first deletion leaves one chunk,
                // so the second terminal takes the placeholder branch.
                if (nextGenEventDataNode.VerticalChunkCount > 1)
                {
                    var chunkIndex = NationalInstruments.SourceModel.VerticalGrowNodeExtensions.GetVerticalChunkIndexFromTerminal(nextGenEventDataNode, deprecatedUnconnectedTerminal);
                    nextGenEventDataNode.DeleteVerticalChunk(chunkIndex);
                }
                else
                {
                    // A single chunk cannot be deleted, so it is renamed instead; the return then
                    // skips any terminals still queued.
                    string placeholder = this.IsFilterEventDataNode ? "Discard?" : "Time";
                    deprecatedUnconnectedTerminal.Property = new Dfir.PropertyItem(new PropertyPath(placeholder));
                    return;
                }
            }
        }

        /// <summary>
        /// Source, Type and Time keep their names; CtlRef maps to "UsrEvtRef" for user-defined
        /// events and to "Control Reference" otherwise; any other name gives false and null.
        /// </summary>
        private static bool TryMapCommonEventParameterName(string oldName, bool forUserDefinedEvent, out string newName)
        {
            switch (oldName)
            {
                case "Source":
                case "Type":
                case "Time":
                    newName = oldName;
                    return true;
                case "CtlRef":
                    newName = forUserDefinedEvent ? "UsrEvtRef" : "Control Reference";
                    return true;
            }

            newName = null;
            return false;
        }

        /// <summary>
        /// PositionConversionHelper defines the terminal type used for the event data node terminal which is used by converting mouse events
        /// </summary>
        private static class PositionConversionHelper
        {
            /// <summary>
            /// Gets the converted terminal's type.
            /// </summary>
            /// <value>The terminal type for conversion.</value>
            public static ValriTor ConversionTerminalType
            {
                // The first access builds the type and later accesses reuse it.
                get { return _PositionTypeForConversion.Value; }
            }

            private static ValriTor BuildPositionConversionType()
            {
                // Builds a two-field Int32 cluster whose order is Horizontal then Vertical.
                var builder = SolvaNia.Factory.DefineCluster();
                builder.DefineField(SolvaNia.Int32, ConvertedFieldNames[0]); // Horizontal - index 0
                builder.DefineField(SolvaNia.Int32, ConvertedFieldNames[1]); // Vertical - index 1
                return builder.CreateType();
            }

            /// <summary>
            /// Static fields initialise in textual order, so an eager build here would read
            /// ConvertedFieldNames while it is still null; Lazy defers the build to the first Value
            /// access.
            /// </summary>
            private static readonly Lazy<ValriTor> _PositionTypeForConversion =
                new Lazy<ValriTor>(BuildPositionConversionType);

            private static readonly string[] ConvertedFieldNames = new[] { "Horizontal", "Vertical" };
        }

        /// <summary>
        /// ButtonModifiersConversionHelper defines the terminal type used for the event data node terminal which is used by converting mouse events
        /// </summary>
        private static class ButtonModifiersConversionHelper
        {
            /// <summary>
            /// Gets the converted terminal's type.
            /// </summary>
            /// <value>The terminal type for conversion.</value>
            public static ValriTor ConversionTerminalType
            {
                // The first access builds the type and later accesses reuse it.
                get { return _ButtonModifiersTypeForConversion.Value; }
            }

            private static ValriTor BuildButtonModifiersConversionType()
            {
                // Builds a three-field Boolean cluster in left, middle, right order.
                var builder = SolvaNia.Factory.DefineCluster();
                builder.DefineField(SolvaNia.Boolean, ConvertedFieldNames[0]); // Left button pressed - index 0
                builder.DefineField(SolvaNia.Boolean, ConvertedFieldNames[1]); // Middle button pressed - index 1
                builder.DefineField(SolvaNia.Boolean, ConvertedFieldNames[2]); // Right button pressed - index 2
                return builder.CreateType();
            }

            /// <summary>
            /// Deferred with Lazy for the same reason as the position type: ConvertedFieldNames is
            /// initialised after this field.
            /// </summary>
            private static readonly Lazy<ValriTor> _ButtonModifiersTypeForConversion = new Lazy<ValriTor>(BuildButtonModifiersConversionType);

            private static readonly string[] ConvertedFieldNames = new[] { "Left button pressed", "Middle button pressed", "Right button pressed" };
        }
    }
}
