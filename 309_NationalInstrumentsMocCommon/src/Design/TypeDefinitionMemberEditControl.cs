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
    /// callers use (the tree's height sizes the class view's member area).
    /// </summary>
    public class TypeDefinitionMemberEditControl : DocumentEditControl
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
            Content = MembersTreeView;
        }

        /// <summary>
        /// Gets the tree that shows the members.
        /// </summary>
        public TreeView MembersTreeView { get; }
    }
}
