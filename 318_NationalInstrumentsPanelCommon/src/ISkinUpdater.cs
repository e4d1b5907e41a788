using System.Collections.Generic;

namespace NationalInstruments.PanelCommon;

/// <summary>
/// Responsible for updating and changing HTML control skins.
/// </summary>
public interface ISkinUpdater
{
    /// <summary>
    /// Indicates whether target supports skinning.
    /// </summary>
    bool SupportsSkinning { get; }

    /// <summary>Empty the list of skins being updated.</summary>
    void ClearRequiredSkins();

    /// <summary>Adds a skin that's required for target ControlModel.</summary>
    void AddRequiredSkin(System.Type t);

    /// <summary>Returns CSS file required for target ControlModel for given controlSkin.</summary>
    IEnumerable<string> UpdateSkinsForSkinChange(string controlSkin);

    /// <summary>Returns the skins required for target ControlModel in given controlSkin.</summary>
    IEnumerable<string> UpdateSkinsForNewElement(string controlSkin, System.Type elementType);

}
