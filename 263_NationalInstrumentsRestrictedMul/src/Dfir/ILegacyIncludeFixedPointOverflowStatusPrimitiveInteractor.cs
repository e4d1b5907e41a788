using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir
{
    /// <summary>
    /// This interface is for supporting a legacy primitive that includes
    /// fixed point, overflow, and fixed point with overflow outputs.
    /// </summary>
    internal interface ILegacyIncludeFixedPointOverflowStatusPrimitiveInteractor
    {
        /// <summary>
        /// This property provides the legacy primitive associated with the primitive interactor
        /// </summary>
        NationalInstruments.NativeTarget.Compiler.Dfir.LegacyPrimitive LegacyPrimitive { get; }

        /// <summary>
        /// This property provides the Fixed Point output terminal
        /// </summary>
        Terminal FixedPointTerminal { get; }

        /// <summary>
        /// This property provides the overflow status output terminal
        /// </summary>
        Terminal OverflowTerminal { get; }

        /// <summary>
        /// This property provides the Fixed Point with overflow status output terminal
        /// </summary>
        Terminal FixedPointWithOverflowTerminal { get; }
    }
}
