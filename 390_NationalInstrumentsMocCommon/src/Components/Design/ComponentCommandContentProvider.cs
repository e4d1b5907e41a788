/*
 * Supplies Components commands to the shell's command presentation: application-level commands for
 * adding new applications and libraries, context-menu commands for component configurations and
 * for making a new component from selected project items, and toolbar build, run and debug
 * commands for component documents. Each override only appends entries to the context it is given,
 * and the context-menu and document overrides run the base implementation before adding their own.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using Document = NationalInstruments.Shell.Document;

namespace NationalInstruments.MocCommon.Components.Design
{
   /// <summary>
   /// Class responsible for providing Components menu commands content as well as other commands.
   /// </summary>
   [ExportPushCommandContent]
   [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
   internal class ComponentCommandContentProvider : PushCommandContent
   {
      #region Constant Variables

      public const string ExportIdentifierGuid = "{989BC40F-5590-4752-98B6-C5C490813990}";

      /// <summary>
      /// Derived from the component editor's unique-id prefix, so ids built from it share that
      /// namespace.
      /// </summary>
      public static readonly string ComponentCommandContentProviderUniqueIdPrefix = ComponentCommands.ComponentEditorUniqueIdPrefix + "ComponentCommandContentProvider.";

      #endregion

      #region Properties

      /// <summary>
      /// The composition host.
      /// </summary>
      [Import]
      public ICompositionHost Host
      {
         get;
         set;
      }

      #endregion

      #region Member Functions

      /// <inheritdoc/>
      public override void CreateApplicationContent(ICommandPresentationContext context)
      {
         // When the host allows target configuration, the dialog variants are offered so the user
         // can choose a configuration; otherwise the variants that apply a default configuration
         // are added instead, so exactly two commands are added either way.
         if (Host.IsTargetConfigurationAllowed())
         {
            context.Add(ComponentCommands.AddNewApplicationDialogCommand);
            context.Add(ComponentCommands.AddNewLibraryDialogCommand);
         }
         else
         {
            context.Add(ComponentCommands.AddNewApplicationWithDefaultConfigurationCommand);
            context.Add(ComponentCommands.AddNewLibraryWithDefaultConfigurationCommand);
         }
      }

      /// <inheritdoc/>
      public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
      {
         // Base content is added first, so the entries below follow it in the menu.
         base.CreateContextMenuContent(context, sourceVisual);

         // Only the first selected configuration view model is used; any further selected
         // configurations add no extra entries.
         var configurationViewModel = context.Selection.OfType<ComponentConfigurationViewModel>().FirstOrDefault();
         if (configurationViewModel != null)
         {
            CreateContextMenuContentForConfiguration(context, configurationViewModel.ComponentViewModel);
         }

         var projectItemViewModel = sourceVisual.DataContext as ProjectItemViewModel;

         // Link items are excluded, so right-clicking a link never offers making a component from
         // the selection.
         if (projectItemViewModel != null && !projectItemViewModel.IsLinkItem)
         {
            // This is a deferred Select over a snapshot list, so it is enumerated again by All and
            // by whatever consumes the command parameter.
            var envoys = projectItemViewModel.ProjectExplorerViewModel.SelectedProjectItems.ToList().Select(viewModel => viewModel.Envoy);
            // All returns true for an empty selection, so in that case the command is still added,
            // with an empty sequence as its parameter.
            if (envoys.All(envoy =>
            {
               return envoy != null && envoy.CanEverBeReparentedInComponent();
            }))
            {
               context.Add(ComponentCommands.AddNewComponentFromItemContextMenuCommand.SetParameter(envoys));
            }
         }
      }

      /// <inheritdoc/>
      public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
      {
         base.CreateCommandContentForDocument(context, document);
         AddBuildCommandsToToolbarForComponentDocument(context, document);
      }

      /// <summary>
      /// Creates the context menu content for a <see cref="ComponentConfigurationViewModel"/>.
      /// </summary>
      private void CreateContextMenuContentForConfiguration(ICommandPresentationContext context, ComponentViewModel componentViewModel)
      {
         // Both the add and remove commands receive the owning component view model rather than
         // the selected configuration.
         context.Add(ComponentCommands.AddNewComponentConfigurationCommand.SetParameter(componentViewModel));
         context.Add(ComponentCommands.RemoveComponentConfigurationCommand.SetParameter(componentViewModel));
      }

      /// <summary>
      /// Adds the build commands to the toolbar for the component document.
      /// </summary>
      private void AddBuildCommandsToToolbarForComponentDocument(ICommandPresentationContext context, Document document)
      {
         // Documents that are not component documents get no build commands.
         if (document is ComponentDocument componentDocument)
         {
            // The null-conditional chain yields null if the component view model or its in-edit
            // configuration view model is missing, and that case skips the toolbar entirely.
            ComponentConfiguration componentConfiguration = componentDocument.ComponentViewModel?.InEditConfigurationViewModel?.ComponentConfiguration;
            ComponentEditorViewModel componentEditorViewModel = componentDocument.ComponentEditorViewModel;
            if (componentEditorViewModel != null && componentConfiguration != null && componentConfiguration.IsBuildableOnCurrentTarget())
            {
               ComponentType componentType = componentDocument.ComponentDefinition.ComponentType;
               // The nested using blocks scope the groups, so commands added inside them are
               // placed in the document toolbar's left group.
               using (Shell.ShellCommands.AddDocumentToolBarContent(context))
               {
                  using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                  {
                     if (componentType == ComponentType.Application)
                     {
                        // Applications get a split button: its main part builds, and its drop-down
                        // offers build, run and debug, all bound to the same editor view model.
                        using (context.AddGroup(BuildComponentCommand.ForToolBarButton.SetParameter(componentEditorViewModel), SplitButtonLayoutFactory.ForToolBar))
                        {
                           context.Add(BuildComponentCommand.ForToolBarDropDownChoice.SetParameter(componentEditorViewModel));
                           context.Add(RunApplicationCommand.ForToolBarDropDownChoice.SetParameter(componentEditorViewModel));
                           context.Add(DebugApplicationCommand.ForToolBarDropDownChoice.SetParameter(componentEditorViewModel));
                        }
                     }
                     else
                     {
                        // Non-application component types get a single build button, unless the
                        // host-dependent check says this library type should block building.
                        if (!componentType.IsLibraryAndShouldBlockBuild(Host))
                        {
                           context.Add(BuildComponentCommand.ForToolBarButton.SetParameter(componentEditorViewModel));
                        }
                     }
                  }
               }
            }
         }
      }

      #endregion

   } //class ComponentCommandContentProvider
} //namespace
