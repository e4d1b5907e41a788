using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    // Written new (no part declares it): 351's panel selection helper gives no content font to a picture display, as
    // to the picture control; it names nothing on the model beyond its type.

    /// <summary>
    /// Model class for the picture display, a panel control that shows one of its pictures.
    /// </summary>
    public class PictureDisplayModel : PanelControlModel
    {
    }
}
