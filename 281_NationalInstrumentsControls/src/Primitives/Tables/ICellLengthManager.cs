using System;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Manages the lengths (heights of rows or widths of columns) of the cells along one dimension of a table.
    /// </summary>
    public interface ICellLengthManager
    {
        /// <summary>Occurs when the length of any cell changes.</summary>
        event EventHandler CellLengthChanged;

        /// <summary>Gets or sets the length of the cells that have no length of their own.</summary>
        CellLength DefaultCellLength { get; set; }

        /// <summary>Replaces the lengths of the cells that have a length of their own (null: none).</summary>
        void SetCellLengthExceptions(System.Collections.Generic.IDictionary<int, CellLength> exceptions);

        /// <summary>Returns a copy of the lengths of the cells that have a length of their own.</summary>
        System.Collections.Generic.Dictionary<int, CellLength> GetCellLengthExceptions();

        /// <summary>Returns the total length of the first <paramref name="cellCount"/> cells.</summary>
        double GetTableLength(int cellCount);

        /// <summary>Returns the position at which a cell starts.</summary>
        double GetTablePosition(int cellIndex);

        /// <summary>Returns the index of the cell at a position, and where that cell starts.</summary>
        int GetCellIndex(double documentPosition, out double cellPosition);

        /// <summary>Returns the length of a cell.</summary>
        CellLength GetCellLength(int cellIndex);

        /// <summary>Sets the length of a cell.</summary>
        void SetCellLength(int cellIndex, double length);

        /// <summary>Sets the length of a cell.</summary>
        void SetCellLength(int cellIndex, CellLength length);

        /// <summary>Gives a cell the default length again.</summary>
        void RemoveCellLength(int cellIndex);

        /// <summary>Returns the cells that a viewport of the given position and length shows.</summary>
        System.Collections.Generic.IEnumerable<CellLocation> GetCellsInViewport(double viewportPosition, double viewportLength);

        /// <summary>Returns the index of the last cell within a length from the start.</summary>
        int GetIndexOfLastCellInRange(double range, bool fullyVisible);
    }
}
