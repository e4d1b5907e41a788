/*
 * Builds or reuses an ArrayElement for a table cell, stamps it with the allocation and enabled
 * flags fixed at construction, and passes it to the base loader. Both flags are part of the value
 * key, so cells that differ only in those flags get different keys.
 */
using System;
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    public class ArrayCellTemplate : Tables.TabularCellLoader
    {
        public ArrayCellTemplate(DataTemplate contentTemplate, bool isAllocated, bool isEnabled)
            : base(contentTemplate)
        {
            IsAllocated = isAllocated;
            IsEnabled = isEnabled;
        }

        protected bool IsAllocated { get; }

        protected bool IsEnabled { get; }

        public override object ValueKey => Tuple.Create(base.ValueKey, IsAllocated, IsEnabled);

        public override FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
        {
            var arrayElement = existingElement as ArrayElement;
            // A reused ArrayElement keeps its existing ElementTemplate; only a new element gets
            // this loader's Template.
            if (!(existingElement is ArrayElement))
            {
                arrayElement = new ArrayElement();
                arrayElement.ElementTemplate = Template;
            }
            arrayElement.IsAllocated = IsAllocated;
            arrayElement.IsEnabled = IsEnabled;
            return base.LoadFrameworkElement(arrayElement);
        }
    }
}
