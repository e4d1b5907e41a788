/*
 * Abstracts a list control for editors: item lookup by index, a settable owner-draw mode, and
 * font-change and draw-item events.
 */
using System;
using System.Windows.Forms;

namespace NationalInstruments.Design
{
    internal interface IEditorListControl
    {
        object GetItem(int index);
        DrawMode DrawMode { get; set; }
        event EventHandler FontChanged;
        event DrawItemEventHandler DrawItem;
    }
}
