/*
 * Declares the handler signature for events that pass a sender and an EditorDrawItemEventArgs.
 */
using System.Windows.Forms;

namespace NationalInstruments.Design
{
    internal delegate void EditorDrawItemEventHandler(object sender, EditorDrawItemEventArgs e);
}
