using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces
{
    /// <summary>
    /// Represents the configuration interface for the Matrix Multiply node.
    /// </summary>
    public interface IMatrixMultiplyConfig
    {
        #region Parameters and Properties
        /// <summary>
        /// Gets a value indicating whether matrix A must be conjugated.
        /// </summary>
        bool ConjugateA { get; }

        /// <summary>
        /// Gets a value indicating whether matrix B must be conjugated.
        /// </summary>
        bool ConjugateB { get; }

        /// <summary>
        /// Gets the number of rows in matrix A.
        /// </summary>
        uint M { get; }

        /// <summary>
        /// Gets the number of rows in matrix B and columns in matrix A.
        /// </summary>
        uint L { get; }

        /// <summary>
        /// Gets the number of columns in matrix B.
        /// </summary>
        uint N { get; }

        /// <summary>
        /// Gets the input pattern for the elements in matrix A.
        /// </summary>
        uint InputPatternA { get; }

        /// <summary>
        /// Gets the input pattern for the elements in matrix B.
        /// </summary>
        uint InputPatternB { get; }

        /// <summary>
        /// Gets the minimum clock cycles required to start the next iteration
        /// </summary>
        uint InitiationInterval { get; }

        /// <summary>
        /// Gets the output pattern for the elements in matrix C.
        /// </summary>
        uint OutputPatternC { get; }

        /// <summary>
        /// Gets the number of pipeline stages.
        /// </summary>
        uint PipelineStages { get; }
        #endregion

        #region Terminals
        /// <summary>
        /// Gets or sets the input A terminal.
        /// </summary>
        Terminal InputATerminal { get; set; }

        /// <summary>
        /// Gets or sets the input B terminal.
        /// </summary>
        Terminal InputBTerminal { get; set; }

        /// <summary>
        /// Gets or sets the output C terminal.
        /// </summary>
        ConfigurableTerminal OutputCTerminal { get; set; }
        #endregion
    }
}
