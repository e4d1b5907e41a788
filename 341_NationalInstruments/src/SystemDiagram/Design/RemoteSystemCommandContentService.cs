/*
 * Fills the configuration pane for a remote system, but only when at most one item is selected. It
 * finds the first system controller in the content and its descendants. If that controller is in a
 * remote system, it adds the driver details and software commands, then an advanced group with
 * password and disk commands. Feed management is added only when its feature toggle is on.
 */
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// Create ConfigurationPane command contents service for a remote system.
  /// </summary>
  public sealed class RemoteSystemCommandContentService : CommandContentService
  {
    /// <inheritdoc/>
    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
      // Two or more selected items add nothing, not even the pane scope.
      if (context.Selection.HasMoreThan(1))
        return;

      // This may be null when no descendant is a system controller. It is passed to
      // IsInRemoteSystem as is.
      var systemController = content.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
      // The pane scope opens even when the system is not remote, in which case it stays empty.
      using (context.AddConfigurationPaneContent())
      {
        if (DiagramDiscoveryUtilities.IsInRemoteSystem(systemController))
        {
          using (context.AddGroup(DriverDetailsCommands.Group))
          {
            // The image details show as wrapping static text inside their own subgroup, ahead of
            // ManageSoftware.
            using (context.AddGroup(DriverDetailsCommands.RemoteDriverSubgroup))
              context.Add(DriverDetailsCommands.RemoteSystemImageDetails, SystemDiagramCommandHelpers.StaticTextWrapWithOverflowFactory);
            context.Add(RemoteSystemManagementCommands.ManageSoftware);
          }
          using (context.AddGroup(AdvancedCommands.Group))
          {
            context.Add(RemoteSystemManagementCommands.SetPassword);
            context.Add(RemoteSystemManagementCommands.FormatDisk);

            // The toggle is read each time the pane is built.
            if (SystemDiagramFeatureToggles.IsLinuxRTFeedManagementEnabled)
              context.Add(RemoteSystemManagementCommands.ManageFeeds);
          }
        }
      }
    }
  }
}
