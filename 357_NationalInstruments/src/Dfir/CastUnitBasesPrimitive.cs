using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>Change the Physical Quantity for the given Double value.</summary>
    /// <remarks><para>Change the Physical Quantity for the given Double value.</para>
    /// <para>The units input will determine the physical quantity for the
    /// new value based on the given x value. Currently these are the supported qualities:
    /// mass, length, time, temperature (K), current (A), substance, luminosity, angle,
    /// force(N), and energy (J), but more may be added in the future.</para>
    /// <para>The conversion to a new set of bases was originally based on the NIST document:</para>
    /// <para>NIST Interagency Report 7859 - Draft 4
    /// Specification and Implementation of a Quantities and Units Module for Modern Measurement
    /// http://www.nist.gov/manuscript-publication-search.cfm?pub_id=908081</para>
    /// <para>This used to be done with a different algorithm, however with the addition of represenations of
    /// angle and information, we realized a more robust way to convert across quantities. This new approach
    /// uses the above report to convert to a new quantity by specifying whether a quantity is available, and then
    /// applying a conversion algorithm from one quantity to the other. This will fail for example if you try to cast
    /// "cm" to "K" (given a double value), since there is not "centimeters-to-temperature" conversion, but the ability
    /// to cast kilometers to miles is valid and will result in converting to units base with length in meters, and then
    /// converting the number from base disregarding that the previous value was in meters (ie km -> m -> "m")</para>
    /// </remarks>
    public class CastUnitBasesPrimitive : Primitive
    {
        /// <summary>RID of the layout resource for this primitive.</summary>
        public const Int32 StaticResourceId = 1079;  // Cast Unit Bases

        /// <summary>
        /// Static and shared by all instances; the static constructor fills them once.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Static constructor that builds the native knowledge of the primitive.</summary>
        static CastUnitBasesPrimitive()
        {
            // The order of this list must match the terminal indices, because it is indexed
            // directly by terminal index.
            _terminalData = new List<TypeSpecificTerminalData>()
            {
                // Terminal 0: x
                new TypeSpecificTerminalData("x", 0, -1, true /*IsInput*/, false /*IsOutput*/, true /*IsRequired*/, false /*Is32BitWide*/, false /*HasAlternateSymbol*/, false /*SupportsAlternateSymbol*/, false /*AccessedInPlace*/, PFTypes.Double),
                // Terminal 1: unit (none)
                new TypeSpecificTerminalData("unit (none)", 1, -1, true /*IsInput*/, false /*IsOutput*/, false /*IsRequired*/, false /*Is32BitWide*/, false /*HasAlternateSymbol*/, false /*SupportsAlternateSymbol*/, false /*AccessedInPlace*/, PFTypes.Double),
                // Terminal 2: x
                new TypeSpecificTerminalData("x", 2, -1, false /*IsInput*/, true /*IsOutput*/, false /*IsRequired*/, false /*Is32BitWide*/, false /*HasAlternateSymbol*/, false /*SupportsAlternateSymbol*/, false /*AccessedInPlace*/, PFTypes.Double),
            };

            // The counts here of 3 terminals, 2 inputs and 1 output must agree with the list above
            // and with the constructor.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 27 /*NaryId*/, "Cast Unit Bases", 1079 /*RID*/, 3 /*TerminalCount*/, 2 /*InputCount*/, 1 /*OutputCount*/, 4803 /*StaticMethodId*/, 3 /*DynamicMethodId*/, 1 /*StaticCategory*/, false /*IsPolymorphic*/, _terminalData, true /*SupportsOccurrenceSet*/, false /*IsInlinable*/, false /*IsSpecial*/);
        }

        /// <summary>
        /// Creation order gives x at 0, unit at 1 and output x at 2, matching the terminal data.
        /// </summary>
        private CastUnitBasesPrimitive(Diagram diagram) : base(diagram)
        {
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
        }

        private CastUnitBasesPrimitive(Diagram newParentDiagram, CastUnitBasesPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Static createor method.</summary>
        /// <param name="diagram">The parent diagram for this node.</param>
        /// <returns>The newly created node.</returns>
        public static CastUnitBasesPrimitive Create(Diagram diagram)
        {
            return new CastUnitBasesPrimitive(diagram);
        }

        /// <summary>RID of the layout resource for this primitive.</summary>
        public override Int32  ResourceId { get { return StaticResourceId; }}
        /// <summary>Provides native knowledge of the primitive.</summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <inheritdoc />
        public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>Provides native knowledge of each of the primitive's terminals.</summary>
        /// <param name="index">Terminal index whose data to retrieve.</param>
        /// <returns>The TypeSpecificTerminalData for the specified terminal of this primitive</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            // Index must be from 0 to 2, the three terminals.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(index));
            return _terminalData[index];
        }
        /// <inheritdoc />
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index) => GetStaticTypeSpecificTerminalData(index);

        #region ** Node methods **
        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CastUnitBasesPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>Convenience property to return Input 'x' terminal (index 0) associated with this node.</summary>
        public Terminal InputXTerminal => Terminals[0];
        /// <summary>Convenience property to return Input 'unit (none)' terminal (index 1) associated with this node.</summary>
        public Terminal UnitTerminal => Terminals[1];
        /// <summary>Convenience property to return Output 'x' terminal (index 2) associated with this node.</summary>
        public Terminal OutputXTerminal => Terminals[2];
    }
}
