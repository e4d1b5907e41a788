using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.MeasurementStudio.ParameterAssistant
{
    /// <summary>
    /// The value editor of an item-list provider whose items all show one icon: the assistant drops down the list of
    /// <see cref="Items"/> and the picked item becomes the value; the icon is painted beside the value.
    /// </summary>
    public class SingleIconItemListEditor : UITypeEditor
    {
        private readonly ItemListProvider _provider;
        private readonly Icon _icon;
        private readonly ArrayList _items = new ArrayList();

        public SingleIconItemListEditor(ItemListProvider provider, Icon icon)
        {
            _provider = provider;
            _icon = icon;
        }

        /// <summary>Gets the items the drop-down list offers.</summary>
        public IList Items
        {
            get { return _items; }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null)
                return value;
            using (var list = new ListBox { BorderStyle = BorderStyle.None, IntegralHeight = true })
            {
                foreach (object item in _items)
                    list.Items.Add(item);
                list.SelectedItem = value;
                list.Click += (sender, e) => editorService.CloseDropDown();
                editorService.DropDownControl(list);
                if (list.SelectedItem == null)
                    return value;
                _provider.Value = list.SelectedItem;
                return list.SelectedItem;
            }
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return _icon != null;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            e.Graphics.DrawIcon(_icon, e.Bounds);
        }
    }
}
