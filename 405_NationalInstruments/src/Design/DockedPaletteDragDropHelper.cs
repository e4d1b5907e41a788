using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part): the drag of a palette item's merge script out of a palette, from its users (the
// context palette's drag and drop, the palette items' drag).
namespace NationalInstruments.Design
{
    /// <summary>
    /// Drags the merge script of a palette item onto a designer: the drop target gets a <see cref="MergeScriptData"/>
    /// (for the palette of the edit control) under <see cref="MergeScriptDataFormat"/>, and the script as text.
    /// </summary>
    public static class DockedPaletteDragDropHelper
    {
        /// <summary>The data format of the merge script dragged.</summary>
        public static readonly string MergeScriptDataFormat = typeof(MergeScriptData).FullName;

        /// <summary>Makes the data of a merge script's drag.</summary>
        /// <param name="mergeScript">The merge script.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it is from.</param>
        /// <returns>The data object.</returns>
        public static System.Windows.DataObject CreateDragData(Func<string> mergeScript, string paletteIdentifier)
        {
            var data = new System.Windows.DataObject(MergeScriptDataFormat, new MergeScriptData(mergeScript, null, paletteIdentifier));
            data.SetText(mergeScript() ?? string.Empty);
            return data;
        }

        /// <summary>Starts the drag of a merge script.</summary>
        /// <param name="dragSource">The visual the drag starts from.</param>
        /// <param name="mergeScript">The merge script.</param>
        /// <param name="documentEditControl">The edit control whose palette the script is from, or null.</param>
        /// <param name="clickPlacement">Whether the item was clicked (it then follows the pointer until a click).</param>
        /// <param name="dragComplete">Told what the drop did.</param>
        /// <param name="designer">The designer the script is placed in, or null.</param>
        public static void StartDragDrop(PlatformVisual dragSource, string mergeScript, DocumentEditControl documentEditControl, bool clickPlacement,
            Action<DragDropEffects> dragComplete, DesignerEditControl designer)
        {
            var data = CreateDragData(() => mergeScript, documentEditControl?.EditorInfo?.PaletteIdentifier);
            NationalInstruments.Core.DragDrop.ClickPlacement = clickPlacement;
            NationalInstruments.Core.DragDrop.PlatformDoDragDrop(dragSource, data, DragDropEffects.Copy | DragDropEffects.Move, dragComplete);
        }
    }
}
