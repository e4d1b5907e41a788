using NationalInstruments.Core;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Shows a shape dialog.
    /// </summary>
    public class ShapeDialog : BaseWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeDialog"/> class. 
        /// </summary>
        public ShapeDialog()
        {
            // The dialog binds to itself, so template bindings resolve against the window's own
            // properties.
            DataContext = this;
            // The inner control is created here; the Control property and the overloaded
            // constructor both depend on Content staying a ShapeDialogControl.
            Content = new ShapeDialogControl();
            ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// Customized constructor for this dialog to hide the AUTO and VARIABLE SIZE buttons if they are hidden from context menu.
        /// </summary>
        /// <param name="hideAutoAndVariableSizeButtons">Flag to hide the Auto and Variable size buttons.</param>
        public ShapeDialog(bool hideAutoAndVariableSizeButtons) : this()
        {
            // This runs after the default constructor, so Content already holds the
            // ShapeDialogControl and the cast succeeds.
            if (hideAutoAndVariableSizeButtons)
            {
                ((ShapeDialogControl)Content).HideAutoAndVariableSizeButtons();
            }
        }

        /// <summary>
        /// Gets a reference to the inner ShapeDialogControl.
        /// </summary>
        public ShapeDialogControl Control
        {
            // Returns null if Content has been replaced by something other than a
            // ShapeDialogControl.
            get { return Content as ShapeDialogControl; }
        }
    }
}
