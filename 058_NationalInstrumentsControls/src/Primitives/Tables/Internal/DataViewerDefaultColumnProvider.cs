/*
 * Builds the WPF data templates and default columns that DataViewer uses when it creates columns
 * on its own. Header templates and text cell templates are built once in static fields and sealed,
 * so every default column shares the same instances. GetDefaultColumn wraps an item property in a
 * DataViewerTemplateColumn, attaches the shared display and editing templates and marks it as a
 * default column. Each template is a FrameworkElementFactory tree whose text is bound to one named
 * property of the cell or header data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System;
using System.ComponentModel;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Provides the default column types and generates default column templates for <see cref="DataViewer"/>.
    /// </summary>
    internal static class DataViewerDefaultColumnProvider
    {
        /// <summary>
        /// Gets the default column template for row headers.
        /// </summary>
        public static readonly DataTemplate DefaultRowHeaderTemplate = CreateDefaultHeaderTemplate("RowIndex");

        /// <summary>
        /// Gets the default column template for header cells.
        /// </summary>
        public static readonly DataTemplate DefaultColumnHeaderTemplate = CreateDefaultHeaderTemplate("Header");

        /// <summary>
        /// The cell templates are bound to "Value" and built once for string. The two Get methods
        /// below hand out these same sealed instances for every property type.
        /// </summary>
        private static readonly DataTemplate _defaultCellTextTemplate = CreateDefaultCellTemplate("Value", typeof(string));
        private static readonly DataTemplate _defaultCellEditingTextTemplate = CreateDefaultCellEditingTemplate("Value", typeof(string));

        /// <summary>
        /// The descriptor is cast with "as", so a descriptor that is not a PropertyDescriptor
        /// reaches the column constructor as null rather than throwing here.
        /// </summary>
        public static DataViewerColumn GetDefaultColumn(ItemPropertyInfo propertyInfo) =>
            new DataViewerTemplateColumn(propertyInfo.Descriptor as PropertyDescriptor)
            {
                CellTemplate = GetDefaultCellTemplate(propertyInfo.PropertyType),
                CellEditingTemplate = GetDefaultCellEditingTemplate(propertyInfo.PropertyType),
                IsDefault = true
            };
        private static DataTemplate GetDefaultCellTemplate(Type propertyType)
        {
            // The propertyType argument is ignored, so an int or a DateTime property gets the same
            // text template as a string.
            return _defaultCellTextTemplate;
        }

        private static DataTemplate GetDefaultCellEditingTemplate(Type propertyType)
        {
            return _defaultCellEditingTextTemplate;
        }

        /// <summary>
        /// Seal makes the template read-only once built, which lets one static instance be shared
        /// by every default column.
        /// </summary>
        private static DataTemplate CreateDefaultCellTemplate(string sourcePropertyName, Type propertyType)
        {
            var template = new DataTemplate
            {
                DataType = propertyType
            };
            var textBlockElement = new FrameworkElementFactory(typeof(TextBlock));
            textBlockElement.SetBinding(TextBlock.TextProperty,
                new Binding(sourcePropertyName));
            // A margin of 2 on the left and right keeps the text off the cell borders.
            textBlockElement.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 0, 2, 0));
            template.VisualTree = textBlockElement;
            template.Seal();

            return template;
        }

        private static DataTemplate CreateDefaultCellEditingTemplate(string sourcePropertyName, Type propertyType)
        {
            var template = new DataTemplate
            {
                DataType = propertyType
            };
            var textBoxElement = new FrameworkElementFactory(typeof(TextBox));
            textBoxElement.SetBinding(TextBox.TextProperty,
                new Binding(sourcePropertyName));
            // The editing TextBox takes the system window colours and a transparent border.
            textBoxElement.SetValue(Control.BackgroundProperty, SystemColors.WindowBrush);
            textBoxElement.SetValue(Control.ForegroundProperty, SystemColors.WindowTextBrush);
            textBoxElement.SetValue(Control.BorderBrushProperty, Brushes.Transparent);

            template.VisualTree = textBoxElement;
            template.Seal();

            return template;
        }

        /// <summary>
        /// The bound property is "RowIndex" for row headers and "Header" for column headers, as
        /// passed by the two static fields above.
        /// </summary>
        private static DataTemplate CreateDefaultHeaderTemplate(string sourcePropertyName)
        {
            var template = new DataTemplate
            {
                DataType = typeof(string)
            };
            var textBlockElement = new FrameworkElementFactory(typeof(TextBlock));
            textBlockElement.SetBinding(TextBlock.TextProperty,
                new Binding(sourcePropertyName));
            // Setting Style to null locally keeps an implicit TextBlock style in the tree from
            // being applied to header text.
            textBlockElement.SetValue(FrameworkElement.StyleProperty, null);
            var borderElement = new FrameworkElementFactory(typeof(Border));
            // The Border carries the padding (2 left, 3 right), so the TextBlock inside it has no
            // margin of its own.
            borderElement.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 0, 3, 0));
            borderElement.AppendChild(textBlockElement);
            template.VisualTree = borderElement;
            template.Seal();

            return template;
        }
    }
}
