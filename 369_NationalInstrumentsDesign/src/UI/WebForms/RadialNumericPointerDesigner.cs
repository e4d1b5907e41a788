/*
 * A designer for radial numeric pointer Web Forms controls that adds nothing to
 * NumericPointerDesigner. Its constructor only calls the base constructor.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Provides UI element designer experience and code generation. 
    /// </summary>
    internal class RadialNumericPointerDesigner : NumericPointerDesigner
    {
        #region RadialNumericPointerDesigner

        public RadialNumericPointerDesigner()
            : base()
        {
        }

        #endregion
    }
}
