/*
 * Represents a classic property node whose terminal list starts with four fixed terminals
 * (reference in, reference out, error in and error out), followed by one terminal per property
 * item. Its PropItem controllers are its only children. Post-traversal hands the whole node to
 * PropertyNodeConverter, and file dependencies come from the reference input's type signature.
 * Helper methods give each item's info and terminal, and can build a placeholder node for a single
 * accessor terminal.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BlockDiagramController = NationalInstruments.Conversion.Classic.Heap.BlockDiagramController;
using BasicObject = NationalInstruments.Conversion.Classic.Heap.Interfaces.IBasicObject;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Runner;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion;
using NationalInstruments.DataTypes;
using System;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.PropNode)]
    public class PropNode : HGrowNode
    {
        /// <summary>
        /// Count of fixed terminals ahead of the property items; for example, with 7 terminals
        /// there are 3 items, at indices 4 to 6.
        /// </summary>
        const int ItemOffset = 4;

        public int NumberOfPropertyItems
        {
            get
            {
                return Terminals.Count() - ItemOffset;
            }
        }

        /// <summary>
        /// Slots 0 to 3 hold reference in, reference out, error in and error out, in that order.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        public BaseType ReferenceInType
        {
            get
            {
                return ReferenceInTerminal.Controller.Type;
            }
        }

        public Terminal ReferenceOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                // Only PropItem controllers are exposed as children, so controllers of other types
                // are not traversed through this node.
                return Controllers.OfType<PropItem>();
            }
        }

        /// <summary>
        /// Returns the first PropList entry of the item at the given position among the PropItem
        /// controllers. It returns null when the index is not below the item count or when that
        /// item's list is empty. The cast throws if the entry is not a PropItemInfo.
        /// </summary>
        internal PropItemInfo GetPropertyPathInfo(int propertyItemIndex)
        {
            var propertyItems = Controllers.OfType<PropItem>();
            var validRange = propertyItemIndex < propertyItems.Count();

            if (validRange)
            {
                var propItem = Controllers.OfType<PropItem>().ElementAt(propertyItemIndex);

                if (propItem.PropList.Any())
                {
                    return (PropItemInfo)propItem.PropList[0];
                }
            }

            return null;
        }
        /// <summary>
        /// Skips the four fixed terminals: item 0 is Terminals[4] and item 2 is Terminals[6].
        /// </summary>
        internal Terminal GetTerminalForPropertyItem(int propertyItemIndex)
        {
            return Terminals[propertyItemIndex + ItemOffset];
        }

        internal override IEnumerable<FileDependency> Dependencies
        {
            get
            {
                // The dependencies are the fully resolved type-signature dependencies of the
                // reference input's type.
                return TypeDependencyVisitor.FindTypeSignatureDependencies(ReferenceInType, VI.Host, ConversionPhase.Converting, Restricted.Conversion.Classic.Types.TypeResolutionOptions.FullyResolve);
            }
        }

        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // The converted nodes returned by ConvertPropertyNode are not used here.
            await ConvertPropertyNode(context);
        }

        public async Task<IEnumerable<PropertyNode>> ConvertPropertyNode(BasicObjectConversionContext context)
        {
            var propertyNodeConverter = new PropertyNodeConverter(this, context);
            return await propertyNodeConverter.ConvertPropertyNodeAsync();
        }

        /// <summary>
        /// The accessor terminal's controller must be a PropItem whose first PropList entry is a
        /// PropItemInfo, or the casts throw. The node is added with an empty rectangle and no
        /// label. It then gets five terminals: class in and class out, one value terminal in the
        /// accessor's direction, and error in and error out.
        /// </summary>
        internal NationalInstruments.MocCommon.SourceModel.PlaceholderNode CreatePlaceholderForAccessor(BasicObjectConversionContext context, Terminal accessorTerminal)
        {
            var placeHolderNode = context.VirtualInstrument.CreateNode<NationalInstruments.MocCommon.SourceModel.PlaceholderNode>();
            context.VirtualInstrument.AddNode(placeHolderNode, new Rectangle(), null);

            placeHolderNode.OriginalNodeName = "Accessor for property " + ((PropItemInfo)((PropItem)accessorTerminal.Controller).PropList[0]).PropertyItemName;

            //Class in and out
            AddTerminalToPlaceholderNode(placeHolderNode, SolvaNia.Void, "class in", NationalInstruments.SourceModel.Direction.Input);
            AddTerminalToPlaceholderNode(placeHolderNode, SolvaNia.Void, "class out", NationalInstruments.SourceModel.Direction.Output);

            //Value in or out
            var result = context.TryConvertType(accessorTerminal.Controller.Type);
            ValriTor newType = result.ConvertedType;
            // When the type cannot be converted, the value terminal falls back to the Void type.
            if (!result.Success)
            {
                newType = SolvaNia.Void;
            }

            AddTerminalToPlaceholderNode(placeHolderNode, newType, accessorTerminal.Direction == NationalInstruments.SourceModel.Direction.Input ? "value in" : "value out", accessorTerminal.Direction);

            //Error in and out
            AddTerminalToPlaceholderNode(placeHolderNode, SolvaNia.Error, "error in", NationalInstruments.SourceModel.Direction.Input);
            AddTerminalToPlaceholderNode(placeHolderNode, SolvaNia.Error, "error out", NationalInstruments.SourceModel.Direction.Output);

            // Layout is forced only after all terminals have been added.
            placeHolderNode.EnsureView(SourceModel.EnsureViewHints.ForceLayout);

            return placeHolderNode;
        }
        static void AddTerminalToPlaceholderNode(NationalInstruments.MocCommon.SourceModel.PlaceholderNode nextgenPlaceholderNode, ValriTor newType, string terminalName, NationalInstruments.SourceModel.Direction direction)
        {
            var terminal = new NationalInstruments.SourceModel.NodeTerminal(direction, newType, terminalName);
            nextgenPlaceholderNode.AddTerminal(terminal);
            // The hotspot is set to the empty point, and the direction and data type are assigned
            // again after the terminal is added.
            terminal.Hotspot = Core.SMPoint.Empty;
            terminal.Direction = direction;
            terminal.DataType = newType;
        }
    }
}
