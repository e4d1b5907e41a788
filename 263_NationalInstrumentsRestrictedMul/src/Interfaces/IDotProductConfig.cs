using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces
{
    /// <summary>
    /// Represents the configuration interface for the Dot Product node.
    /// </summary>
    public interface IDotProductConfig
    {
        #region Parameters and Properties

        /// <summary>
        /// Gets the vector size.
        /// </summary>
        uint VectorSize { get; }

        /// <summary>
        /// Gets the pipeline stages.
        /// </summary>
        uint PipelineStages { get; }

        /// <summary>
        /// Gets the conjugate x.
        /// </summary>
        bool ConjugateX { get; }

        /// <summary>
        /// Gets the conjugate y.
        /// </summary>
        bool ConjugateY { get; }

        /// <summary>
        /// Gets the Resource Option
        /// </summary>
        LinearAlgebraDotProductConstants.ResourceOptionType ResourceOption { get; }

        #endregion

        #region Terminals

        /// <summary>
        /// Gets the input x terminal.
        /// </summary>
        Terminal InputXTerminal { get; }

        /// <summary>
        /// Gets the input y terminal.
        /// </summary>
        Terminal InputYTerminal { get; }

        /// <summary>
        /// Gets the output dot product terminal.
        /// </summary>
        ConfigurableTerminal OutputDotProductTerminal { get; }

        #endregion
    }
}
