using System;
using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides both design-time UI and editing logic for editing a Legend.
    /// </summary>
    internal class LegendItemCollectionEditor : CollectionEditorBase
    {
        /// <summary>
        /// Initializes an instance of the class using the specified collection type.
        /// </summary>
        /// <param name="type">The type of the collection to edit.</param>
        public LegendItemCollectionEditor(Type type) : base(type)
        {
        }

        /// <summary>
        /// Creates a new item for the ILegend.Items object.
        /// </summary>
        /// <param name="itemType">The type of the item.</param>
        /// <returns>The new item for the collection.</returns>
        protected override object CreateInstance(Type itemType)
        {
            object obj = base.CreateInstance(itemType);

            LegendItem item = obj as LegendItem;
            if (item != null)
            {
                // The new item is named after the legend's current item count, so the first item
                // added to an empty legend becomes "Item 0".
                ILegend legend = DesignUtility.GetInstanceOfType(Instance, typeof(ILegend)) as ILegend;
                if (legend != null)
                {
                    // The default item is created with an empty string.  Provide a more meaningful default.
                    PropertyDescriptor textProperty = System.ComponentModel.TypeDescriptor.GetProperties(item)["Text"];
                    if (textProperty != null)
                    {
                        // The invariant culture keeps the default name the same whatever the
                        // designer's locale.
                        textProperty.SetValue(item, string.Format(System.Globalization.CultureInfo.InvariantCulture, "Item {0}", legend.Items.Count));
                    }
                }
            }

            return item;
        }
    }
}
