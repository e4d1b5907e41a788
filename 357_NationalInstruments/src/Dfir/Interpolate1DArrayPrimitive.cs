using System.Collections.Generic;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that performs a linear interpolation on an array of y points (an array of x coordinates is not specified). The xy data points are located an equal distance from one another. </summary>
    public sealed class Interpolate1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// Only Create calls this. Terminals follow _terminalData order: y value, then fractional
        /// index, then the array.
        /// </summary>
        private Interpolate1DArrayPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        /// <summary>
        /// Used only by CopyNodeInto. The base copies terminals and state from nodeToCopy.
        /// </summary>
        private Interpolate1DArrayPrimitive(Diagram newParentDiagram, Interpolate1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="Interpolate1DArrayPrimitive"/> object.</summary>
        public static Interpolate1DArrayPrimitive Create(Diagram diagram)
        {
            return new Interpolate1DArrayPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitInterpolate1DArrayPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws unless newParentNode is a Diagram.
            return new Interpolate1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the y value terminal of the primitive.</summary>
        public Terminal ValueOutTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the fractional index or x terminal of the primitive.</summary>
        public Terminal IndexInTerminal
        {
            // The index is a Double, so fractional positions between elements are expressible. For
            // example, 1.5 names the point midway between elements 1 and 2.
            get { return Terminals[1]; }
        }

        /// <summary>Gets the array of numbers or points terminal of the primitive.</summary>
        public Terminal ArrayInTerminal
        {
            // Index 2 is the only array-typed terminal. The other terminals are scalar Doubles.
            get { return Terminals[2]; }
        }

        /// <summary>
        /// List order fixes the indices used by the three getters. This list is shared by all
        /// instances, so reorder it only together with those getters.
        /// </summary>
        static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo {Name = "y value", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "fractional index or x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "array of numbers or points", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.DoubleArray1D}
        };

        public Terminal ArrayOfNumbersOrPointsTerminal => Terminals[2];
        public Terminal FractionalIndexOrXTerminal => Terminals[1];
        public Terminal YValueTerminal => Terminals[0];

        public override int ResourceId => 1905;
    }
}
