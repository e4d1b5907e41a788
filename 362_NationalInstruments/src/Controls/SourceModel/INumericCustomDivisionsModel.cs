using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Specifies an interface that provides custom divisions for linear numeric scales.
    /// </summary>
    public interface INumericCustomDivisionsModel
    {
        /// <summary>
        /// Gets all the custom divisions defined on this model.
        /// </summary>
        IEnumerable<CustomDivisionModel> CustomDivisions { get; }

        /// <summary>
        /// Clears all the custom divisions defined on this model.
        /// </summary>
        void ClearCustomDivisions();

        /// <summary>
        /// Removes the given division from this model's custom divisions.
        /// </summary>
        /// <param name="division">The division to remove.</param>
        /// <exception cref="ArgumentNullException">division is null.</exception>
        /// <exception cref="InvalidOperationException">Custom division could not be removed.</exception>
        void RemoveCustomDivision(CustomDivisionModel division);

        /// <summary>
        /// Adds a new custom division to this model.
        /// </summary>
        /// <param name="division">The division to add.</param>
        void AddCustomDivision(CustomDivisionModel division);

        /// <summary>
        /// Creates and returns a new custom division model.
        /// </summary>
        /// <remarks>Call <see cref="AddCustomDivision"/> to add the divisions to the model.</remarks>
        /// <returns>A, new, empty custom division.</returns>
        CustomDivisionModel CreateCustomDivision();
    }
}
