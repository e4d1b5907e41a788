/*
 * Radial pointer designer that adds nothing and inherits the range-fill and custom-division
 * behaviour of NumericPointerDesigner.
 */
using System.ComponentModel.Design;
using System.Web;

using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class RadialNumericPointerDesigner : NumericPointerDesigner
    {
        public RadialNumericPointerDesigner()
        {
        }
    }
}
