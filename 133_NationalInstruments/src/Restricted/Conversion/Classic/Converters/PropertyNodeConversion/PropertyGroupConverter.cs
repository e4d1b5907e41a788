/*
 * Converts one group of classic property items into a single new property node. ConvertAsync first
 * builds and places the node from the shared conversion state and the group's settings. It then
 * walks the group's original item indices in order and pairs each one with the new node's item
 * terminal at the same position. Each item gets either a mapped property path or a logged
 * placeholder, and a terminal mapping from the classic terminal to the new one. ConvertAsync is
 * virtual, so a subclass can replace it and still fall back to this version.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Converters.PropertyNodeConversion;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using Heap = NationalInstruments.Conversion.Classic.Heap;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal class PropertyGroupConverter
    {
        protected IFlatSequenceHelper FlatSequenceStructureHelper { get; }

        protected PropertyConversionState PropertyConversionState { get; }

        protected PropertyItemGroup PropertyGroup { get; }

        protected NationalInstruments.Conversion.Classic.Heap.PropNode PropertyNode { get; }

        public PropertyGroupConverter(IFlatSequenceHelper flatSequenceStructureHelper, PropertyConversionState propertyConversionState,
                                      PropertyItemGroup propertyGroup, NationalInstruments.Conversion.Classic.Heap.PropNode propertyNode)
        {
            FlatSequenceStructureHelper = flatSequenceStructureHelper;
            PropertyConversionState = propertyConversionState;
            PropertyGroup = propertyGroup;
            PropertyNode = propertyNode;
        }

        /// <summary>
        /// CreatePropertyNode sizes the node to the group's item count before ConvertPropertyItems
        /// reads item terminals by position, so the two calls must stay in this order.
        /// </summary>
        public virtual async Task<PropertyNodeDefaultTerminalContainer> ConvertAsync(BasicObjectConversionContext context)
        {
            PropertyNode currentPropertyNode = CreatePropertyNode(context);
            ConvertPropertyItems(context, currentPropertyNode);
            return new PropertyNodeDefaultTerminalContainer(currentPropertyNode);
        }

        private void ConvertPropertyItems(BasicObjectConversionContext context, PropertyNode currentPropertyNode)
        {
            // index counts positions on the new node, while originalPropertyItemIndex is the
            // classic item number. For a group holding classic items 3 and 4, item 3 goes to new
            // terminal 0 and item 4 to new terminal 1.
            var index = 0;
            foreach (int originalPropertyItemIndex in PropertyGroup.OriginalPropertyItemIndices)
            {
                NationalInstruments.Conversion.Classic.Heap.Terminal classicTerminal = PropertyNode.GetTerminalForPropertyItem(originalPropertyItemIndex);

                PropertyItemTerminal currentPropertyItemTerminal = currentPropertyNode.PropertyItemTerminalsInSemanticOrder.ElementAt(index);
                // Copying the classic direction keeps a getter as a getter and a setter as a
                // setter.
                currentPropertyItemTerminal.Direction = classicTerminal.Direction;
                // The default struct has a null PropertyPath. So when there is no path info or no
                // mapper, the item takes the placeholder branch below.
                PropertyPathConversionInfo propertyPathConversionInfo = new PropertyPathConversionInfo();
                var propertyPathInfo = PropertyNode.GetPropertyPathInfo(originalPropertyItemIndex);
                if (propertyPathInfo != null && PropertyConversionState.PropertyItemMapper != null)
                {
                    propertyPathConversionInfo = PropertyConversionState.PropertyItemMapper.MapProperty(propertyPathInfo);
                }

                if (propertyPathConversionInfo.PropertyPath != null)
                {
                    currentPropertyItemTerminal.Property = new PropertyItem(propertyPathConversionInfo.PropertyPath);
                }
                else
                {
                    // Unsupported propertyItemTerminal are no longer needed for an error case (CAR 1029067). Because the DataItemSource has error, which will produce a compile error.
                    // XNode.Terminals.SuppressUnavailableTerminalErrors unfortunately will prevent the compile error for regular terminals.
                    currentPropertyItemTerminal.Property = new PropertyItem(new PropertyPath(classicTerminal.TerminalName), PropertyItemOptions.Placeholder);

                    // Only StrictReferenceOnly gets its own message; NotSupported and every other
                    // reason log the same not-supported message.
                    switch (propertyPathConversionInfo.PlaceholderPropertyPathReason)
                    {
                        case PlaceholderPropertyPathReason.NotSupported:
                            context.ErrorLog.LogMessage(ConversionMessageFactory.PropertyNodePropertyNotSupported(classicTerminal.TerminalName));
                            break;
                        case PlaceholderPropertyPathReason.StrictReferenceOnly:
                            context.ErrorLog.LogMessage(ConversionMessageFactory.PropertyOnlySupportedForStrictReference(classicTerminal.TerminalName));
                            break;
                        default:
                            context.ErrorLog.LogMessage(ConversionMessageFactory.PropertyNodePropertyNotSupported(classicTerminal.TerminalName));
                            break;
                    }
                }
                // The mapping is recorded for every item, placeholders included, so later steps
                // can find the new item terminal from the classic one.
                FlatSequenceStructureHelper.CreateTerminalMapping(classicTerminal, currentPropertyItemTerminal);
                index++;
            }
        }

        private PropertyNode CreatePropertyNode(BasicObjectConversionContext context)
        {
            // The node is a placeholder exactly when there is no mapper, which is also when every
            // item below becomes a placeholder property.
            var propNode = ClassicConversionHelpers.CreatePropertyNode(context, PropertyConversionState.InstanceType);
            propNode.IsPlaceholder = PropertyConversionState.PropertyItemMapper == null;
            propNode.HasErrorTerminals = true;
            propNode.HasSubItemTerminal = PropertyGroup.ShowSubItemsTerminal;
            propNode.FilterIdentifier = PropertyGroup.FilterId;
            propNode.Mode = PropertyConversionState.IsStatic ? PropertyNodeMode.SharedProperties : PropertyNodeMode.InstanceProperties;
            propNode.IgnoreErrorsInsideNode = PropertyConversionState.IgnoreErrorsInNode;
            // There is one vertical chunk per index in the group, growing downward, which provides
            // the terminals that ConvertPropertyItems fills by position.
            propNode.SetVerticalChunkCount(PropertyGroup.OriginalPropertyItemIndices.Count(), GrowNodeResizeDirection.Bottom);
            var bounds = FlatSequenceStructureHelper.GetPlacementBoundsForDiagram(PropertyNode.Bounds, context.VirtualInstrument.CurrentDiagram);
            context.VirtualInstrument.AddNode(propNode, bounds, PropertyNode.Label);

            if (PropertyGroup.ShowSubItemsTerminal)
            {
                // A shown sub-items terminal with no classic source gets an empty SubItems value
                // instead of a terminal mapping.
                if (PropertyGroup.SubItemsTerminal != null)
                {
                    FlatSequenceStructureHelper.CreateTerminalMapping(PropertyGroup.SubItemsTerminal, propNode.SubItemTerminal);
                }
                else
                {
                    propNode.SubItems = string.Empty;
                }
            }
            return propNode;
        }
    }
}
