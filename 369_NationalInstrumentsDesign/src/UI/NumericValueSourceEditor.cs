using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Dropdown editor for the INumericValueSource interface.  Shows previews of each control in a dropdown list.
    /// </summary>
    internal class NumericValueSourceEditor : PreviewDropDownEditor
    {
        // two items, since the editor builds one item for every provider in the same parent container/form, 
        // and each editor dropdown has its own drawing background that will mask the others
        private const int DefaultNumberOfItemsToShowInEditor = 2;

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Returning false keeps the property grid from drawing a small preview swatch beside
            // the value; previews appear only in the dropdown.
            return false;
        }

        protected override int ItemHeight
        {
            get { return 124; }
        }

        protected override int PreviewWidth
        {
            get { return 132; }
        }

        protected override int EditorWidth
        {
            get { return 300; }
        }

        /// <summary>
        /// Two items are shown because each provider in the container gets its own item whose
        /// background would mask the others.
        /// </summary>
        protected override int NumberOfItemsToShowInEditor
        {
            get { return DefaultNumberOfItemsToShowInEditor; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                // The converter for the interface type supplies the list of candidate sources
                // shown in the dropdown.
                return TypeDescriptor.GetConverter(typeof(INumericValueSource));
            }
        }

        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            // Bounds are adjusted per item before drawing so each control's preview fits its cell.
            Rectangle drawBounds = DesignUtility.GetDesignModePreviewBounds(item, bounds);
            // Items that are neither IControlBase nor ControlEntity are left blank rather than
            // failing.
            if (item is IControlBase)
            {
                IControlBase control = (IControlBase)item;
                control.Draw(new ComponentDrawArgs(g, drawBounds));
            }
            else if (item is ControlEntity)
            {
                ControlEntity control = (ControlEntity)item;
                control.Draw(new ComponentDrawArgs(g, drawBounds));
            }
        }
    }
}
