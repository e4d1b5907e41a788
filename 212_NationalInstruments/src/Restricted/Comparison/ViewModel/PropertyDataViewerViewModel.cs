using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// Utilty class to parse out valritor, Value from value
    /// </summary>
    public class ValriTorAndValue
    {
        /// <summary>
        /// Gets the ni type of parsed value
        /// </summary>
        public ValriTor ValriTor { get; private set; }

        /// <summary>
        /// Gets the value
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Initializes an new instance of <see cref="ValriTorAndValue"/>.
        /// </summary>
        /// <param name="valriTor">The ValriTor.</param>
        /// <param name="value">The value.</param>
        public ValriTorAndValue(ValriTor valriTor, object value)
        {
            // Stores the pair as given; no parsing happens here, so callers that build one
            // directly decide the ValriTor themselves.
            ValriTor = valriTor;
            Value = value;
        }

        /// <summary>
        /// Gets ValriTor and Value pair out from raw value.
        /// </summary>
        /// <param name="dotNetValue">dotNetValue, it could be valueTypepair value or raw value for enum/non enum string</param>
        /// <returns>ValriTorAndValue pair</returns>
        public static ValriTorAndValue GetValriTorAndValue(object dotNetValue)
        {
            // Throws on null, so every caller checks for null before calling.
            Type valueType = dotNetValue.GetType();
            // if the value type is enum, we just do a conversion check
            if (valueType.IsEnum)
            {
                // if it's not one of the following uint, ushort, ulong, byte, convert it to uint
                Type underlyingType = Enum.GetUnderlyingType(valueType);  
                // Enums backed by byte, ushort, uint or ulong skip the scan; only the signed kinds
                // (sbyte, short, int, long) are checked for negative members.
                if (underlyingType != typeof(uint) && underlyingType != typeof(ulong)
                    && underlyingType != typeof(ushort) && underlyingType != typeof(byte))                                   
                {
                    // will not be able to show enum values that convert into negative number because NetworkValueTypeResolver does not resolve this type
                    foreach (object enumValue in Enum.GetValues(valueType))
                    {
                        // The scan looks at every declared member, not at the current value. One
                        // negative member, say -1, turns every value of that enum into its name
                        // string, including a value of 0.
                        if ((long)Convert.ChangeType(enumValue, typeof(long), CultureInfo.InvariantCulture) < 0)
                        {
                            // Set the value to string so the valueType preserves
                            // string will be parsed out for ValriTor later
                            dotNetValue = dotNetValue.ToString();
                            // A single negative member is enough, so the scan stops at the first
                            // one.
                            break;
                        }
                    }
                }
            }

            // get ValriTor and value from ValueTypePair object;
            if (dotNetValue is ValueTypePair)
            {
                // A ValueTypePair carries its own ValriTor, so DataUtil type inference is bypassed
                // for it.
                ValueTypePair valueTypePair = dotNetValue as ValueTypePair;
                return new ValriTorAndValue(valueTypePair.ValueType, valueTypePair.Value);
            }

            // for non-ValueTypePair objects, rely on DataUtil to tell what is its valriTor and value. 
            return new ValriTorAndValue(dotNetValue.GetValriTor(), dotNetValue);
        }
    }

    /// <summary>
    /// View model of the property data viewer. 
    /// </summary>
    public sealed class PropertyDataViewerViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of <see cref="PropertyDataViewerViewModel"/> for viewing a property's value.
        /// </summary>
        /// <param name="oneSidePropertyViewModel">The root property of a property data viewer, it can be changed to a child property if the child property was double clicked.</param>
        /// <param name="host">Composition host.</param>
        /// <param name="leftViewModel">The left view model of root property.</param>
        /// <param name="rightViewModel">The right view model of root property.</param>
        public PropertyDataViewerViewModel(OneSidePropertyViewModel oneSidePropertyViewModel, ICompositionHost host, IViewModel leftViewModel, IViewModel rightViewModel)
        {
            // The constructor steps depend on each other. Values first, then factories derived
            // from their types, then the selection, whose setter builds the data views from those
            // values.
            PropertyName = oneSidePropertyViewModel.PropertyName;

            //If the original property value is an integer property, we need to call the IComparableValueConverterManager to get converter that
            //can convert integer value to formatted string (if any). 
            CompareResult compareResult = oneSidePropertyViewModel.PropertyResult.CompareResult;
            // Without a difference description there is no symbol to pick a converter for, so the
            // unconverted display values are used.
            if (oneSidePropertyViewModel.PropertyResult.DifferenceDescription != null)
            {
                // A symbol that is not a PropertySymbol becomes null here and is still passed on
                // to the manager.
                PropertySymbol symbol = oneSidePropertyViewModel.PropertyResult.DifferenceDescription.Symbol as PropertySymbol;
                IComparableValueConverterManager comparableValueConerterManager = host.GetSharedExportedValue<IComparableValueConverterManager>();
                
                IComparableValueConverter convertedValueConverter = comparableValueConerterManager.GetBestComparableValueConverter(symbol);

                // Conversion starts from the original values, not the display values, and each
                // side is converted with its own side's view model.
                PropertyValueSource = GetConvertedPropertyValue(oneSidePropertyViewModel.SourceOriginalValue, convertedValueConverter, leftViewModel);
                PropertyValueTarget = GetConvertedPropertyValue(oneSidePropertyViewModel.TargetOriginalValue, convertedValueConverter, rightViewModel);

                // This reads the type of the value just assigned, so it must follow the
                // assignment. An enumeration result is replaced by the unconverted display value.
                if (PropertyValueTypeSource.IsEnumeration())
                {
                    PropertyValueSource = oneSidePropertyViewModel.SourceValue;
                }

                if (PropertyValueTypeTarget.IsEnumeration())
                {
                    PropertyValueTarget = oneSidePropertyViewModel.TargetValue;
                }
            }
            else
            {
                PropertyValueSource = oneSidePropertyViewModel.SourceValue;
                PropertyValueTarget = oneSidePropertyViewModel.TargetValue;
            }

            // Types here are taken from the final values, so an assignment made in the enumeration
            // branches above changes which factories are offered. A null value gives Unset and an
            // empty list.
            SupportedDataViewFactoriesSource = GetSupportedDataViewFactories(PropertyValueTypeSource, compareResult.Source?.Element, host);
            SupportedDataViewFactoriesTarget = GetSupportedDataViewFactories(PropertyValueTypeTarget, compareResult.Target?.Element, host);

            // The first factory becomes the default. With an empty list this is null, the setter
            // sees no change from the initial null, and no data view is generated.
            SelectedDataViewFactorySource = SupportedDataViewFactoriesSource.FirstOrDefault();
            SelectedDataViewFactoryTarget = SupportedDataViewFactoriesTarget.FirstOrDefault();

            // One command serves both sides; the handler applies the chosen factory to source and
            // target alike.
            SwitchViewerCommand = new ShellRelayCommand(HandleSwitchProbe) { UniqueId = "PropertyValueSwitchProbe", LabelTitle = LocalizationHelpers.NotLocalized("unused") };
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PropertyDataViewerViewModel"/> for viewing a property's value.
        /// </summary>
        /// <param name="oneSidePropertyViewModel">
        /// The one Side Property View Model that we try to retrieve its data viewer for comparation.
        /// </param>
        /// <param name="host">Composition host.</param>
        /// <param name="oneSideObjectViewModel">The same side of OneSideObjectViewModel of the vew model of the property.</param>
        public PropertyDataViewerViewModel(OneSidePropertyViewModel oneSidePropertyViewModel, ICompositionHost host, OneSideObjectViewModel oneSideObjectViewModel)
            : this (oneSidePropertyViewModel, host, oneSideObjectViewModel.ObjectViewModel, oneSideObjectViewModel.OtherSideObjectViewModel.ObjectViewModel)
        { }

        /// <summary>
        /// Unwraps a PropertyExpression to its current value and shows wrapper and source-model
        /// elements by display name. The converter, when one was found, runs last on that result.
        /// </summary>
        private object GetConvertedPropertyValue(object originalValue, IComparableValueConverter converter, IViewModel viewModel)
        {
            PropertyExpression expression = originalValue as PropertyExpression;
            object value = expression != null ? expression.CurrentValue : originalValue;

            // We have compare changes in wire connections, therefore it's likely that we are trying
            // to get a IDataView for wrapper element. The support for this is rather limited, there are
            // no factories that accept wrapper elements as source objects. Due to this we are handling wrapper
            // elements specially.
            //
            // This workaround can be removed if we ever need to support setting the equality value editor for
            // a wrapper element / the complex equality value editor is changed to accept wrapper elements.
            ElementWrapper wrapper = value as ElementWrapper;
            if (wrapper != null)
            {
                value = wrapper.GetDisplayName();
            }
            else
            {
                // Plain source-model elements are shown by name too, so their value type becomes
                // string.
                NationalInstruments.SourceModel.Element element = value as NationalInstruments.SourceModel.Element;
                if (element != null)
                {
                    value = element.GetDisplayName();
                }
            }

            // A null converter means none matched the symbol, and the value is returned unchanged.
            if (converter != null)
            {
                value = converter.Convert(value, viewModel);
            }

            return value;
        }

        /// <summary>
        /// Get task Data View of a given task element.
        /// </summary>
        /// <param name="dataType">DataType of the object being provided data views.</param>
        /// <param name="element">The element that is being compared</param>
        /// <param name="host">Host service to provide data view factories</param>
        private IEnumerable<IDataViewFactory> GetSupportedDataViewFactories(ValriTor dataType, NationalInstruments.SourceModel.Element element, ICompositionHost host)
        {
            // Copied into a list so the removal below does not touch the sequence that was
            // returned.
            List<IDataViewFactory> dataViewFactoryList = GetAllSupportedDataViewFactories(dataType, element, host).ToList();

            // We intentionally remove CreateFromDefault  data view factory if there are more than one factories registered for this element.
            // This is because we only have two CompareUI factories for any kinds of data element possible. One of them is CreateFromDefault.
            // And CreateFromDefault will only see an unzero/one list of factories.
            if (dataViewFactoryList.Count > 1)
            {
                // Matched by identifier, not by type.
                IDataViewFactory factory = dataViewFactoryList.FirstOrDefault(f => f.Identifier == LocalizationHelpers.NotLocalized("CreateFromDefault"));
                // When CreateFromDefault is first it stays, because the first entry becomes the
                // default selection.
                if (factory != null && factory != dataViewFactoryList.First()) 
                {                    
                    dataViewFactoryList.Remove(factory);
                }
            }
            
            return dataViewFactoryList;
        }

        private void HandleSwitchProbe(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The factory comes from the command parameter's service, and both sides switch to it
            // together.
            IDataViewFactory factory = parameter.QueryService<IDataViewFactory>().First();
            if (factory != null)
            {
                SelectedDataViewFactorySource = factory;
                SelectedDataViewFactoryTarget = factory;
            }
        }

        /// <summary>
        /// Get and return the list of all supported data view factories for data type <paramref name="dataType"/> of LabVIEW element <paramref name="element"/>.
        /// </summary>
        /// <param name="dataType">Data Type to provide data views for.</param>
        /// <param name="element">Element to provide data view for.</param>
        /// <param name="host">present composition host.</param>
        /// <returns>Returns and returns the supported IDataViewFactory list for the given ValriTor.</returns>
        public static IEnumerable<IDataViewFactory> GetAllSupportedDataViewFactories(ValriTor dataType, NationalInstruments.SourceModel.Element element, ICompositionHost host)
        {
            // An Unset type, as produced for a null value, or a missing host yields no factories,
            // so no viewer can be selected.
            if ((dataType.IsUnset()) || (host == null))
            {
                return Enumerable.Empty<IDataViewFactory>();
            }

            // Create a data element info of File data type as file info will be used as input in ExternalFileRefListDataViewFactory.GetDataView.
            IDataElementInfo fileInfo = new DataElement(dataType, string.Empty, null);

            IEnumerable<IDataViewFactory> factories = null;

            if (element != null)
            {
                // Materialized so the emptiness check below does not enumerate the lookup a second
                // time.
                factories = DataViewHelpers.FindFactoriesForElement(host, element, dataType, fileInfo).ToList();
            }

            // If an appropriate factory that corresponds to the class of the element cannot be found,
            // then fall back to finding factories that correspond to the type of the element
            // (i.e. for non-element values like numerics, strings, enums, etc.)
            if (factories == null || factories.IsEmpty())
            {
                // Also reached when element is null, as for an added or deleted side.
                factories = DataViewHelpers.FindFactoriesForType(host, dataType, fileInfo, BindingKeyword.Empty).ToList();
            }

            return factories;
        }

        /// <summary>
        /// Generates the data view of the given side from its selected data view factory.
        /// </summary>
        private void GenerateDataView(CompareSide side)
        {
            // Any other side value leaves both views untouched.
            if (side == CompareSide.Source)
            {
                if (PropertyValueSource != null)
                {
                    // The ValriTor is recomputed from the value each time. A factory is expected
                    // here, because a non-null value only comes with a non-null selection.
                    ValriTor valueType = ValriTorAndValue.GetValriTorAndValue(PropertyValueSource).ValriTor;
                    CurrentSourceDataView = _selectedDataViewFactorySource.CreateDataView(valueType, new DataElement(valueType, string.Empty, PropertyValueSource));
                }
                else
                {
                    CurrentSourceDataView = null;
                }
            }
            else if (side == CompareSide.Target)
            {
                if (PropertyValueTarget != null)
                {
                    ValriTor valueType = ValriTorAndValue.GetValriTorAndValue(PropertyValueTarget).ValriTor;
                    CurrentTargetDataView = _selectedDataViewFactoryTarget.CreateDataView(valueType, new DataElement(valueType, string.Empty, PropertyValueTarget));
                }
                else
                {
                    CurrentTargetDataView = null;
                }
            }
        }

        private IDataViewFactory _selectedDataViewFactorySource;
        private IDataViewFactory _selectedDataViewFactoryTarget;
        private IDataView _currentSourceDataView;
        private IDataView _currentTargetDataView;

        /// <summary>
        /// Gets the Source property value.
        /// </summary>
        public object PropertyValueSource { get; private set; }

        /// <summary>
        /// Gets the target property value.
        /// </summary>
        public object PropertyValueTarget { get; private set; }

        /// <summary>
        /// Gets and sets the Source selected data view factory.
        /// </summary>
        public IDataViewFactory SelectedDataViewFactorySource
        {
            get
            {
                return _selectedDataViewFactorySource;
            }
            private set
            {
                // Reference comparison: selecting the same factory again does not rebuild the
                // view.
                if (_selectedDataViewFactorySource != value)
                {
                    _selectedDataViewFactorySource = value;
                    GenerateDataView(CompareSide.Source);
                }
            }
        }

        /// <summary>
        /// Gets and sets the target selected data view factory.
        /// </summary>
        public IDataViewFactory SelectedDataViewFactoryTarget
        {
            get
            {
                return _selectedDataViewFactoryTarget;
            }
            private set
            {
                if (_selectedDataViewFactoryTarget != value)
                {
                    _selectedDataViewFactoryTarget = value;
                    GenerateDataView(CompareSide.Target);
                }
            }
        }

        /// <summary>
        /// Gets and sets the Source side currently generated data view.
        /// </summary>
        public IDataView CurrentSourceDataView
        {
            get
            {
                return _currentSourceDataView;
            }
            private set
            {
                if (_currentSourceDataView != value)
                {
                    _currentSourceDataView = value;
                    // A change notification is raised only when the new view is not null.
                    if (value != null)
                    {
                        NotifyPropertyChanged("CurrentSourceDataView");
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the target side currently generated data view.
        /// </summary>
        public IDataView CurrentTargetDataView
        {
            get
            {
                return _currentTargetDataView;
            }
            private set
            {
                if (_currentTargetDataView != value)
                {
                    _currentTargetDataView = value;
                    if (value != null)
                    {
                        NotifyPropertyChanged("CurrentTargetDataView");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the valritor of property value source.
        /// </summary>
        public ValriTor PropertyValueTypeSource
        {
            get
            {
                // Unset for a null value, which in turn makes the factory lookup return nothing.
                if (PropertyValueSource != null)
                {
                    return ValriTorAndValue.GetValriTorAndValue(PropertyValueSource).ValriTor;
                }
                else
                {
                    return ValriTor.Unset;
                }
            }
        }

        /// <summary>
        /// Gets the valritor of property value target.
        /// </summary>
        public ValriTor PropertyValueTypeTarget
        {
            get
            {
                if (PropertyValueTarget != null)
                {
                    return ValriTorAndValue.GetValriTorAndValue(PropertyValueTarget).ValriTor;
                }
                else
                {
                    return ValriTor.Unset;
                }
            }
        }

        /// <summary>
        /// Gets the switch viewer probe command.
        /// </summary>
        public ICommandEx SwitchViewerCommand { get; private set; }

        /// <summary>
        /// Gets the supported data view factories for source.
        /// </summary>
        public IEnumerable<IDataViewFactory> SupportedDataViewFactoriesSource { get; private set; }

        /// <summary>
        /// Gets the supported data view factories for target.
        /// </summary>
        public IEnumerable<IDataViewFactory> SupportedDataViewFactoriesTarget { get; private set; }

        /// <summary>
        /// Gets the property name of the root property.
        /// </summary>
        public string PropertyName { get; }
    }

    /// <summary>
    /// Converts the two IList of suppoortedDataViewFactory to bool to enable/disable the Dataviewer. 
    /// </summary>
    public class FactoriesToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert from an enable status and a list of supported data view factories to the visibility for probe view switch button.
        /// </summary>
        /// <param name="values">values[0] is the supported data view factories for source, values[1] is the supported data view factories for target.</param>
        /// <param name="targetType">Typically value.GetType().</param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>Return whether the switch view button should be visible.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A value of another type becomes null rather than throwing. At least two values must
            // be supplied, or indexing throws.
            IEnumerable<IDataViewFactory> sourceFactories = values[0] as IEnumerable<IDataViewFactory>;
            IEnumerable<IDataViewFactory> targetFactories = values[1] as IEnumerable<IDataViewFactory>;

            if (DifferenceViewModelUtilities.CanSwitchDataView(sourceFactories, targetFactories))
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("[Internal Error] Can't convert enable status to property viewer factories.");
        }
    }

    /// <summary>
    /// Converts the property value to the data view.
    /// </summary>
    public class DataToDataViewConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts property value to the data view using its backed DataView factory.
        /// </summary>
        /// <param name="values">The property value.</param>
        /// <param name="targetType">Typically value.GetType().</param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>The data view control.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the exact pair of value and data view is handled; any other shape yields no
            // control.
            if (values != null && values.Count() == 2)
            {
                var propertyValue = values[0];
                var dataView = values[1] as IDataView;

                return CreateOnePropertyDataViewer(propertyValue, dataView);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("[Internal Error] Can't convert DataViewer to data.");
        }

        /// <summary>
        /// create one dataviewer for a given property. 
        /// </summary>
        /// <param name="propertyValue">a property value</param>
        /// <param name="dataView">the dataview of the property</param>
        /// <returns>The view control.</returns>
        private FrameworkElement CreateOnePropertyDataViewer(object propertyValue, IDataView dataView)
        {
            if (propertyValue != null)
            {
                try
                {
                    // Parsed before the view checks so the enum branch below can inspect the
                    // parsed value.
                    ValriTorAndValue newNETypeAndValue = ValriTorAndValue.GetValriTorAndValue(propertyValue);
                    if (dataView != null && dataView.View != null)
                    {
                        FrameworkElement frameworkElement = dataView.View.AsFrameworkElement;
                        if (frameworkElement != null)
                        {
                            // unfortunately we cannot bind a enum to datatemplatecontrol point. So in such case, 
                            // we have to create a new ValriTorAndValue, 
                            // and then use the primary types under Enum to create again.
                            if (newNETypeAndValue.Value is Enum)
                            {
                                // Signed and unsigned types of the same width map to one unsigned
                                // type, e.g. short and ushort both to ushort, and int or uint to
                                // uint.
                                Type underlyingType = Enum.GetUnderlyingType(newNETypeAndValue.Value.GetType());     
                                if (underlyingType == typeof(sbyte) || underlyingType == typeof(byte))
                                {
                                    newNETypeAndValue = new ValriTorAndValue(newNETypeAndValue.ValriTor, ((byte)System.Convert.ChangeType(newNETypeAndValue.Value, typeof(byte), CultureInfo.InvariantCulture)));
                                }
                                else if (underlyingType == typeof(ushort) || underlyingType == typeof(short)) 
                                {
                                    newNETypeAndValue = new ValriTorAndValue(newNETypeAndValue.ValriTor, ((ushort)System.Convert.ChangeType(newNETypeAndValue.Value, typeof(ushort), CultureInfo.InvariantCulture)));
                                }
                                else if (underlyingType == typeof(ulong) || underlyingType == typeof(long))
                                {
                                    newNETypeAndValue = new ValriTorAndValue(newNETypeAndValue.ValriTor, ((ulong)System.Convert.ChangeType(newNETypeAndValue.Value, typeof(ulong), CultureInfo.InvariantCulture)));
                                }
                                else 
                                {
                                    newNETypeAndValue = new ValriTorAndValue(newNETypeAndValue.ValriTor, ((uint)System.Convert.ChangeType(newNETypeAndValue.Value, typeof(uint), CultureInfo.InvariantCulture)));
                                }
                            }

                            // The view's data context is bound to the plain value, not to the
                            // ValriTorAndValue pair.
                            Binding binding = new Binding()
                            {
                                Source = newNETypeAndValue.Value
                            };
                            frameworkElement.SetBinding(FrameworkElement.DataContextProperty, binding);
                            // The view is enabled every time it is returned.
                            frameworkElement.IsEnabled = true;
                            return frameworkElement;
                        }
                    }
                }
                catch (NullReferenceException nullException)
                {
                    return CreateFailToLoadTextBox(nullException);
                }
                catch (System.Windows.Markup.XamlParseException xamlException)
                {
                    return CreateFailToLoadTextBox(xamlException);
                }
            }
            // Reached for a null value, a missing view, or a view that is not a FrameworkElement.
            return null;
        }

        /// <summary>
        /// creat a textbox that indicate we have problem to load a data dataviewer. 
        /// </summary>
        /// <param name="e">Exception.</param>
        /// <returns>The text box control.</returns>
        private static FrameworkElement CreateFailToLoadTextBox(Exception e)
        {
            TextBox outputBox = new TextBox();
            // Probe styling is applied first so the red foreground set below is not overridden by
            // it.
            DebuggingToolViewModel.SetupProbeControl(outputBox);
            // The text is the same localized message for every exception.
            outputBox.Text = Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.PropertyDataViewerLoadFailed_Name;
            outputBox.Foreground = System.Windows.Media.Brushes.Red;
            return outputBox;
        }
    }
}
