using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Event registration node.
    /// </summary>
    [ClassID(ClassID.EventRegistrationNode)]
    public class EventRegistrationNode : HGrowNode
    {
        /// <summary>
        /// Built lazily on first read of TerminalGroups and then cached, so the Controllers order
        /// seen at that moment fixes the grouping for the life of the node.
        /// </summary>
        private EventRegistrationTerminalGroup[] _terminalGroups;

        /// <summary>
        /// Gets the terminal groups.
        /// </summary>
        /// <value>The terminal groups.</value>
        private IEnumerable<EventRegistrationTerminalGroup> TerminalGroups
        {
            get
            {
                // Grouping relies on controller order: each event item starts a group and every
                // configuration item after it joins that group. A configuration item before any
                // event item would hit a null group and throw.
                if (_terminalGroups == null)
                {
                    List<EventRegistrationTerminalGroup> terminalGroups = new List<EventRegistrationTerminalGroup>();
                    EventRegistrationTerminalGroup currentTerminalGroup = null;
                    foreach (EventRegistrationItem item in Controllers.OfType<EventRegistrationItem>())
                    {
                        if (!item.IsEventRegistrationConfigurationItem)
                        {
                            currentTerminalGroup = new EventRegistrationTerminalGroup { EventItem = item };
                            terminalGroups.Add(currentTerminalGroup);
                        }
                        else
                        {
                            currentTerminalGroup.ParameterItems.Add(item);
                        }
                    }

                    // Stored as an array so ChunkCount and the post-traversal loop enumerate the
                    // same groups in the same order; index in that order is the vertical chunk
                    // index.
                    _terminalGroups = terminalGroups.ToArray();
                }

                return _terminalGroups;
            }
        }

        /// <inheritdoc/>
        public override int ChunkCount
        {
            // One vertical chunk per event item, so a node with no event items reports zero
            // chunks.
            get { return TerminalGroups.Count(); }
        }

        /// <summary>
        /// Does the PostTraversal.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            var target = context.VirtualInstrument.CreateNode<RegisterForEvents>();
            // Chunk count must be set before the loop, because UpdateParametersInVerticalChunk and
            // the terminal lookups address chunks by index.
            target.SetVerticalChunkCount(TerminalGroups.Count());
            context.AddNode(this, target);

            int index = 0;
            foreach (EventRegistrationTerminalGroup terminalGroup in TerminalGroups)
            {
                BaseType sourceEventItemType = terminalGroup.EventItem.Type;

                string eventName = null;
                // Clusters and arrays are unwrapped to the event type inside them, and user event
                // refnums go through the same call unchanged, so GetParameterTypes sees the inner
                // type.
                if (sourceEventItemType is UserEventRefnumType ||
                    sourceEventItemType is ClusterType ||
                    sourceEventItemType is ArrayType)
                {
                    // if this is a User event or non-standard refnum type, we'll want to get the non-container event types
                    sourceEventItemType = GetNonContainerEvent(sourceEventItemType);
                }

                var parameterTypes = GetParameterTypes(context, terminalGroup, sourceEventItemType, out eventName);

                target.UpdateParametersInVerticalChunk(index, eventName, parameterTypes);

                // create terminal mapping for the event terminal
                var terminal = Terminals.First(t => t.Controller == terminalGroup.EventItem);
                // Event source terminal and chunk share the same index, so the target must expose
                // at least as many event source terminals as there are groups.
                context.TerminalMapping.CreateTerminalMapping(terminal, target.EventSourceTerminals.ElementAt(index));

                // create terminal mapping for all the event parameter terminals
                foreach (var pair in terminalGroup.ParameterItems.Zip(target.GetParameterTerminalsInVerticalChunk(index)))
                {
                    // Zip pairs parameter items with parameter terminals by position. When the
                    // counts differ, the pairs stop at the shorter side and the extra items get no
                    // mapping.
                    terminal = Terminals.First(t => t.Controller == pair.Key);
                    context.TerminalMapping.CreateTerminalMapping(terminal, pair.Value);
                }

                // Advanced once per group, keeping index in step with the chunk created for that
                // group.
                index++;
            }

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Gets the non container event.
        /// </summary>
        /// <param name="eventSourceType">Type of the event source.</param>
        /// <returns></returns>
        private BaseType GetNonContainerEvent(BaseType eventSourceType)
        {
            // go into the elements of a cluster to get the event type (refnum or user event)
            if (eventSourceType is ClusterType)
            {
                // Only the first cluster element is followed; an empty cluster yields null, which
                // then returns as the event type.
                return GetNonContainerEvent((eventSourceType as MultiContainerType).Elements.FirstOrDefault());
            }
            else if (eventSourceType is ArrayType)
            {
                return GetNonContainerEvent((eventSourceType as SingleContainerType).ElementType);
            }

            return eventSourceType;
        }

        /// <summary>
        /// Gets the parameter types.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="terminalGroup">The terminal group.</param>
        /// <param name="eventSourceType">Type of the event source.</param>
        /// <param name="convertedEventName">Name of the converted event.</param>
        /// <returns></returns>
        private List<ValriTor> GetParameterTypes(BasicObjectConversionContext context, EventRegistrationTerminalGroup terminalGroup, BaseType eventSourceType, out string convertedEventName)
        {
            // Starts empty, so a failed lookup falls through to the type name fallback below.
            convertedEventName = string.Empty;
            List<ValriTor> parameterTypes = new List<ValriTor>();

            // User events take their name from the refnum type and add no parameter types, so the
            // returned list is empty for them.
            if (eventSourceType is UserEventRefnumType)
            {
                convertedEventName = eventSourceType.Name;
            }
            else
            {
                EventRegistrationItem eventItem = terminalGroup.EventItem;
                var eventSource = FindEventMapping(context, eventItem);
                if (eventSource != null)
                {
                    EventNameTarget eventNameTarget = eventSource.Target as EventNameTarget;
                    if (eventNameTarget != null)
                    {
                        convertedEventName = eventNameTarget.EventName;
                    }
                }

                // When no mapped event name is found, the source type name is used and a message
                // is logged, so conversion continues instead of stopping.
                if (string.IsNullOrEmpty(convertedEventName))
                {
                    convertedEventName = eventItem.Type.Name;
                    context.ErrorLog.LogMessage(ConversionMessageFactory.EventNameNotFound(convertedEventName));
                }

                foreach (var parameterItem in terminalGroup.ParameterItems)
                {
                    var conversionResult = ClassicConversionHelpers.TryConvertType(context, parameterItem.Type);
                    string parameterName = parameterItem.Type.Name;
                    // look up the parameter name from the event source mapping
                    RefnumEventParameterSource eventParameterSource = eventSource == null ? null : eventSource.Parameters.FirstOrDefault(eventParameter => eventParameter.ParameterName == parameterItem.Type.Name);
                    if (eventParameterSource != null)
                    {
                        EventParameterNameTarget eventParameterNameTarget = eventParameterSource.Target as EventParameterNameTarget;
                        if (eventParameterNameTarget != null)
                        {
                            parameterName = eventParameterNameTarget.ParameterName;
                        }
                    }

                    parameterTypes.Add(conversionResult.ConvertedType.DefineParameter(parameterName).CreateType());
                }
            }

            return parameterTypes;
        }

        /// <summary>
        /// Tries to get refnum event source.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="eventSourceItem">The event source item.</param>
        /// <returns></returns>
        private RefnumEventSource FindEventMapping(BasicObjectConversionContext context, EventRegistrationItem eventSourceItem)
        {
            // Only the first refnum source found for the type is used; events are then matched by
            // the item's numeric Code.
            var refnumSource = context.Host.GetSharedExportedValue<MappingManager>().FindTypeSources(eventSourceItem.Type).OfType<RefnumTypeSource>().FirstOrDefault();
            if (refnumSource != null)
            {
                return refnumSource.Events.FirstOrDefault(eventSource => eventSource.EventCode == eventSourceItem.Code);
            }

            return null;
        }

        /// <summary>
        /// Helper class to group event registration items together.
        /// </summary>
        private class EventRegistrationTerminalGroup
        {
            /// <summary>
            /// Gets or sets the event item.
            /// </summary>
            /// <value>The event item.</value>
            public EventRegistrationItem EventItem { get; set; }

            /// <summary>
            /// Gets the parameter items.
            /// </summary>
            /// <value>The parameter items.</value>
            public List<EventRegistrationItem> ParameterItems { get; private set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="EventRegistrationTerminalGroup"/> class.
            /// </summary>
            public EventRegistrationTerminalGroup()
            {
                ParameterItems = new List<EventRegistrationItem>();
            }
        }
    }
}
