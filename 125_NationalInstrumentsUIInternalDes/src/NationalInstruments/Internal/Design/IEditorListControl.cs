using System;
using System.Windows.Forms;

namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Abstraction over list controls so editors can owner-draw items regardless of the
    /// concrete control (the copy 369 holds under NationalInstruments.Design).
    /// </summary>
    internal interface IEditorListControl
    {
        object GetItem(int index);
        DrawMode DrawMode { get; set; }
        event EventHandler FontChanged;
        event DrawItemEventHandler DrawItem;
    }
}
