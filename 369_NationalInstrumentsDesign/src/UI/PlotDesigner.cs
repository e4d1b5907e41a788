using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// <para><c>Plot</c> has no additional <see cref="DesignConverter"/> support.</para>
    /// </summary>
 	internal class PlotDesigner : ControlEntityDesigner
    {
    }

}
