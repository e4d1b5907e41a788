namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// ListBoxDragLineAdorner is a DragLineAdorner tailored
    /// for ListBox controls.
    /// </summary>
    public class ListBoxDragLineAdorner : DragLineAdorner
    {
        /// <summary>
        /// Creates a new DragLineAdorner instance.
        /// </summary>
        /// <param name="listBox">The listBox control.</param>
        public ListBoxDragLineAdorner(System.Windows.Controls.ListBox listBox)
            : base(listBox)
        {
        }
    }
}
