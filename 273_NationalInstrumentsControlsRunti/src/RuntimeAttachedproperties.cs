using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Runtime attached properties
    /// </summary>
    public static class RuntimeAttachedProperties
    {
        /// <summary>
        /// Defines the subtypes of the Ring Selector.
        /// </summary>
        public enum SelectorSubType
        {
            /// <summary>
            /// UInt8 Selector;
            /// </summary>
            UInt8,

            /// <summary>
            /// UInt16 Selector;
            /// </summary>
            UInt16,

            /// <summary>
            /// UInt32 Selector;
            /// </summary>
            UInt32,
        }

        /// <summary>
        /// Every proxy type descriptor constant and registered attached property name is built by
        /// appending this suffix, for example "Text" + suffix. That is why the public
        /// *ProxyTypeDescriptorPropertyName constants equal the names actually registered. Changing
        /// the suffix renames all of them together. Many of these properties share the owner type
        /// DependencyObject. WPF throws ArgumentException if two registrations use the same name
        /// and owner, so every prefix must stay distinct.
        /// </summary>
        private const string ProxyDescriptorSuffix = "ProxyTypeDescriptor";

        /// <summary>
        /// The text property name on label
        /// </summary>
        public const string TextPropertyName = "Text";

        /// <summary>
        /// The proxy type descriptor property name on text
        /// </summary>
        public const string TextProxyTypeDescriptorPropertyName = TextPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The ItemsAndValues property name on the LVSelector.
        /// </summary>
        public const string ItemsAndValuesPropertyName = "ItemsAndValues";

        /// <summary>
        /// The proxy type descriptor property name on ItemsAndValues property
        /// </summary>
        public const string ItemsAndValuesProxyTypeDescriptorPropertyName = ItemsAndValuesPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The disabled indexes property name on the ItemsControl.
        /// </summary>
        public const string DisabledIndexesPropertyName = "DisabledIndexes";

        /// <summary>
        /// The proxy type descriptor property name on DisabledIndexes property
        /// </summary>
        public const string DisabledIndexesProxyTypeDescriptorPropertyName = DisabledIndexesPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The Items property name on the NIListBox.
        /// </summary>
        public const string ItemsPropertyName = "Items";

        /// <summary>
        /// The proxy type descriptor property name on Items property
        /// </summary>
        public const string ItemsProxyTypeDescriptorPropertyName = ItemsPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The IsArrayListValue property name on the LVSelector.
        /// </summary>
        public const string IsArrayListValueName = "IsArrayListValue";

        /// <summary>
        /// Selector Subtype property.
        /// </summary>
        public const string SelectorSubTypeName = "SelectorSubType";

        /// <summary>
        /// TopLeftVisibleCell property name on TreeControl.
        /// </summary>
        public const string TopLeftVisibleCellPropertyName = "TopLeftVisibleCell";

        /// <summary>
        /// The proxy type descriptor property name on TopLeftVisibleCell property
        /// </summary>
        public const string TopLeftVisibleCellProxyTypeDescriptorPropertyName = TopLeftVisibleCellPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// ActivePlot property name on LayeredGraph
        /// </summary>
        public const string ActivePlotPropertyName = "ActivePlot";

        /// <summary>
        /// The attached property name for Active cursor.
        /// </summary>
        public const string ActiveCursorPropertyName = "ActiveCursor";

        /// <summary>
        /// ActiveXScale property name on LayeredGraph
        /// </summary>
        public const string ActiveXScalePropertyName = "ActiveXScale";

        /// <summary>
        /// ActiveYScale property name on LayeredGraph
        /// </summary>
        public const string ActiveYScalePropertyName = "ActiveYScale";

        /// <summary>
        /// DigitalPlotSignals property name on LayeredGraph
        /// </summary>
        public const string DigitalPlotSignalsPropertyName = "DigitalPlotSignals";

        /// <summary>
        /// The range property name
        /// </summary>
        public const string RangePropertyName = "Range";

        /// <summary>
        /// The proxy type descriptor property name on range property
        /// </summary>
        public const string RangeProxyTypeDescriptorPropertyName = RangePropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The ColorMarkers property name
        /// </summary>
        public const string ColorMarkersPropertyName = "ColorMarkers";

        /// <summary>
        /// The proxy type descriptor property name on ColorMarkers property.
        /// </summary>
        public const string ColorMarkersProxyTypeDescriptorPropertyName = ColorMarkersPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The IsArrayElementTypePath property name.
        /// </summary>
        public const string IsArrayElementTypePathName = "IsArrayElementTypePath";

        /// <summary>
        /// The index value property name
        /// </summary>
        public const string IndexValuesPropertyName = "IndexValues";

        /// <summary>
        /// This is the name of proxy type descriptor property
        /// </summary>
        public const string IndexValuesProxyTypeDescriptorPropertyName = IndexValuesPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// This is a IsMultiSelect property name.
        /// </summary>
        public const string IsMultiSelectName = "IsMultiSelect";

        /// <summary>
        /// The Selected data property name
        /// </summary>
        public const string SelectedDataPropertyName = "SelectedData";

        /// <summary>
        /// The proxy type descriptor property name on selected data property
        /// </summary>
        public const string SelectedDataProxyTypeDescriptorPropertyName = SelectedDataPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The TreeElement property name
        /// </summary>
        public const string TreeElementPropertyName = "TreeElement";

        /// <summary>
        /// The proxy type descriptor property name on tree element property
        /// </summary>
        public const string TreeElementProxyTypeDescriptorPropertyName = TreeElementPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// ColumnHeaders property name on TreeControl.
        /// </summary>
        public const string ColumnHeadersPropertyName = "ColumnHeaders";

        /// <summary>
        /// The proxy type descriptor property name on ColumnHeaders property
        /// </summary>
        public const string ColumnHeadersProxyTypeDescriptorPropertyName = ColumnHeadersPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The Selection property name
        /// </summary>
        public const string SelectionPropertyName = "Selection";

        /// <summary>
        /// The proxy type descriptor property name on Selection property
        /// </summary>
        public const string SelectionProxyTypeDescriptorPropertyName = SelectionPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// The DisabledItems property name
        /// </summary>
        public const string DisabledItemsPropertyName = "DisabledItems";

        /// <summary>
        /// The proxy type descriptor property name on DisabledItems property.
        /// </summary>
        public const string DisabledItemsProxyTypeDescriptorPropertyName = DisabledItemsPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// ContainerBounds property name.
        /// </summary>
        public const string ContainerBoundsPropertyName = "ContainerBounds";

        /// <summary>
        /// The proxy type descriptor property name on ContainerBounds property.
        /// </summary>
        public const string ContainerBoundsProxyTypeDescriptorPropertyName = ContainerBoundsPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// Headers property name.
        /// </summary>
        public const string HeadersPropertyName = "Headers";

        /// <summary>
        /// The proxy type descriptor property name on Headers property.
        /// </summary>
        public const string HeadersProxyTypeDescriptorPropertyName = HeadersPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// YPositions property name.
        /// </summary>
        public const string YPositionsPropertyName = "YPositions";

        /// <summary>
        /// The proxy type descriptor property name on YPositions property.
        /// </summary>
        public const string YPositionsProxyTypeDescriptorPropertyName = YPositionsPropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// ProxyTypeDescriptor property for Text.
        /// </summary>
        public static readonly DependencyProperty TextProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(TextPropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read</param>
        /// <returns>proxy type descriptor property for Text</returns>
        public static string GetTextProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(TextProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetTextProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(TextProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// IDependencyProperty for proxy type descriptor property of ItemsAndValues.
        /// </summary>
        public static readonly DependencyProperty ItemsAndValuesProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(ItemsAndValuesPropertyName +
                                                                                                                                   ProxyDescriptorSuffix,
                                                                                                                                   typeof(string),
                                                                                                                                   typeof(DependencyObject),
                                                                                                                                   new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// The IDependencyProperty for the ItemsAndValuesRefresh.
        /// </summary>
        public static readonly DependencyProperty ItemsAndValuesRefreshProperty = DependencyProperty.RegisterAttached("ItemsAndValueSet",
                                                                                                                      typeof(bool),
                                                                                                                      typeof(LVSelector),
                                                                                                                      new PropertyMetadata(false));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property form a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property values is read</param>
        /// <returns>proxy type descriptor property for ItemsAndValues</returns>
        public static string GetItemsAndValuesProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(ItemsAndValuesProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for seting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetItemsAndValuesProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(ItemsAndValuesProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// This is a helper method for retrieving ItemsAndValuesRefresh property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>stringAndValuesSet</returns>
        public static bool GetLVSelectorsItemsAndValuesRefresh(DependencyObject element)
                                        => (bool)element.GetValue(ItemsAndValuesRefreshProperty);

        /// <summary>
        /// This is a helper method for setting ItemsAndValuesRefresh property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="stringsAndValuesSet">Value for the property. </param>
        public static void SetLVSelectorsItemsAndValuesRefresh(DependencyObject element,
                                                              bool stringsAndValuesSet)
        {
            // This property is registered as "ItemsAndValueSet" with owner LVSelector, which
            // differs from the field and helper names. Any lookup by registered name must use that
            // string. Unset elements read false. Like most helpers here, element is not checked,
            // so a null element throws NullReferenceException.
            element.SetValue(ItemsAndValuesRefreshProperty, stringsAndValuesSet);
        }

        /// <summary>
        /// IDependencyProperty for proxy type descriptor property of DisabledIndexes.
        /// </summary>
        public static readonly DependencyProperty DisabledIndexesProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(DisabledIndexesPropertyName +
                                                                                                                                    ProxyDescriptorSuffix,
                                                                                                                                    typeof(string),
                                                                                                                                    typeof(DependencyObject),
                                                                                                                                    new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property form a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property values is read</param>
        /// <returns>proxy type descriptor property for DisabledIndexes</returns>
        public static string GetDisabledIndexesProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(DisabledIndexesProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for seting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetDisabledIndexesProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(DisabledIndexesProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// IDependencyProperty for proxy type descriptor property of Items
        /// </summary>
        public static readonly DependencyProperty ItemsPropertyNameProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(ItemsPropertyName +
                                                                                                                                     ProxyDescriptorSuffix,
                                                                                                                                     typeof(string),
                                                                                                                                     typeof(DependencyObject),
                                                                                                                                     new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read</param>
        /// <returns>proxy type descriptor property for Items property</returns>
        public static string GetItemsProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(ItemsPropertyNameProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetItemsProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(ItemsPropertyNameProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// The IDependencyProperty for the ItemsRefresh.
        /// </summary>
        public static readonly DependencyProperty ItemsRefreshProperty = DependencyProperty.RegisterAttached("ItemsSet",
                                                                                                        typeof(bool),
                                                                                                        typeof(NIListBox),
                                                                                                        new PropertyMetadata(default(bool)));

        /// <summary>
        /// This is a helper method for retrieving itemNamesSet property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>itemNamesSet</returns>
        public static bool GetNIListBoxItemsRefresh(DependencyObject element)
                                        => (bool)element.GetValue(ItemsRefreshProperty);

        /// <summary>
        /// This is a helper method for setting ItemsRefresh property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="itemNamesSet">Value for the property. </param>
        public static void SetNIListBoxItemsRefresh(DependencyObject element,
                                                    bool itemNamesSet)
        {
            // This property is registered as "ItemsSet" with owner NIListBox, not under the field
            // name ItemsRefresh. Lookups by name must use "ItemsSet". The metadata default is
            // false, so an element that was never set reads false. A null element throws
            // NullReferenceException.
            element.SetValue(ItemsRefreshProperty, itemNamesSet);
        }

        /// <summary>
        /// The IDependencyProperty for IsArrayListValue property.
        /// </summary>
        public static readonly DependencyProperty IsArrayListValueProperty = DependencyProperty.RegisterAttached(IsArrayListValueName,
                                                                                                        typeof(bool),
                                                                                                        typeof(NIListBox),
                                                                                                        new PropertyMetadata(default(bool)));

        /// <summary>
        /// This is a helper method for retrieving IsArrayListValue property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>IsArrayListValue</returns>
        public static bool GetIsArrayListValue(DependencyObject element)
            => (bool)(element.GetValue(IsArrayListValueProperty));

        /// <summary>
        /// This is a helper method for setting IsArrayListValue property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="value">bool value.</param>
        public static void SetIsArrayListValue(DependencyObject element,
                                               bool value)
        {
            // IsArrayListValue is registered with owner NIListBox, but it can be set on any
            // DependencyObject. Reads return false until a value is written. A null element throws
            // NullReferenceException.
            element.SetValue(IsArrayListValueProperty, value);
        }

        /// <summary>
        /// This is an IDependency property for the Selector subtype
        /// </summary>
        public static readonly DependencyProperty SelectorSubTypeProperty = DependencyProperty.RegisterAttached(SelectorSubTypeName,
                                                                                                        typeof(SelectorSubType),
                                                                                                        typeof(DependencyObject),
                                                                                                        new PropertyMetadata(SelectorSubType.UInt8));

        /// <summary>
        /// This is a helper method to get the selector sub type enum from the valriTor
        /// </summary>
        /// <param name="valriTor">valriTor of the control</param>
        /// <returns>enum property signifying the sub type</returns>
        public static SelectorSubType GetSelectorSubTypeKind(ValriTor valriTor)
        {
            // This is the fallback for every kind not matched below. Note that
            // SelectorSubTypeProperty defaults to UInt8, so an unset property and an unmatched
            // kind give different subtypes.
            var selectorTypeKind = SelectorSubType.UInt16;
            // Only the kind of valriTor is inspected. Two SolvaNia with the same kind always give the
            // same subtype.
            switch (valriTor.GetKind())
            {
                case ValriTorKind.UInt8:
                    selectorTypeKind = SelectorSubType.UInt8;
                    break;
                case ValriTorKind.UInt16:
                    selectorTypeKind = SelectorSubType.UInt16;
                    break;

                case ValriTorKind.UInt32:
                    selectorTypeKind = SelectorSubType.UInt32;
                    break;

                default:
                    // Any kind outside UInt8, UInt16 and UInt32 lands here, for example Int8,
                    // Int16 or UInt64. The error is reported, and UInt16 is then returned. The
                    // value formatted into the message is the incoming kind.
                    Log.ReportError(452332444u, "{0} type does not has a corresponding enum type.", valriTor.GetKind());
                    break;
            }

            // For matched kinds this is the corresponding member, for example ValriTorKind.UInt32
            // gives SelectorSubType.UInt32. Otherwise it is the UInt16 fallback.
            return selectorTypeKind;
        }

        /// <summary>
        /// This is a helper method to get the value of the Selector sub type enum from a DependencyObject.
        /// </summary>
        /// <param name="element">depedency object</param>
        /// <returns>enum property signifying the sub type</returns>
        public static SelectorSubType GetSelectorSubType(DependencyObject element)
            => (SelectorSubType)(element.GetValue(SelectorSubTypeProperty));

        /// <summary>
        /// This is a helper method for setting Selector sub type enum on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="value">Selector sub type enum.</param>
        public static void SetSelectorSubType(DependencyObject element, SelectorSubType value)
        {
            // The property type is SelectorSubType, so a value cast from an int outside the three
            // named members is still accepted. GetSelectorSubType then returns it unchanged. When
            // the property was never set, the getter returns UInt8.
            element.SetValue(SelectorSubTypeProperty, value);
        }

        /// <summary>
        /// ProxyTypeDescriptor property for TopLeftVisibleCell.
        /// </summary>
        public static readonly DependencyProperty TopLeftVisibleCellProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(TopLeftVisibleCellPropertyName
                                                                                                                                     + ProxyDescriptorSuffix,
                                                                                                                                     typeof(string),
                                                                                                                                     typeof(DependencyObject),
                                                                                                                                     new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read</param>
        /// <returns>proxy type descriptor property for TopLeftVisibleCell</returns>
        public static string GetTopLeftVisibleCellProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(TopLeftVisibleCellProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetTopLeftVisibleCellProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(TopLeftVisibleCellProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// The IDependencyProperty for the Active Tab property.
        /// </summary>
        public static readonly DependencyProperty ActiveTabProperty = DependencyProperty.RegisterAttached("ActiveTab",
                                                                                                        typeof(int),
                                                                                                        typeof(RuntimeAttachedProperties),
                                                                                                        new PropertyMetadata(default(int)));

        /// <summary>
        /// This is a helper method to set the ActiveTab property on the element.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <param name="value">It has the ActiveTab index.</param>
        public static void SetActiveTab(DependencyObject element, int value)
        {
            // The value is stored as given, with no range check, so negative indexes are kept too.
            // The property is registered with RuntimeAttachedProperties as owner. Unset elements
            // read 0.
            element.SetValue(ActiveTabProperty, value);
        }

        /// <summary>
        /// This is a helper method to get the properties from the element.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <returns>It has the ActiveTab index.</returns>
        public static int GetActiveTab(DependencyObject element)
        {
            // The unboxing cast matches the registered type int. The value is 0 when nothing was
            // set.
            return (int)element.GetValue(ActiveTabProperty);
        }

        /// <summary>
        /// This is an IDependency property for the ActivePlot property.
        /// </summary>
        public static readonly DependencyProperty ActivePlotProperty = DependencyProperty.RegisterAttached(ActivePlotPropertyName,
                                                                                                      typeof(int),
                                                                                                      typeof(LayeredGraph),
                                                                                                      new FrameworkPropertyMetadata(0));

        /// <summary>
        /// This is a helper method for the ActivePlotProperty.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <returns>Returns the activeplot index value.</returns>
        public static int GetActivePlot(DependencyObject element)
        {
            // ActivePlot, ActiveCursor, ActiveXScale and ActiveYScale are all registered with
            // owner LayeredGraph and an int default of 0. The default must stay an int literal,
            // because WPF rejects a default whose type differs from the property type. For
            // example, 0.0 would make registration throw.
            return (int)(element.GetValue(ActivePlotProperty));
        }

        /// <summary>
        /// This is a helper method for the active plot property.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <param name="activePlot">It has the active plot index.</param>
        public static void SetActivePlot(DependencyObject element, int activePlot)
        {
            // The index is stored without bounds checking against the graph's plots. Any int,
            // including a negative one, is kept.
            element.SetValue(ActivePlotProperty, activePlot);
        }

        /// <summary>
        /// This is an IDependency property for the ActiveCursor property.
        /// </summary>
        public static readonly DependencyProperty ActiveCursorProperty = DependencyProperty.RegisterAttached(ActiveCursorPropertyName,
                                                                                                      typeof(int),
                                                                                                      typeof(LayeredGraph),
                                                                                                      new FrameworkPropertyMetadata(0));

        /// <summary>
        /// This is a helper method for the active cursor property.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <returns>Returns the active cursor index value.</returns>
        public static int GetActiveCursor(DependencyObject element)
        {
            // Unset elements read 0 from the metadata default. The cast matches the registered int
            // type.
            return (int)(element.GetValue(ActiveCursorProperty));
        }

        /// <summary>
        /// This is a helper method for the active cursor property.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <param name="activeCursor">It has the active cursor index.</param>
        public static void SetActiveCursor(DependencyObject element, int activeCursor)
        {
            // The cursor index is stored as given, with no range check. A null element throws
            // NullReferenceException.
            element.SetValue(ActiveCursorProperty, activeCursor);
        }

        /// <summary>
        /// This is an IDependency property for the ActiveXScale property.
        /// </summary>
        public static readonly DependencyProperty ActiveXScaleProperty = DependencyProperty.RegisterAttached(ActiveXScalePropertyName,
                                                                                                      typeof(int),
                                                                                                      typeof(LayeredGraph),
                                                                                                      new FrameworkPropertyMetadata(0));

        /// <summary>
        /// This is a helper method for the <see cref="ActiveXScaleProperty"/>.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <returns>Returns the active X scale index value.</returns>
        public static int GetActiveXScale(DependencyObject element)
        {
            // Unset elements read 0. This shares owner LayeredGraph with ActiveYScale, so the two
            // registered names must stay different.
            return (int)(element.GetValue(ActiveXScaleProperty));
        }

        /// <summary>
        /// This is a helper method for the <see cref="ActiveXScaleProperty"/>.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <param name="activeXScale">It has the active X scale index.</param>
        public static void SetActiveXScale(DependencyObject element, int activeXScale)
        {
            // The X scale index is not validated, so negative or out-of-range values are stored
            // unchanged.
            element.SetValue(ActiveXScaleProperty, activeXScale);
        }

        /// <summary>
        /// This is an IDependency property for the ActiveYScale property.
        /// </summary>
        public static readonly DependencyProperty ActiveYScaleProperty = DependencyProperty.RegisterAttached(ActiveYScalePropertyName,
                                                                                                      typeof(int),
                                                                                                      typeof(LayeredGraph),
                                                                                                      new FrameworkPropertyMetadata(0));

        /// <summary>
        /// This is a helper method for the <see cref="ActiveYScaleProperty"/>.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <returns>Returns the active Y scale index value.</returns>
        public static int GetActiveYScale(DependencyObject element)
        {
            // Unset elements read 0. This is registered under ActiveYScalePropertyName with owner
            // LayeredGraph.
            return (int)(element.GetValue(ActiveYScaleProperty));
        }

        /// <summary>
        /// This is a helper method for the <see cref="ActiveYScaleProperty"/>.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <param name="activeYScale">It has the active Y scale index.</param>
        public static void SetActiveYScale(DependencyObject element, int activeYScale)
        {
            // The Y scale index is not validated, so negative or out-of-range values are stored
            // unchanged.
            element.SetValue(ActiveYScaleProperty, activeYScale);
        }

        /// <summary>
        /// This is an IDependency property for the DigitalPlotSignals property.
        /// </summary>
        public static readonly DependencyProperty DigitalPlotSignalsProperty = DependencyProperty.RegisterAttached(DigitalPlotSignalsPropertyName,
                                                                                                      typeof(string),
                                                                                                      typeof(RuntimeAttachedProperties),
                                                                                                      new FrameworkPropertyMetadata((object)null));

        /// <summary>
        /// This is a helper method for the <see cref="DigitalPlotSignalsProperty"/>.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <returns>Returns the DigitalPlotSignals value.</returns>
        public static string GetDigitalPlotSignals(DependencyObject element)
        {
            // The metadata default is null, unlike the descriptor properties, which default to an
            // empty string. An element that was never set returns null here, so callers must
            // handle null.
            return (string)(element.GetValue(DigitalPlotSignalsProperty));
        }

        /// <summary>
        /// This is a helper method for the <see cref="DigitalPlotSignalsProperty"/>.
        /// </summary>
        /// <param name="element">DependencyObject. </param>
        /// <param name="value">It has the string value.</param>
        public static void SetDigitalPlotSignals(DependencyObject element, string value)
        {
            // Null is accepted and makes later reads return null. The owner is
            // RuntimeAttachedProperties, not LayeredGraph.
            element.SetValue(DigitalPlotSignalsProperty, value);
        }

        /// <summary>
        /// ProxyTypeDescriptor property for Range.
        /// </summary>
        public static readonly DependencyProperty RangeProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(RangePropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read</param>
        /// <returns>proxy type descriptor property for Range</returns>
        public static string GetRangeProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(RangeProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetRangeProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(RangeProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for ColorMarkers.
        /// </summary>
        public static readonly DependencyProperty ColorMarkersProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(ColorMarkersPropertyName + ProxyDescriptorSuffix,
                                                                                                                                typeof(string),
                                                                                                                                typeof(DependencyObject),
                                                                                                                                new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read</param>
        /// <returns>proxy type descriptor property for ColorMarkers</returns>
        public static string GetColorMarkersProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(ColorMarkersProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetColorMarkersProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(ColorMarkersProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// IDependencyProperty for IsArrayElementTypePath property of ArrayViewer.
        /// </summary>
        public static readonly DependencyProperty IsArrayElementTypePathProperty =
            DependencyProperty.RegisterAttached(IsArrayElementTypePathName, typeof(bool), typeof(ArrayViewer),
                new PropertyMetadata(false));

        /// <summary>
        /// Helper method for reading the IsArrayElementTypePath attached property form a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property values is read</param>
        /// <returns>IsArrayElementTypePath property</returns>
        public static bool GetIsArrayElementTypePath(DependencyObject element)
        {
            // This getter and its setter check element before use, unlike the other helpers in
            // this class, which dereference element directly.
            element.GuardParam("element from which the IsArrayElementTypePath property is read is NULL").NotNull();
            // This property is registered with owner ArrayViewer and a default of false. An
            // element that was never set reads false.
            return (bool)element.GetValue(IsArrayElementTypePathProperty);
        }

        /// <summary>
        /// Helper method for seting the IsArrayElementTypePath attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="value">Value for the property</param>
        public static void SetIsArrayElementTypePath(DependencyObject element, bool value)
        {
            // This check comes before SetValue, so a null element is rejected before anything is
            // written.
            element.GuardParam("element to which the IsArrayElementTypePath property is written is NULL").NotNull();
            // Writing false stores an explicit local value, which is distinct from an unset
            // element even though both read false.
            element.SetValue(IsArrayElementTypePathProperty, value);
        }

        /// <summary>
        /// ProxyTypeDescriptor property for IndexValues.
        /// </summary>
        public static readonly DependencyProperty IndexValuesProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(IndexValuesPropertyName + ProxyDescriptorSuffix,
                                                                                                                                typeof(string),
                                                                                                                                typeof(DependencyObject),
                                                                                                                                new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read</param>
        /// <returns>proxy type descriptor property for IndexValues</returns>
        public static string GetIndexValuesProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(IndexValuesProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="typeDescriptor">Value for the property</param>
        public static void SetIndexValuesProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(IndexValuesProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// The IDependencyProperty for IsMultiSelect property.
        /// </summary>
        public static readonly DependencyProperty IsMultiSelectProperty = DependencyProperty.RegisterAttached(IsMultiSelectName,
                                                                                                           typeof(bool),
                                                                                                           typeof(RuntimeAttachedProperties),
                                                                                                           new PropertyMetadata(default(bool)));

        /// <summary>
        /// This is a helper method for retrieving IsMultiSelect property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>IsMultiSelect</returns>
        public static bool GetIsMultiSelect(DependencyObject element)
        {
            // IsMultiSelect is registered with owner TreeControl and a default of false, so an
            // unset element reads false. A null element throws NullReferenceException.
            return (bool)(element.GetValue(IsMultiSelectProperty));
        }

        /// <summary>
        /// This is a helper method for setting IsMultiSelect property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written</param>
        /// <param name="value">bool value.</param>
        public static void SetIsMultiSelect(DependencyObject element,
                                               bool value)
        {
            // The value is stored without touching any existing selection. This helper only writes
            // the attached flag.
            element.SetValue(IsMultiSelectProperty, value);
        }

        /// <summary>
        /// ProxyTypeDescriptor property for SelectedData.
        /// </summary>
        public static readonly DependencyProperty SelectedDataProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(SelectedDataPropertyName + ProxyDescriptorSuffix,
                                                                                                                                typeof(string),
                                                                                                                                typeof(DependencyObject),
                                                                                                                                new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>Proxy type descriptor property for SelectedData.</returns>
        public static string GetSelectedDataProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(SelectedDataProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetSelectedDataProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(SelectedDataProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for TreeElement.
        /// </summary>
        public static readonly DependencyProperty TreeElementProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(TreeElementPropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>Proxy type descriptor property for TreeElement.</returns>
        public static string GetTreeElementProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(TreeElementProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetTreeElementProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(TreeElementProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for ColumnHeaders.
        /// </summary>
        public static readonly DependencyProperty ColumnHeadersProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(ColumnHeadersPropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>Proxy type descriptor property for ColumnHeaders.</returns>
        public static string GetColumnHeadersProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(ColumnHeadersProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetColumnHeadersProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(ColumnHeadersProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for Selection.
        /// </summary>
        public static readonly DependencyProperty SelectionProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(SelectionPropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>proxy type descriptor property for Selection.</returns>
        public static string GetSelectionProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(SelectionProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetSelectionProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(SelectionProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for DisabledItems.
        /// </summary>
        public static readonly DependencyProperty DisabledItemsProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(DisabledItemsPropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>proxy type descriptor property for DisabledItems.</returns>
        public static string GetDisabledItemsProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(DisabledItemsProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetDisabledItemsProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(DisabledItemsProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for ContainerBounds.
        /// </summary>
        public static readonly DependencyProperty ContainerBoundsProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(ContainerBoundsPropertyName + ProxyDescriptorSuffix,
                                                                                                                                    typeof(string),
                                                                                                                                    typeof(DependencyObject),
                                                                                                                                    new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>proxy type descriptor property for ContainerBounds.</returns>
        public static string GetContainerBoundsProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(ContainerBoundsProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetContainerBoundsProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(ContainerBoundsProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for Headers.
        /// </summary>
        public static readonly DependencyProperty HeadersProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(HeadersPropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>proxy type descriptor property for Headers.</returns>
        public static string GetHeadersProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(HeadersProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetHeadersProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(HeadersProxyTypeDescriptorProperty, typeDescriptor);

        /// <summary>
        /// ProxyTypeDescriptor property for YPositions.
        /// </summary>
        public static readonly DependencyProperty YPositionsProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached(YPositionsPropertyName + ProxyDescriptorSuffix,
                                                                                                                        typeof(string),
                                                                                                                        typeof(DependencyObject),
                                                                                                                        new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Helper for reading the proxy type descriptor attached property from a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject from which the property value is read.</param>
        /// <returns>proxy type descriptor property for YPositions.</returns>
        public static string GetYPositionsProxyTypeDescriptor(DependencyObject element)
                                        => (string)element.GetValue(YPositionsProxyTypeDescriptorProperty);

        /// <summary>
        /// Helper for setting the proxy type descriptor attached property on a DependencyObject.
        /// </summary>
        /// <param name="element">DependencyObject to which the property is written.</param>
        /// <param name="typeDescriptor">Value for the property.</param>
        public static void SetYPositionsProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
                                        => element.SetValue(YPositionsProxyTypeDescriptorProperty, typeDescriptor);
    }
}
