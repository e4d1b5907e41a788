// Written new: ImageControl.xaml keeps two of these as resources (TitleLeftMargin, MoreInfoTopMargin), which no file
// held; nothing reads them.
namespace Lego.Retail.Lobby
{
    /// <summary>
    /// A margin kept as a resource.
    /// </summary>
    public class ThicknessWrapper
    {
    }
}
