using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The editor of a type definition's members: the tree of its member functions and properties. Merge scripts of
    /// member functions (a function dragged onto a class) carry its clipboard format and palette identifier, and its
    /// source table's drag and drop handler reads them. Written new: declared in no part; it holds the members its
    /// callers use (the tree's height sizes the class view's member area; the member table of
    /// TypeDefinitionMemberEditControl.Table.cs is where new members are selected and their names edited).
    /// </summary>
    public partial class TypeDefinitionMemberEditControl : DocumentEditControl
    {
        /// <summary>
        /// Identifier of the palette (merge scripts) this editor takes.
        /// </summary>
        public const string PaletteIdentifier = "TypeDefinitionMemberEditor";

        /// <summary>
        /// Clipboard data format of the members dragged or copied into this editor.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            NationalInstruments.Core.DragDrop.NIDataFormatPrefix + PaletteIdentifier,
            LocalizedStrings.TypeDefinitionMemberFunctionEditor_ClipboardFormatDisplayName);

        /// <summary>
        /// Creates the editor, its content the tree of members.
        /// </summary>
        public TypeDefinitionMemberEditControl()
        {
            MembersTreeView = new TreeView();
            var content = new DockPanel();
            DockPanel.SetDock(MembersTreeView, Dock.Top);
            content.Children.Add(MembersTreeView);
            AddMemberTable(content);
            Content = content;
        }

        /// <summary>
        /// Adds the table of the members below the tree (TypeDefinitionMemberEditControl.Table.cs).
        /// </summary>
        /// <param name="content">The editor's content.</param>
        partial void AddMemberTable(DockPanel content);

        /// <summary>
        /// Gets the tree that shows the members.
        /// </summary>
        public TreeView MembersTreeView { get; }
    }
}
