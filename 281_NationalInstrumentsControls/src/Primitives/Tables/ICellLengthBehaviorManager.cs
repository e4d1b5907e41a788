using System.Collections.Generic;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Manages how the cells along one dimension of a table are sized (fixed or star-sized).
    /// </summary>
    public interface ICellLengthBehaviorManager
    {
        /// <summary>Gets or sets the behavior of the cells that have no behavior of their own.</summary>
        CellLengthBehavior DefaultCellBehavior { get; set; }

        /// <summary>Replaces the behaviors of the cells that have a behavior of their own.</summary>
        void SetCellBehaviorExceptions(IDictionary<int, CellLengthBehavior> exceptions);

        /// <summary>Gets a value indicating whether any cell is star-sized.</summary>
        bool HasStarSizedCells { get; }

        /// <summary>Returns the behavior of a cell.</summary>
        CellLengthBehavior GetCellBehavior(int cellIndex);

        /// <summary>Sets the behavior of a cell.</summary>
        void SetCellBehavior(int cellIndex, CellLengthBehavior exception);

        /// <summary>Gives a cell the default behavior again.</summary>
        void ClearCellBehavior(int cellIndex);

        /// <summary>Returns the star-sized cells among the first <paramref name="cellCount"/> cells, with their behaviors.</summary>
        IDictionary<int, CellLengthBehavior> GetStarSizedCells(int cellCount);
    }
}
