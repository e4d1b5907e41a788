using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides an interface for the <see cref="INumericPointer.PointerStyle"/> to present a
    /// drop-down editor with images.
    /// </summary>
    /// <remarks>
    /// Derivations that implement <see cref="INumericPointer"/> need to override
    /// <see cref="NumericPointerStyleEditor.DrawStylePreview"/> and <see cref="NumericPointerStyleEditor.Draw"/> in order to
    /// draw <see cref="INumericPointer.PointerStyle"/> properly so the drop-down list
    /// items look a certain way.
    /// </remarks>
	internal abstract class NumericPointerStyleEditor : PreviewDropDownEditor
    {
        #region Private Constants

        private const int DefaultNumberOfItemsToShowInEditor = 2;
        #endregion

 	    /// <summary>
 	    /// Draws an item in the drop-down list.
 	    /// </summary>
 	    /// <param name="style">The <see cref="NumericPointerStyle"/> to draw.</param>
 	    /// <param name="args">The arguments to draw.</param>
        protected abstract void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args);

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // False so the property grid does not paint a small value thumbnail beside the
            // property; previews are drawn only in the drop-down.
            return false;
        }

        /// <summary>
        /// Gets the height of an item in the drop-down list.
        /// </summary>
        protected override int ItemHeight
        {
            get { return 124; }
        }

        /// <summary>
        /// Gets the width of the preview for an item in the drop-down list.
        /// </summary>
        protected override int PreviewWidth
        {
            get { return 132; }
        }

        /// <summary>
        /// Gets the width of the drop-down list editor.
        /// </summary>
        protected override int EditorWidth
        {
            get { return 300; }
        }

        /// <summary>
        /// The number of items to show in the editor.
        /// </summary>
        protected override int NumberOfItemsToShowInEditor
        {
            // The 124 pixel items are tall, so two are shown at once.
            get { return DefaultNumberOfItemsToShowInEditor; }
        }

        /// <summary>
        /// Draws an item in the drop-down list..
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> object to use.</param>
        /// <param name="bounds">The bounds in which to draw.</param>
        /// <param name="item">The item to draw.</param>
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            // Nothing is drawn unless the edited instance resolves to an INumericPointer and the
            // item is a NumericPointerStyle.
            INumericPointer pointer = DesignUtility.GetInstanceOfType(Instance, typeof(INumericPointer)) as INumericPointer;
            Debug.Assert(pointer != null);
            if (pointer != null)
            {
                NumericPointerStyle itemStyle = item as NumericPointerStyle;
                Debug.Assert(itemStyle != null);
                if (itemStyle != null)
                {
                    // Bounds are adjusted for the pointer before the derived class draws the style
                    // into them.
                    Rectangle modifiedBounds = DesignUtility.GetDesignModePreviewBounds(pointer, bounds);
                    ComponentDrawArgs args = new ComponentDrawArgs(g, modifiedBounds);
                    DrawStylePreview(itemStyle, args);
                }
            }
        }
    }

}
