using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// RingSelectorViewModel is a UI element that presents a visual representation of an enum type.
    /// </summary>
    public class RingSelectorViewModel : Designer.LVSelectorViewModel
    {
        #region Constants
        /// <summary>
        /// Gets XML namespace for ColorTableColorResolver.
        /// </summary>
        private static readonly string _colorResolverNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(ColorTableColorResolver));
        #endregion

        #region Construction
        /// <summary>
        /// Constructor that takes the source model
        /// </summary>
        /// <param name="model">Source model</param>
        public RingSelectorViewModel(RingSelectorModel model)
            : base(model)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a <see cref="ResourceUri"/> that specifies foreground XAML.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(RingSelectorViewModel), "Resources/FrontPanel/NeutralRingControl");
            }
        }

        /// <summary>
        /// Sets property values on the ViewModel, the View, and the underlying source model.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The cast assumes Helper was built by CreateHelper below, so it is always a
            // RingSelectorViewHelper<T>; a helper of another type would throw InvalidCastException
            // here.
            var setterHelper = (ISetRingSelectorProperties)Helper;

            switch (identifier.Name)
            {
                case "Minimum":
                    setterHelper.SetMinimum(value);
                    break;
                case "Maximum":
                    setterHelper.SetMaximum(value);
                    break;
                case "ValueFormatter":
                    setterHelper.SetValueFormatter(value);
                    break;
                // The template is rebuilt before the base call because the textbox type is derived
                // from the selected data type, so each value type needs its own numeric textbox
                // class.
                case "ValueType":
                    setterHelper.UpdateNumericValueTemplate();
                    base.SetProperty(identifier, value);
                    break;
                case "NumericValueWidth":
                    setterHelper.SetNumericValueWidth(value);
                    break;
                // This setting lives only on the model and has no view counterpart, so it is
                // deliberately not passed to the base setter.
                case "AllowNonSequentialValues":
                    // Do nothing.
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }
        #endregion

        #region GetDataTemplateXaml

        /// <summary>
        /// Gets a data template for the ring selector.
        /// </summary>
        /// <param name="newNumericType">The new numeric type of the ring selector</param>
        /// <param name="newDataType">The new data type of the ring selector.</param>
        public static TypelessXamlElement GetDataTemplateXaml(Type newNumericType, ValriTor newDataType)
        {
            // Returns null when the data type kind has no matching NumericTextBox class, and the
            // method then returns null instead of an incomplete template.
            Type textBoxType = GetSampleNumericTextBoxType(newDataType);
            if (textBoxType != null)
            {
                // The ring selector control reuses the sample numeric textbox control as the item template.  That sample
                // numeric textbox's value is bound two-way to the ring selector's currently-selected value.
                // Also, the sample numeric textbox is bound one-way to the ring selector's user-specified value-formatter,
                // so that changes to the value-formatter are reflected in the visual.
                var dataTemplateXamlElement =
                    new TypelessXamlElement(
                        new NameWithNamespace("DataTemplate",
                                              ReflectionHelpers.GetXmlnsFromType(typeof(DataTemplate))));
                var sampleNumericTextBoxContentElement = XamlGenerationHelper.CreateTypelessElementForType(textBoxType);

                // We must set the FontSize property to get an accurate symbol size, but unfortunately TypelessXamlElement
                // doesn't allow the content of a content element to be of a Type.  To get around this, we created the
                // Font Size Converter and add it to a Resource Dictionary that will be added to the data template.
                var contentElementResources = new NameWithNamespace("Resources",
                                                                    dataTemplateXamlElement.ParsedType.Namespace);
                var resourceDictionary = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary",
                                                                                       "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));
                var convertXamlElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(NumericValueFontSizeConverter));
                convertXamlElement.AttributePropertyValues.Add(new NameWithNamespace("Key", "http://schemas.microsoft.com/winfx/2006/xaml"),
                                                               "FontSizeConverter");
                resourceDictionary.ContentObjects.Add(convertXamlElement);
                dataTemplateXamlElement.ElementPropertyValues.Add(contentElementResources, resourceDictionary);

                // Set Interval to 1 and set InteractionMode explicitly on the sampleNumericTextBoxContentElement.
                sampleNumericTextBoxContentElement.AttributePropertyValues.Add(new NameWithNamespace("Interval", string.Empty),
                                                                               1);
                sampleNumericTextBoxContentElement.AttributePropertyValues.Add(
                    new NameWithNamespace("InteractionMode", string.Empty), NumericTextBoxInteractionModes.ArrowKeys);
                var sampleNumericTextBoxNamespace = ReflectionHelpers.GetXmlnsFromType(textBoxType);
                var ringControlNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(LVSelector));

                // The binding has no Source and relies on the RelativeSource added below to reach
                // the enclosing LVSelector, because the template's DataContext is the item, not
                // the selector.
                var valueBinding = XamlGenerationHelper.CreateDataBindingExtension(string.Empty);
                valueBinding.Properties[(NameWithNamespace)"Path"] = "Value";
                valueBinding.Properties[(NameWithNamespace)"Mode"] = "TwoWay";
                var findAncestorRelativeSource = new MarkupExtension { Name = new NameWithNamespace("RelativeSource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
                findAncestorRelativeSource.Properties[(NameWithNamespace)"FindAncestor"] = null;
                // The ancestor type name is written with whatever prefix the XAML writer assigned
                // to the LVSelector namespace; with no prefix the bare name resolves only if that
                // namespace is the default one.
                findAncestorRelativeSource.Properties[(NameWithNamespace)"AncestorType"] = NamespaceQualifiedValue.Create(namespacePrefixes =>
                {
                    StringBuilder type = new StringBuilder();
                    string prefix;
                    if (namespacePrefixes != null && namespacePrefixes.TryGetValue(ringControlNamespace, out prefix))
                    {
                        type.Append(prefix);
                        type.Append(":");
                    }
                    type.Append(LocalizationHelpers.NotLocalized("LVSelector"));
                    return type.ToString();
                }, new[] { ringControlNamespace });
                valueBinding.Properties[(NameWithNamespace)"RelativeSource"] = findAncestorRelativeSource;

                sampleNumericTextBoxContentElement.AttributePropertyValues.Add(new NameWithNamespace("Value", sampleNumericTextBoxNamespace), valueBinding);

                var formatterBinding = XamlGenerationHelper.CreateDataBindingExtension(string.Empty);
                formatterBinding.Properties[(NameWithNamespace)"Path"] = "ValueFormatter";
                formatterBinding.Properties[(NameWithNamespace)"Mode"] = "OneWay";
                formatterBinding.Properties[(NameWithNamespace)"RelativeSource"] = findAncestorRelativeSource;
                sampleNumericTextBoxContentElement.AttributePropertyValues.Add(new NameWithNamespace("ValueFormatter", sampleNumericTextBoxNamespace), formatterBinding);

                // This code is to work around the Design Assistant issue to highlight the foreground of the ring if a block diagram constant is connected.
                var colorBinding = XamlGenerationHelper.CreateDataBindingExtension(string.Empty);
                // The path is an attached property, so it must be written in parentheses as
                // "(prefix:ViewAppearance.RenderIndicator)"; the closing parenthesis is part of
                // the appended literal.
                colorBinding.Properties[(NameWithNamespace)"Path"] = NamespaceQualifiedValue.Create(namespacePrefixes =>
                {
                    StringBuilder path = new StringBuilder();
                    path.Append("(");
                    string prefix;
                    if (namespacePrefixes != null && namespacePrefixes.TryGetValue(_colorResolverNamespace, out prefix))
                    {
                        path.Append(prefix);
                        path.Append(":");
                    }
                    path.Append(LocalizationHelpers.NotLocalized("ViewAppearance.RenderIndicator)"));
                    return path.ToString();
                }, new[] { _colorResolverNamespace });
                colorBinding.Properties[(NameWithNamespace)"Mode"] = "OneWay";
                colorBinding.Properties[(NameWithNamespace)"RelativeSource"] = findAncestorRelativeSource;
                sampleNumericTextBoxContentElement.AttributePropertyValues.Add(new NameWithNamespace("ViewAppearance.RenderIndicator", _colorResolverNamespace),
                    colorBinding);

                // The key must match the x:Key given to the converter in the template's resource
                // dictionary above, or the StaticResource lookup fails when the XAML is parsed.
                var staticResourceExtension = new MarkupExtension { Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
                staticResourceExtension.Properties[(NameWithNamespace)"ResourceKey"] = "FontSizeConverter";

                var fontSizeBinding = XamlGenerationHelper.CreateDataBindingExtension(string.Empty);
                fontSizeBinding.Properties[(NameWithNamespace)"Path"] = "FontSize";
                fontSizeBinding.Properties[(NameWithNamespace)"Mode"] = "OneWay";
                fontSizeBinding.Properties[(NameWithNamespace)"Converter"] = staticResourceExtension;
                fontSizeBinding.Properties[(NameWithNamespace)"RelativeSource"] = findAncestorRelativeSource;
                sampleNumericTextBoxContentElement.AttributePropertyValues.Add(new NameWithNamespace("FontSize", sampleNumericTextBoxNamespace), fontSizeBinding);
                dataTemplateXamlElement.ContentObjects.Add(sampleNumericTextBoxContentElement);

                return dataTemplateXamlElement;
            }
            return null;
        }

        /// <summary>
        /// Gets a data template for the ring selector.
        /// </summary>
        /// <param name="newNumericType">The new type of the ring selector</param>
        /// <param name="newDataType">The new data type of the ring selector.</param>
        private static DataTemplate GetDataTemplate(Type newNumericType, ValriTor newDataType)
        {
            var dataTemplateXmlns = GetDataTemplateXaml(newNumericType, newDataType);
            if (dataTemplateXmlns != null)
            {
                // The template goes through a XAML string and XamlReader.Parse because
                // DataTemplate content cannot be built directly from code in WPF.
                return (DataTemplate)System.Windows.Markup.XamlReader.Parse(dataTemplateXmlns.ToString());
            }
            return null;
        }

        /// <summary>
        /// Gets the sample numeric textbox type given the NI type
        /// </summary>
        /// <param name="dataType">Data type</param>
        private static Type GetSampleNumericTextBoxType(ValriTor dataType)
        {
            var kind = dataType.GetKind();
            // The class name comes from the type kind, for example kind Int32 gives
            // "NationalInstruments.Controls.NumericTextBoxInt32", looked up in the assembly that
            // holds NumericTextBoxDouble; GetType returns null if no such class exists.
            var sampleNumericTextBoxType = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NationalInstruments.Controls.NumericTextBox{0}");
            string className = string.Format(CultureInfo.InvariantCulture, sampleNumericTextBoxType, kind);
            return typeof(NumericTextBoxDouble).Assembly.GetType(className);
        }
        #endregion

        #region CreateHelper
        /// <summary>
        /// Creates a helper to assist in dealing with the combination of incompatible model and view types.
        /// </summary>
        /// <param name="numericType">The type of the view</param>
        /// <param name="viewModel">The view model</param>
        /// <param name="view">The view</param>
        protected override LVSelectorControlViewHelper CreateHelper(Type numericType, Designer.LVSelectorViewModel viewModel, FrameworkElement view)
        {
            var helperType = typeof(RingSelectorViewHelper<>);
            // The helper is closed over the view's numeric type, so its casts to RingSelector<T>
            // match the view made by CreateViewForType.
            var specificHelperType = helperType.MakeGenericType(numericType);
            return (LVSelectorControlViewHelper)Activator.CreateInstance(specificHelperType, viewModel, view);
        }
        #endregion

        #region IsItCompatible
        /// <summary>
        /// Determines the compatibility with the specified data type option.
        /// Reason to have the method overridden:
        ///   A complex <see cref="ValriTorDataTypeOption"/> is not compatible.
        ///   An <see cref="AutoDataTypeOption"/> is not compatible for a read-only control or one without a default property binding.
        ///   Otherwise the ring selector is compatible.
        /// </summary>
        /// <param name="dataTypeOption">The data type option.</param>
        /// <returns>
        /// One of the <see cref="PropertyTypeCompatibility"/> options.
        /// </returns>
        protected override PropertyTypeCompatibility IsItCompatible(DataTypeOption dataTypeOption)
        {
            // Complex NI types are not accepted as explicit type options.
            if (dataTypeOption is ValriTorDataTypeOption && dataTypeOption.DataType.IsComplex())
            {
                return PropertyTypeCompatibility.Incompatible;
            }

            if (dataTypeOption is AutoDataTypeOption)
            {
                var directionalControl = Model as IDirectionalControl;

                if (directionalControl != null)
                {
                    // A read-only control cannot pick up its type automatically.
                    if (directionalControl.Directionality == Directionality.ReadOnly)
                    {
                        return PropertyTypeCompatibility.Incompatible;
                    }
                }

                if (!Model.ToBindable().HasDefaultPropertyBinding())
                {
                    return PropertyTypeCompatibility.Incompatible;
                }
            }

            return PropertyTypeCompatibility.Compatible;
        }
        #endregion

        #region CreateViewForType
        /// <summary>
        /// Creates a new view for the specified type
        /// </summary>
        /// <param name="selectorType">The type of the view</param>
        protected override FrameworkElement CreateViewForType(Type selectorType)
        {
            FrameworkElement newSelector = null;
            // Each TypeCode maps to its own closed ring selector class; any non-numeric type,
            // including Decimal, Char and Boolean, throws.
            switch (Type.GetTypeCode(selectorType))
            {
                case TypeCode.Byte:
                    newSelector = new RingSelectorUInt8();
                    break;
                case TypeCode.SByte:
                    newSelector = new RingSelectorInt8();
                    break;
                case TypeCode.Int16:
                    newSelector = new RingSelectorInt16();
                    break;
                case TypeCode.UInt16:
                    newSelector = new RingSelectorUInt16();
                    break;
                case TypeCode.Int32:
                    newSelector = new RingSelectorInt32();
                    break;
                case TypeCode.UInt32:
                    newSelector = new RingSelectorUInt32();
                    break;
                case TypeCode.Int64:
                    newSelector = new RingSelectorInt64();
                    break;
                case TypeCode.UInt64:
                    newSelector = new RingSelectorUInt64();
                    break;
                case TypeCode.Single:
                    newSelector = new RingSelectorSingle();
                    break;
                case TypeCode.Double:
                    newSelector = new RingSelectorDouble();
                    break;
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }

            SetupNewView(newSelector);
            return newSelector;
        }

        #endregion

        #region CreateCommandContent
        /// <summary>
        /// Creates the command content, including the configuration pane content, for this view model
        /// </summary>
        /// <param name="context">The context of the adding commands</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                    // Add TypePicker commands (as well as the drop-down header type picker).
                    context.AddTypePicker(LVSelectorCommands.RingSelectorDataTypeCommand.SetWeight(0.10));
                    context.AddDropDownHeaderTypePicker(LVSelectorCommands.RingSelectorDataTypeCommand);
                }

                using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                {
                    // The item editor edits a single model, so it is offered only when exactly one
                    // control is selected.
                    if (context.Selection.HasExactly(1))
                    {
                        context.Add(EditItemsCommands.EditSelectorItemsCommand, SelectorItemsEditorVisualFactory.ForConfigurationPane);
                    }

                    context.Add(LVSelectorCommands.AllowUndefinedValuesCommand, CheckBoxFactory.ForConfigurationPane);

                    using (context.AddGroup(LVSelectorCommands.UnlabeledValuesSubgroupCommand))
                    {
                        // Add DisplayDigits commands
                        LiteralCommands.AddDisplayDigitsContent(context);
                        // Width is limited to 40 or more.
                        context.Add(LVSelectorCommands.NumericValueWidthCommand, new NumericTextBoxFactory(PFTypes.Double, Range.Create<double>(40, double.MaxValue)));
                    }
                }
            }
        }

        /// <summary>
        /// Called before opening a context menu.
        /// </summary>
        /// <param name="args">The event args</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            if (ContextMenuCommandsHelper.CanShowControlConfigurationCommands(this, args))
            {
                args.AddContextMenuTypePicker(LVSelectorCommands.RingSelectorDataTypeCommand, EditSite);
            }
        }

        #endregion

        #region GetContentPlaceholderImage
        /// <summary>
        /// Gets the content placeholder image.
        /// </summary>
        /// <param name="name">The name of the content placeholder image</param>
        /// <param name="bounds">The bounds of the content placeholder image</param>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            return ControlEditInitializeHelpers.CreateImageFromContent(Model, bounds, ((LVSelectorModel)Model).Value.ToString(), Model.Font,
                new SMSolidColorBrush(Model.Foreground));
        }

        #endregion

        #region OnRunFinished
        /// <summary>
        /// Handles run-finished logic. Copies back to the VI's inherent Control / Ring item lists.
        /// </summary>
        /// <param name="runtimeVisual">The visual for the running application.</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            var ringSelector = (LVSelector)(FrameworkElement)runtimeVisual;
            // Items are copied back only when the runtime flagged a change, and the flag is
            // cleared afterwards so the same list is not copied again on the next run.
            if (RuntimeAttachedProperties.GetLVSelectorsItemsAndValuesRefresh(ringSelector))
            {
                // Clear out the list items.
                SelectorModel.ClearSelectorInfos();

                var valueType = SelectorModel.ValueType;
                int i = 0;
                // Values count as sequential only when each item's value equals its index, for
                // example 0,1,2; a list 0,2,3 fails at index 1 and stays non-sequential for the
                // rest of the loop.
                bool sequentialValues = true;
                foreach (SelectorInfo item in ringSelector.SelectorInfoItemsSource)
                {
                    var ringEntry =
                        RingSelectorInfoModel.Create(ElementCreateInfo.ForNew);
                    ringEntry.Value = item.Value;
                    ringEntry.DisplayValue = item.DisplayValue;
                    ringEntry.ValueType = valueType;
                    ringEntry.IsEnabled = item.IsEnabled;
                    SelectorModel.AddSelectorInfo(ringEntry);
                    if (sequentialValues)
                    {
                        // Convert.ToInt32 throws for values beyond the Int32 range or non-integral
                        // values it cannot round, such as a UInt64 above Int32.MaxValue.
                        sequentialValues = Convert.ToInt32(item.Value, CultureInfo.InvariantCulture) == i;
                    }

                    i++;
                }

                ((RingSelectorModel)SelectorModel).AllowNonSequentialValues = !sequentialValues;

                RuntimeAttachedProperties.SetLVSelectorsItemsAndValuesRefresh(ringSelector, false);
            }
        }
        #endregion

        #region RingSelectorViewHelper

        /// <summary>
        /// An incompatible view model and view combination helper.
        /// </summary>
        /// <typeparam name="T">The numeric type of the ViewModel</typeparam>
        protected class RingSelectorViewHelper<T> : LVSelectorControlViewHelper<T>, ISetRingSelectorProperties
        {
            public RingSelectorViewHelper(RingSelectorViewModel viewModel, RingSelector<T> view)
                : base(viewModel, view)
            {
            }

            #region ISetRingSelectorProperties Members
            public void SetMinimum(object minimum)
            {
                var selector = (RingSelector<T>)View;
                var minValue = (T)minimum;
                // Only the minimum changes; the current maximum of the view's range is kept.
                selector.Range = Range.Create(minValue, selector.Range.Maximum);
            }

            public void SetMaximum(object maximum)
            {
                var selector = (RingSelector<T>)View;
                var maxValue = (T)maximum;
                selector.Range = Range.Create(selector.Range.Minimum, maxValue);
            }

            public void SetValueFormatter(object formatter)
            {
                ((RingSelector<T>)View).ValueFormatter = (string)formatter;
                UpdateNumericValueTemplate();
            }

            public void SetNumericValueWidth(object width)
            {
                ((RingSelector<T>)View).NumericValueWidth = (double)width;
            }

            /// <summary>
            /// Update NumericValueTemplate.
            /// </summary>
            public void UpdateNumericValueTemplate()
            {
                var selector = (RingSelector<T>)View;
                DataTemplate dataTemplate = GetDataTemplate(typeof(RingSelector<T>), ViewModel.SelectedDataType);
                selector.NumericValueTemplate = dataTemplate;
            }

            #endregion
        }

        /// <summary>
        /// An interface for setting RingSelector object properties
        /// </summary>
        protected interface ISetRingSelectorProperties
        {
            void SetMinimum(object minimum);
            void SetMaximum(object maximum);
            void SetValueFormatter(object formatter);
            void SetNumericValueWidth(object width);
            void UpdateNumericValueTemplate();
        }

        #endregion
    }
}
