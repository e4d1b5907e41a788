/*
 * Builds a legacy primitive node on a dataflow diagram. The node takes a fixed-point value and a
 * Boolean overflow flag, and gives one fixed-point output whose type includes overflow status.
 * Create makes the primitive, sets each terminal's direction and data type by index, and returns
 * an interactor that holds the primitive and its three terminals. Callers then reach the terminals
 * through the interactor's properties to wire them.
 */
using System;
using System.IO;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Fpga;
using NationalInstruments.Compiler;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using Diagram = NationalInstruments.Dfir.Diagram;
using Terminal = NationalInstruments.Dfir.Terminal;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir
{
    #region IncludeFixedPointOverflowStatus

    /// <summary>
    /// Dataflow graph node interactor for IncludeFixedPointOverflowStatus.
    /// </summary>
    internal class IncludeFixedPointOverflowStatus : ILegacyIncludeFixedPointOverflowStatusPrimitiveInteractor
    {
        #region Creation
        /// <summary>
        /// Creates an instance of the <see cref="IncludeFixedPointOverflowStatus"/> interactor.
        /// </summary>
        /// <param name="diagram">The Diagram.</param>
        /// <param name="fxpType">The FixedPoint type.</param>
        /// <returns>
        /// The interactor.
        /// </returns>
        internal static ILegacyIncludeFixedPointOverflowStatusPrimitiveInteractor Create(Diagram diagram, ValriTor fxpType)
        {
            var newPrim = LegacyPrimitive.Create(
                diagram,
                "Include Fixed-Point Overflow Status",
                5564,
                true,
                false,
                3);

            // The output type is derived from the given fxpType through
            // PFTypes.SetOverflowIncluded, so the output follows whatever fixed-point type the
            // caller passes in.
            var fxpWithOverflowType = PFTypes.SetOverflowIncluded(fxpType);

            // Terminals are picked by position: index 2 is the fixed-point input, index 1 the
            // Boolean flag, and index 0 the output. Swapping an index would give a terminal the
            // wrong direction or type, and would map it to the wrong property below.
            var fxpToIncludeTerminal = newPrim.Terminals[2];
            fxpToIncludeTerminal.Direction = Direction.Input;
            fxpToIncludeTerminal.DataType = fxpType;

            var overflowTerminal = newPrim.Terminals[1];
            overflowTerminal.Direction = Direction.Input;
            overflowTerminal.DataType = PFTypes.Boolean;

            var fxpWithOverflowTerminal = newPrim.Terminals[0];
            fxpWithOverflowTerminal.Direction = Direction.Output;
            fxpWithOverflowTerminal.DataType = fxpWithOverflowType;

            // The properties have private setters, so this initializer inside the class is the
            // only place they are assigned. The returned object cannot be rebound to other
            // terminals from outside.
            var retVal = new IncludeFixedPointOverflowStatus
            {
                LegacyPrimitive = newPrim,
                FixedPointTerminal = fxpToIncludeTerminal,
                OverflowTerminal = overflowTerminal,
                FixedPointWithOverflowTerminal = fxpWithOverflowTerminal
            };

            // The instance is returned as the interface type, so callers see only the interface
            // members.
            return retVal;
        }
        #endregion

        #region Properties
        /// <summary>Gets the LegacyPrimitive.</summary>
        /// <value>The LegacyPrimitive.</value>
        public LegacyPrimitive LegacyPrimitive { get; private set; }

        /// <summary>Gets the fixed-point terminal.</summary>
        /// <value>The fixed-point terminal.</value>
        public Terminal FixedPointTerminal { get; private set; }

        /// <summary>Gets the overflow terminal.</summary>
        /// <value>The overflow terminal.</value>
        public Terminal OverflowTerminal { get; private set; }

        /// <summary>Gets the fixed-point with overflow terminal.</summary>
        /// <value>The fixed-point with overflow terminal.</value>
        public Terminal FixedPointWithOverflowTerminal { get; private set; }
        #endregion
    }
    #endregion
}
