using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// The child row view model. This code is tied to
    /// <see cref="ComponentSourceTableRowViewModelManager"/> which wires up
    /// what row view models show for which row content model.
    /// </summary>
    public class FileReferenceRowViewModel : ComponentSourceTableRowViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of FileReferenceRowViewModel.
        /// </summary>
        /// <param name="rowContent">Gets associated IRowContent.</param>
        /// <param name="dataSource">The data source that is the parent of this instance.</param>
        /// <param name="sctViewModel">The ContentSctViewModel that is the parent of this instance.</param>
        public FileReferenceRowViewModel(
            IRowContent rowContent,
            DataSource<IRowContent?> dataSource,
            ContentSctViewModel sctViewModel)
            : base(rowContent, dataSource, sctViewModel)
        {
        }

        #endregion

        #region CommandContent

        /// <inheritdoc />
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // Palette definitions get no build options. Other files get one checkbox for either
            // Export (applications) or Top Level (other component types), plus Always Include.
            base.CreateCommandContent(context);
            if (EnvoyForRow.ModelDefinitionType != (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition")
            {
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(ComponentSourceTableCommandContentProvider.ComponentItemBuildOptionsCommand))
                {
                    // Applications show Export in place of Top Level; both commands take the
                    // component definition as their parameter.
                    if (ComponentDefinition.ComponentType == ComponentType.Application)
                    {
                        var setTopLevel = new ShellCommandInstance(
                            ComponentSourceTableCommandContentProvider.SetExportCommand,
                            ComponentDefinition);
                        context.Add(setTopLevel, CheckBoxFactory.ForConfigurationPane);
                    }
                    else
                    {
                        var setTopLevel = new ShellCommandInstance(
                            ComponentSourceTableCommandContentProvider.SetTopLevelCommand,
                            ComponentDefinition);
                        context.Add(setTopLevel, CheckBoxFactory.ForConfigurationPane);
                    }

                    var setAlwaysInclude = new ShellCommandInstance(
                        ComponentSourceTableCommandContentProvider.SetAlwaysIncludeCommand,
                        ComponentDefinition);
                    context.Add(
                        setAlwaysInclude,
                        CheckBoxFactory.ForConfigurationPane);
                }
            }
        }

        #endregion
    }
}
