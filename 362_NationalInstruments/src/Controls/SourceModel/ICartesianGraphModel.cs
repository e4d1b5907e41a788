using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Public Interface used to model Cartesian Graphs. 
    /// </summary>
    public interface ICartesianGraphModel : IGraphModel
    {
        /// <summary>
        /// Creates a new instance of the CartesianAxisModel.
        /// </summary>
        /// <param name="info">Information used to create the element.</param>
        /// <returns>A new instance of CartesianAxisModel.</returns>
        CartesianAxisModel CreateAxis(IElementCreateInfo info);

        /// <summary>
        /// Gets the axes found on this model.
        /// </summary>
        IList<CartesianAxisModel> Axes { get; }

        /// <summary>
        /// Assigns a unique name to the given axis model's name given this model's name map.
        /// </summary>
        /// <param name="axis">The scale whose unique name is to be assigned.</param>
        void AssignAxisUniqueName(CartesianAxisModel axis);

        /// <summary>
        /// Creates a new instance of the CursorModel.
        /// </summary>
        /// <param name="info">Information used to create the element.</param>
        /// <returns>A new instance of CursorModel.</returns>
        CursorModel CreateCursor(IElementCreateInfo info);

        /// <summary>
        /// Assigns a unique name to the given cursor's name based off
        /// all the cursors names currently on the graph.
        /// </summary>
        /// <param name="cursor">The cursor whose unique name is to be assigned.</param>
        void AssignCursorUniqueName(CursorModel cursor);
    }
}
