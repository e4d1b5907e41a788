using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces
{
    /// <summary>
    /// Represents the configuration interface for the Matrix Transpose node.
    /// </summary>
    public interface IMatrixTransposeConfig
    {
        #region Parameters and Properties

        /// <summary>
        /// Gets the row size.
        /// </summary>
        uint RowSize { get; }

        /// <summary>
        /// Gets the column size.
        /// </summary>
        uint ColumnSize { get; }

        /// <summary>
        /// Gets a value indicating whether it is the conjugated transpose.
        /// </summary>
        bool IsConjugation { get; }

        /// <summary>
        /// Gets the input pattern.
        /// </summary>
        LinearAlgebraMatrixTransposeConstants.InputPatternType InputPattern { get; }

        /// <summary>
        /// Gets the resource option.
        /// </summary>
        LinearAlgebraMatrixTransposeConstants.ResourceOptionType ResourceOption { get; }

        #endregion

        #region Terminals

        /// <summary>
        /// Gets the input x terminal.
        /// </summary>
        Terminal InputXTerminal { get; }

        /// <summary>
        /// Gets the output y terminal.
        /// </summary>
        ConfigurableTerminal OutputYTerminal { get; }

        #endregion
    }
}
