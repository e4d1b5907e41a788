using System;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converter class for AxisCustomDivision editor.
    /// </summary>
    class AxisCustomDivisionConverter : AbstractCustomDivisionConverter
    {
        #region Properties
        
        /// <summary>
        /// Gets the type of the division.
        /// </summary>
        /// <value>The type of the division.</value>
        protected override Type DivisionType
        {
            get
            {
                // Tells the shared custom-division converter which concrete division type this
                // editor handles.
                return typeof(AxisCustomDivision);
            }
        }
        #endregion
    }
}
