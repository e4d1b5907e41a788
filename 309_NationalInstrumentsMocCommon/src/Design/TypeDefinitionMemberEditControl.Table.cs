using System.Windows.Controls;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Restricted.MocCommon.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The member table of the type definition's member editor (written new with the editor): the commands that add a
    /// member select its row and edit its name in this table.
    /// </summary>
    public partial class TypeDefinitionMemberEditControl
    {
        /// <summary>
        /// Gets the table of the type definition's members.
        /// </summary>
        public ScalableConfigurationTable SctControl { get; private set; }

        partial void AddMemberTable(DockPanel content)
        {
            SctControl = new TypeDefinitionMemberEditorScalableConfigurationTable();
            content.Children.Add(SctControl);
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            // The table shows the member rows of the type definition this editor edits.
            var typeDefinitionViewModel = ViewModel?.Designer?.RootViewModel as TypeDefinitionViewModel;
            SctControl.DataContext = typeDefinitionViewModel?.TypeDefinitionMemberSourceTableViewModel;
        }
    }
}
