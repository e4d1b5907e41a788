/*
 * Builds, in code, the display and editing templates used for default data grid columns and for
 * column and row headers. GetDefaultColumn wraps a property's descriptor in a template column and
 * gives it a TextBlock display template and a TextBox editing template. Both are static instances,
 * created once and sealed, and the same two are handed to every default column whatever the
 * property type. The two header templates differ only in binding to Header or to RowIndex.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Provides the default columns for a generic list data source.
    /// </summary>
    internal static class DataGridDefaultColumnProvider
    {
        /// <summary>
        /// Gets a column prepopulated to display the specified property.
        /// </summary>
        /// <param name="propertyInfo">The property to display.</param>
        /// <returns>A DataGridColumn configured to display the specified property.</returns>
        public static DataGridColumn GetDefaultColumn(ItemPropertyInfo propertyInfo)
        {
            // The descriptor is cast with as, so a descriptor that is not a PropertyDescriptor
            // reaches the constructor as null.
            return new NationalInstruments.Controls.DataGridTemplateColumn(propertyInfo.Descriptor as PropertyDescriptor)
            {
                CellTemplate = GetDefaultCellTemplate(propertyInfo.PropertyType),
                CellEditingTemplate = GetDefaultCellEditingTemplate(propertyInfo.PropertyType),
                IsDefault = true
            };
        }

        /// <summary>
        /// The default text template for the header of a column.
        /// </summary>
        public static readonly DataTemplate DefaultColumnHeaderTemplate = CreateDefaultHeaderTemplate("Header");

        /// <summary>
        /// The default text template for the header of a row.
        /// </summary>
        public static readonly DataTemplate DefaultRowHeaderTemplate = CreateDefaultHeaderTemplate("RowIndex");

        /// <summary>
        /// The cell binds to a property named Value on its data context, not to the column's
        /// property by name, so every cell content object must expose Value.
        /// </summary>
        private static readonly DataTemplate _defaultCellTextTemplate =
            CreateDefaultCellTemplate("Value", typeof(String));

        private static readonly DataTemplate _defaultCellEditingTextTemplate =
            CreateDefaultCellEditingTemplate("Value", typeof(String));

        /// <summary>
        /// propertyType is ignored, so a number, bool or any other type is shown as text by the
        /// TextBlock binding's conversion.
        /// </summary>
        private static DataTemplate GetDefaultCellTemplate(System.Type propertyType)
        {
            return _defaultCellTextTemplate;
        }

        /// <summary>
        /// As with display, every property type gets the shared TextBox editor, which edits the
        /// value as text through the binding.
        /// </summary>
        private static DataTemplate GetDefaultCellEditingTemplate(System.Type propertyType)
        {
            return _defaultCellEditingTextTemplate;
        }

        private static DataTemplate CreateDefaultCellTemplate(string sourcePropertyName, System.Type propertyType)
        {
             DataTemplate template = new DataTemplate()
            {
                DataType = propertyType
            };

            FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            textBlockFactory.SetBinding(TextBlock.TextProperty, new Binding(sourcePropertyName));
            // Adds two units of space on the left and right so text does not touch the cell's
            // edges.
            textBlockFactory.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 2, 0));

            template.VisualTree = textBlockFactory;

            // Sealing makes the template immutable, which a static instance shared by all columns
            // needs; later changes to its factories would throw.
            template.Seal();
            return template;
        }

        private static DataTemplate CreateDefaultCellEditingTemplate(string sourcePropertyName, System.Type propertyType)
        {
            DataTemplate template = new DataTemplate()
            {
                DataType = propertyType
            };

            FrameworkElementFactory textBoxFactory = new FrameworkElementFactory(typeof(TextBox));
            textBoxFactory.SetBinding(TextBox.TextProperty, new Binding(sourcePropertyName));
            // Uses the system window colours for the editor, and the transparent border below
            // hides the TextBox frame inside the cell.
            textBoxFactory.SetValue(TextBox.BackgroundProperty, SystemColors.WindowBrush);
            textBoxFactory.SetValue(TextBox.ForegroundProperty, SystemColors.WindowTextBrush);
            textBoxFactory.SetValue(TextBox.BorderBrushProperty, Brushes.Transparent);

            template.VisualTree = textBoxFactory;

            template.Seal();
            return template;
        }

        private static DataTemplate CreateDefaultHeaderTemplate(string sourcePropertyName)
        {
            DataTemplate template = new DataTemplate()
            {
                DataType = typeof(String)
            };

            FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            textBlockFactory.SetBinding(TextBlock.TextProperty, new Binding(sourcePropertyName));
            textBlockFactory.SetValue(FrameworkElement.StyleProperty, null);

            FrameworkElementFactory borderFactory = new FrameworkElementFactory(typeof(Border));
            // The margin is 2 on the left and 3 on the right, so header text sits slightly off the
            // right edge.
            borderFactory.SetValue(Border.MarginProperty, new Thickness(2, 0, 3, 0));
            borderFactory.AppendChild(textBlockFactory);

            template.VisualTree = borderFactory;

            template.Seal();
            return template;
        }
    }
}
