/*
 * Builds the configuration pane for resource item owners, a type this service extends through its
 * ExportGroup registration. It first adds the shared default properties group. Then comes a
 * properties group: a timestamp checkbox, deterministic access behind its feature toggle, the
 * export options behind the static tag proxies toggle, and the plugin selector at Beta readiness.
 * The initial-values group comes last. One ContextStatesParameter is passed to both shared
 * builders so their commands carry the same instance.
 */
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.DataComms.SystemModel;
namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
  [ExportGroup(TypeRelationship.Extends, TypeConstants.ResourceItemOwnerType)]
  internal sealed class TagOwnerCommandContentService : CommandContentService
  {
    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
      var statesParameter = new ContextStatesParameter();
      
      // With zero or several elements selected, no pane content is added and the states parameter
      // goes unused.
      if(!context.Selection.HasExactly(1))
      {
        return;
      }
      using (context.AddConfigurationPaneContent())
      {
        context.AddDefaultPropertiesRightRailGroup(statesParameter);
        
        using (var rightRailPropertiesSection = context.AddGroup(ResourceCommands.PropertiesGroup))
        {
          context.Add(HasTimestampCommand.Command, CheckBoxFactory.ForConfigurationPane);
          if (DataCommsFeatureToggles.IsDeterministicAccessEnabled)
          {
            context.Add(HasDeterministicAccessCommand.Command, CheckBoxFactory.ForConfigurationPane);
          }
          // The export, custom export name, export name, scope and remote-write commands appear
          // together or not at all.
          if (DataCommsFeatureToggles.IsStaticTagProxiesEnabled)
          {
            context.Add(IsExportCommand.Command, CheckBoxFactory.ForConfigurationPane);
            context.Add(IsCustomExportNameCommand.Command, CheckBoxFactory.ForConfigurationPane);
            context.Add(ExportNameCommand.Command);
            context.Add(ScopeCommand.Command);
            context.Add(AllowRemoteWritesCommand.Command,CheckBoxFactory.ForConfigurationPane);
          }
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
