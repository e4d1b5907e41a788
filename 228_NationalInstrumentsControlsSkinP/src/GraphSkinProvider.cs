/*
 * Declares an empty class with no members, only a deprecation marker.
 */
namespace NationalInstruments.Controls.SkinProviders
{
    /// <summary>
    /// Passing false makes any use a compiler warning, not an error, so existing references still
    /// build.
    /// </summary>
    [System.Obsolete("Controls skins are being integrated into the Controls assemblies, and the SkinProviders assemblies are being removed. After the skins are integrated, this Obselete Warning will be changed to an Obsolete Error and you should remove all manual skin imports.", false)]
    public class GraphSkinProvider
    {
    }
}
