using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Public Interface used to model Cursor Graphs. 
    /// </summary>
    public interface ICursorGraphModel : IGraphModel
    {
        /// <summary>
        /// Gets/Sets the selected cursor.
        /// </summary>
        CursorModel SelectedCursor
        {
            // Both accessors belong to the contract, so the selected cursor must be assignable as
            // well as readable. CreateCursor and AssignCursorUniqueName share their signatures
            // with ICartesianGraphModel, so one method can satisfy both interfaces.
            get; set;
        }

        /// <summary>
        /// Gets the cursors found on this model.
        /// </summary>
        IList<CursorModel> Cursors { get; }

        /// <summary>
        /// Assigns a unique name to the given cursor's name given this model's name map.
        /// </summary>
        /// <param name="cursor">The cursor whose unique name is to be assigned.</param>
        void AssignCursorUniqueName(CursorModel cursor);

        /// <summary>
        /// Creates a new instance of the CursorModel.
        /// </summary>
        /// <param name="info">Information used to create the element.</param>
        /// <returns>A new instance of CursorModel.</returns>
        CursorModel CreateCursor(IElementCreateInfo info);
    }
}
