namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	/// <summary>
    /// Visual displayed while waiting for the user to type the numbers for the new hold text or press the up or down key
    /// to rotate 90 degrees in the positive or negative direction.
    /// </summary>
    public partial class DragOrTypePromptVisual
        {

        /// <summary>
        /// Ctor
        /// </summary>
        public DragOrTypePromptVisual()
            {
            // Loads the XAML content. Without this call the visual has no children.
            InitializeComponent();
            }
        }
	}
