/*
 * Defines the Ports group and the Manage Ports command. Running the command opens a drop-down
 * popup with a PopupCommandContentControl, anchored to the first selected item. The control is
 * exposed as a service on the command parameter for as long as the popup stays open.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
  public static class ReconfigurablePortCommands
  {
    public static readonly ICommandEx Group = new ShellRelayCommand()
    {
      LabelTitle = LocalizedStrings.SystemHardwareGroup_Ports,
      UniqueId = "PortCommands:Group",
      Weight = .125
    };

    /// <summary>
    /// The UniqueId is built from CommonContextMenuCommands and the name of its
    /// ManagePortsSelectionCommand, so both share one help id.
    /// </summary>
    public static readonly ICommandEx ManagePorts = new ShellSelectionRelayCommand(OnManagePortsSelection)
    {
      LabelTitle = LocalizedStrings.SystemHardware_ManagePortsCommand,
      RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
      UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(CommonContextMenuCommands).Name, nameof(CommonContextMenuCommands.ManagePortsSelectionCommand))
    };

    /// <summary>
    /// Only the first selected view model is used. An empty selection or a missing site opens
    /// nothing.
    /// </summary>
    private static void OnManagePortsSelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      var connectorOwner = selection.FirstOrDefault();
      if (site is null || connectorOwner is null)
        return;

      var title = LocalizedStrings.SystemHardware_ManagePortsPopupTitle;
      var popupContent = new PopupCommandContentControl(title, site);
      var popupParent = connectorOwner.View;
      // An owner with no view falls back to the site's root visual, so the popup still has an
      // anchor.
      if (popupParent == PlatformVisual.NullVisual)
        popupParent = site.RootVisual;

      var popup = site.OpenPopup(popupContent, popupParent, Placement.DropDown);
      // The service is attached after the popup opens and removed when it closes. This handler
      // pairs the two.
      parameter.AttachService(popupContent);
      popup.PopupClosed += (sender, e) => parameter.RemoveService(popupContent);
    }
  }
}
