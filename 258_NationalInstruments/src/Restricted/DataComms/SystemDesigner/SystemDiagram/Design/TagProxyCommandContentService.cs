/*
 * Builds the configuration pane for tag proxies in the same order as the owner service. It adds
 * the shared default properties group, then a properties group, then the initial-values group,
 * with one ContextStatesParameter shared across them. Its properties group always shows timestamp,
 * deterministic access, link URL, scope and request-remote-writes controls, plus the plugin
 * selector at Beta readiness.
 */
using NationalInstruments;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.DataComms.SystemModel;
namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
  internal sealed class TagProxyCommandContentService : CommandContentService
  {
    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
      var statesParameter = new ContextStatesParameter();
      // Unlike the owner service, this service does not check how many elements are selected
      // before adding pane content.
      using (context.AddConfigurationPaneContent())
      {
        context.AddDefaultPropertiesRightRailGroup(statesParameter);
        
        using (var rightRailPropertiesSection = context.AddGroup(ResourceCommands.PropertiesGroup))
        {
          context.Add(HasTimestampCommand.Command, CheckBoxFactory.ForConfigurationPane);
          context.Add(HasDeterministicAccessCommand.Command, CheckBoxFactory.ForConfigurationPane);
          context.Add(UrlToLinkToCommand.Command);
          context.Add(ScopeCommand.Command);
          context.Add(RequestRemoteWritesCommand.Command, CheckBoxFactory.ForConfigurationPane);
          if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Beta))
          {
            context.Add(SelectedPluginCommand.Command);
          }
        }
        
        // Add InitialValue Command
        context.AddInitialValuesCommand(content, statesParameter);
      }
    }
  }
}
