/*
 * Defines a primitive node that converts a timestamp into a signed 32-bit integer. Static tables
 * describe its terminals and primitive data and are shared by every instance. Terminal accessors
 * and side-index lookups read from those same tables. The node joins an overload group, and its
 * sub-id tells it apart from other members of that group.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    public sealed class TimestampToLongIntegerPrimitive : TimestampConversionPrimitive, IOverloadGroup
    {
        public static readonly int StaticResourceId = 1142;

        /// <summary>
        /// The list order fixes the terminal positions: index 0 is the Int32 terminal on the right
        /// side and index 1 is the Timestamp terminal on the left. ThirtyTwoBitIntegerTerminal and
        /// TimestampTerminal depend on this order.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("32bit integer", 0, -1, false, true, false, false, false, false, false, PFTypes.Int32, new SideIndex(TerminalSide.Right, 0)),
            new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, PFTypes.Timestamp, new SideIndex(TerminalSide.Left, 0))
        };

        /// <summary>
        /// The sub code is taken from ToSigned32BitIntegerPrimitive, so this primitive shares its
        /// value. The resource id comes from StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.None,
            ToSigned32BitIntegerPrimitive.StaticTypeSpecificData.SubCode,
            "To Signed 32-bit Integer",
            StaticResourceId,
            2,
            1,
            1,
            4837,
            1,
            0,
            false,
            _terminalData,
            true,
            false,
            true);

        private TimestampToLongIntegerPrimitive(NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private TimestampToLongIntegerPrimitive(NationalInstruments.Dfir.Node parentNode, TimestampToLongIntegerPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Builds the terminal info from the static terminal table, which is the path Create uses.
        /// </summary>
        private TimestampToLongIntegerPrimitive(NationalInstruments.Dfir.Diagram diagram)
            : this(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TimestampToLongIntegerPrimitive(newParentNode, this, copyInfo);
        }

        public static TimestampToLongIntegerPrimitive Create(NationalInstruments.Dfir.Diagram diagram)
        {
            return new TimestampToLongIntegerPrimitive(diagram);
        }


        /// <summary>
        /// These accessors read positionally from Terminals, matching the order of the terminal
        /// table.
        /// </summary>
        public NationalInstruments.Dfir.Terminal ThirtyTwoBitIntegerTerminal => Terminals[0];

        public NationalInstruments.Dfir.Terminal TimestampTerminal => Terminals[1];

        public override int ResourceId => StaticResourceId;

        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// The group key is wrapped by LocalizationHelpers.NotLocalized.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:ToLongInteger");

        /// <summary>
        /// The sub-id is the full type name, so it stays unique to this class within the group.
        /// </summary>
        public string OverloadGroupSubId => typeof(TimestampToLongIntegerPrimitive).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

        /// <summary>
        /// Resolves the side index against the same static table used to build the terminals.
        /// </summary>
        public SideIndex GetSideIndexFromTerminal(NationalInstruments.Dfir.Terminal terminal)
        {
            return GetSideIndexFromTerminalHelper(_terminalData, terminal);
        }
    }
}
