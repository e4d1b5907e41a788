/*
 * Row view model for file reference rows in a component source table that adds build-option
 * checkboxes to the configuration pane. Unless the row's envoy is a palette definition, it opens a
 * build-options group. It adds one checkbox chosen by component type, export for dynamic libraries
 * and top level otherwise, plus an always-include checkbox. Each checkbox is a shell command
 * instance bound to the component definition.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This is the view model for file reference rows
    /// </summary>
    public class FileReferenceRowViewModel : ComponentSourceTableRowViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FileReferenceRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentTableViewModel tableViewModel) : base(rowContent, dataSource, tableViewModel)
        {
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content comes first, so these checkboxes are added after whatever the shared
            // row view model contributes.
            base.CreateCommandContent(context);
            // Rows whose envoy has the palette definition type get no build options; only the base
            // content appears.
            if (EnvoyForRow.ModelDefinitionType != (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition")
            {
                // Nesting the using blocks places the checkboxes inside the build-options group
                // within the configuration pane.
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ComponentSourceTableCommandContentProvider.ComponentItemBuildOptionsCommand))
                    {
                        // Dynamic libraries get a set-export checkbox and every other component
                        // type gets set-top-level, so exactly one of the two appears.
                        if (ComponentDefinition.ComponentType == ComponentType.DynamicLibrary)
                        {
                            //Shell command instance name is shown instead of DisplayName
                            var setExportedCommandInstance = new ShellCommandInstance(ComponentSourceTableCommandContentProvider.SetExportCommand, ComponentDefinition);
                            context.Add(setExportedCommandInstance, CheckBoxFactory.ForConfigurationPane);
                        }
                        else
                        {
                            //Shell command instance name is shown instead of DisplayName
                            var setTopLevelCommandInstance = new ShellCommandInstance(ComponentSourceTableCommandContentProvider.SetTopLevelCommand, ComponentDefinition);
                            context.Add(setTopLevelCommandInstance, CheckBoxFactory.ForConfigurationPane);
                        }

                        //Shell command instance name is shown instead of DisplayName
                        var alwaysIncludeCommandInstance = new ShellCommandInstance(ComponentSourceTableCommandContentProvider.SetAlwaysIncludeCommand, ComponentDefinition);
                        // The always-include checkbox is added for every component type.
                        context.Add(alwaysIncludeCommandInstance, CheckBoxFactory.ForConfigurationPane);
                    }
                }
            }
        }
    }
}
