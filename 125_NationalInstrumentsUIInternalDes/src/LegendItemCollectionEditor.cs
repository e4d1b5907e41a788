/*
 * Creates new legend items for the legend collection editor. Each new item gets a default caption
 * numbered by how many items the edited legend already holds.
 */
using System;
using System.Globalization;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LegendItemCollectionEditor : CollectionEditorBase
    {
        public LegendItemCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override object CreateInstance(Type itemType)
        {
            LegendItem legendItem = base.CreateInstance(itemType) as LegendItem;
            if (legendItem != null)
            {
                ILegend instance = DesignUtility.GetInstanceOfType(Instance, typeof(ILegend)) as ILegend;
                if (instance != null)
                {
                    // Text is set through the component model's property descriptor; when no Text
                    // property exists, the lookup is null and the caption is left unset. Example:
                    // a legend holding 3 items names the new one "Item 3" in the invariant
                    // culture. A non-LegendItem from the base comes back as null.
                    System.ComponentModel.PropertyDescriptor descriptor = System.ComponentModel.TypeDescriptor.GetProperties(legendItem)["Text"];
                    if (descriptor != null)
                    {
                        descriptor.SetValue(legendItem, string.Format(CultureInfo.InvariantCulture, "Item {0}", instance.Items.Count));
                    }
                }
            }
            return legendItem;
        }
    }
}
