/*
 * Turns a TableModel into XAML for a Table control. AttributeName maps Value to ItemsSource and
 * gives header, size, sort and header-editability properties their default names. VisitProperty
 * writes each index-keyed dictionary as one attribute string and leaves IsReadOnly to
 * GenerateAdditionalData. VisitComponent leaves out the cell editor model, which
 * GenerateAdditionalData emits as the CellTemplate data template instead. GenerateAdditionalData
 * also attaches the context menu and adds a converter and the cell's runtime type to the
 * ItemsSource binding, but only if that binding is already among the attributes as a markup
 * extension.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Controls.Runtime;

namespace NationalInstruments.Controls.SourceModel
{
    public partial class TableModel
    {
        private sealed class TableXamlGenerationHelper : TabularControlXamlGenerationHelperBase
        {
            public override Type ControlType
            {
                get { return typeof(Table); }
            }

            /// <summary>
            /// Gets the name to use in the xaml for the symbol.
            /// </summary>
            /// <param name="model">The model the property belongs to.</param>
            /// <param name="propertyName">The property symbol</param>
            /// <returns>The name to use in the xaml.</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case TableModel.ValueName:
                        // Value becomes ItemsSource, which GenerateAdditionalData later looks up
                        // by name to attach its converter.
                        return new NameWithNamespace("ItemsSource", string.Empty);
                    case TableModel.ColumnHeadersName:
                    case TableModel.ColumnWidthsName:
                    case TableModel.RowHeadersName:
                    case TableModel.RowHeightsName:
                    case TableModel.SortedColumnsName:
                    case TableModel.IsHeaderEditableName:
                        return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }

            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // in pf xaml it's sometimes appropriate to not include the element, table is one of those cases
                var tableModel = model as TableModel;
                // The cell editor is skipped here because it is emitted once, as the CellTemplate.
                // Every other component still goes through the base visitor.
                if (component != tableModel.TableElement)
                    base.VisitComponent(model, component, uiElement, context);
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var tableModel = model as TableModel;

                // When the model is not a TableModel, nothing is written, including base handling.
                if (tableModel != null)
                {
                    switch (propertySymbol.Name)
                    {
                        // Nothing is added here, so the only IsReadOnly attribute is the one
                        // GenerateAdditionalData writes from the model.
                        case "IsReadOnly":
                            // we handle IsReadOnly in GenerateAdditionalData()
                            break;
                        case ColumnHeadersName:
                            var converter1 = new IndexedDictionaryConverter<string>();
                            // The dictionary maps a column index to its header text.
                            // IndexedDictionaryConverter turns the whole map into a single
                            // attribute string, and the next four cases do the same for their
                            // value types.
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), converter1.ConvertToString(tableModel.ColumnHeaders));
                            break;
                        case RowHeadersName:
                            var converter2 = new IndexedDictionaryConverter<string>();
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), converter2.ConvertToString(tableModel.RowHeaders));
                            break;
                        case ColumnWidthsName:
                            var converter3 = new IndexedDictionaryConverter<DataGridLength>();
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), converter3.ConvertToString(tableModel.ColumnWidths));
                            break;
                        case RowHeightsName:
                            var converter4 = new IndexedDictionaryConverter<CellLength>();
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), converter4.ConvertToString(tableModel.RowHeights));
                            break;
                        case SortedColumnsName:
                            var converter5 = new IndexedDictionaryConverter<ListSortDirection>();
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), converter5.ConvertToString(tableModel.SortedColumns));
                            break;
                        case IsHeaderEditableName:
                            // Headers are editable only outside typedefs. For example,
                            // IsHeaderEditable true on a model that is or belongs to a typedef is
                            // written as false.
                            var isHeaderEditable = tableModel.IsHeaderEditable && !tableModel.IsOrPartOfTypedef();
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), isHeaderEditable);
                            break;
                        default:
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                            break;
                    }
                }
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                var tableModel = (TableModel) model;

                // add table content xaml
                var contentElement = tableModel.GetTableElementXaml(context);
                // GetTableElementXaml returns null when the table has no cell editor model, so
                // CellTemplate is then added with a null value.
                uiElement.ElementPropertyValues.Add(new NameWithNamespace("CellTemplate", uiElement.ParsedType.Namespace), contentElement);
                uiElement.AttributePropertyValues.Add("IsReadOnly", tableModel.IsReadOnly);

                // attach the cell table context menu.
                var attachProperty = new NameWithNamespace(TableContextMenuManager.AttachContextMenuPropertyName, ReflectionHelpers.GetXmlnsFromType(typeof(TableContextMenuManager)));
                uiElement.AttributePropertyValues.Add(attachProperty, true);

                // Table element type
                var type = PFTypes.ValriTorToRuntimeType(tableModel.ElementType);
                // Builds an x:Type extension that carries the runtime type of a single cell,
                // derived from ElementType. It is later passed as the ItemsSource converter's
                // parameter.
                var typeBinding = new MarkupExtension()
                {
                    Name = new NameWithNamespace("Type", "http://schemas.microsoft.com/winfx/2006/xaml"),
                };
                // The type is keyed by its name and its XML namespace, so the generated XAML can
                // resolve it.
                typeBinding.Properties.Add(new NameWithNamespace(type.Name, ReflectionHelpers.GetXmlnsFromType(type)), type);

                // Converter
                var converterBinding = new MarkupExtension()
                {
                    Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                };
                // Registers the converter as a keyed resource. The returned key is what the
                // StaticResource extension below refers to.
                var converterName = context.ResourceHelper.AddKeyedResource(typeof(DataViewerItemsSourceConverter));
                converterBinding.Properties.Add(new NameWithNamespace(converterName, string.Empty), null);
                // Apply
                var binding = uiElement.AttributePropertyValues.FirstOrDefault(a => a.Key.Name == DataGrid.ItemsSourceProperty.Name);
                // If ItemsSource was written as a plain value rather than a binding markup
                // extension, no converter or parameter is attached.
                var bindingMarkup = binding.Value as MarkupExtension;
                if (bindingMarkup != null)
                {
                    bindingMarkup.Properties.Add(new NameWithNamespace("ConverterParameter", string.Empty), typeBinding);
                    bindingMarkup.Properties.Add(new NameWithNamespace("Converter", string.Empty), converterBinding);
                }

                // Add cell type retrievers for custom table cells
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<TabularProxyTypeResolver>(uiElement, context,
                    "TableProxy_TopLeftVisibleCell", typeof(RuntimeAttachedProperties), "TopLeftVisibleCell",
                    "TopLeftVisibleCellProxyTypeDescriptor");

                // The base data is added after the table-specific attributes and elements.
                base.GenerateAdditionalData(model, uiElement, context);
            }
        }
    }
}
