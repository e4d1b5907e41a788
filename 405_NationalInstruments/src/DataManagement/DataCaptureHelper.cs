using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement
{
    /// <summary>
    /// Provides attached properties for easy capture of a data element from a UI element.
    /// </summary>
    public static class DataCaptureHelper
    {
        /// <summary>
        /// Used to cache the IDataElements on a DependencyObject.
        /// </summary>
        public static readonly DependencyProperty DataElementProperty =
            DependencyProperty.RegisterAttached("DataElement", typeof(IDataElement), typeof(DataCaptureHelper), new PropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Used to cache the IDataElements on a DependencyObject.
        /// </summary>
        public static readonly DependencyProperty DataElementsProperty =
            DependencyProperty.RegisterAttached("DataElements", typeof(IEnumerable<IDataElement>), typeof(DataCaptureHelper), new PropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Used to cache the associated data capture provider on a DependencyObject.
        /// </summary>
        public static readonly DependencyProperty ValidCaptureDataProviderProperty =
            DependencyProperty.RegisterAttached("ValidCaptureDataProvider", typeof(IProvideValidCaptureData), typeof(DataCaptureHelper), new PropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Sets the associated IDataElements on a DependencyObject.
        /// </summary>
        /// <param name="obj">The DependencyObject to set IDataElements on.</param>
        /// <param name="value">The value to assign to the DependencyObject.</param>
        public static void SetDataElement(DependencyObject obj, IDataElement value)
        {
            obj.SetValue(DataElementProperty, value);
        }

        /// <summary>
        /// Sets the enumerable of associated IDataElements on a DependencyObject.
        /// </summary>
        /// <param name="obj">The DependencyObject to set IDataElements on.</param>
        /// <param name="value">The value to assign to the DependencyObject.</param>
        public static void SetDataElements(DependencyObject obj, IEnumerable<IDataElement> value)
        {
            obj.SetValue(DataElementsProperty, value);
        }

        /// <summary>
        /// Gets the associated IDataElements from the DependencyObject.
        /// </summary>
        /// <returns>The enumerable of associated IDataElements.</returns>
        public static IEnumerable<IDataElement> GetDataElements(DependencyObject obj)
        {
            // The enumerable property wins over the single element; a single element is wrapped in
            // a new one-item list, and null is returned when neither is set.
            var result = (IEnumerable<IDataElement>)obj.GetValue(DataElementsProperty);
            if (result == null)
            {
                var dataElement = (IDataElement)obj.GetValue(DataElementProperty);
                if (dataElement != null)
                {
                    result = new List<IDataElement> { dataElement };
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the data capture provider that knows how to export data on the DependencyObject, overriding the default provider.
        /// </summary>
        /// <param name="obj">The DependencyObject to set IProvideValidCaptureData on.</param>
        /// <param name="value">The value to assign to the DependencyObject.</param>
        public static void SetValidCaptureDataProvider(DependencyObject obj, IProvideValidCaptureData value)
        {
            obj.SetValue(ValidCaptureDataProviderProperty, value);
        }

        /// <summary>
        /// Gets the associated data capture provider from the DependencyObject.
        /// </summary>
        public static IProvideValidCaptureData GetValidCaptureDataProvider(DependencyObject obj)
        {
            return (IProvideValidCaptureData)obj.GetValue(ValidCaptureDataProviderProperty);
        }

        /// <summary>
        /// Basic routine to create a new graph tool view model based on the exports of the host.
        /// </summary>
        public static IDesignerToolViewModel CreateDataToolViewModel(ICompositionHost host, IDataToolHelper dataHelper, bool editTime, Project projectToCaptureTo)
        {
            var dataPaneProvider = host.GetSharedExportedValueOrDefault<IDataPaneProvider>();
            if (dataPaneProvider != null)
            {
                return dataPaneProvider.CreateDataToolViewModel(dataHelper, editTime, projectToCaptureTo);
            }
            
            return null;
        }

        /// <summary>
        /// All three attached properties share this callback, so the handler is added on every
        /// change from null and removed on every change to null, and is never removed while any one
        /// stays set.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyPropertyChangedEventArgs.OldValue == null)
            {
                ContextMenuSupport.AddCreateContextMenuHandler(dependencyObject, HandleCreateContextMenu);
            }
            if (dependencyPropertyChangedEventArgs.NewValue == null)
            {
                ContextMenuSupport.RemoveCreateContextMenuHandler(dependencyObject, HandleCreateContextMenu);
            }
        }

        /// <summary>
        /// Builds the capture entry per menu, resolving the command through the element's
        /// composition host each time.
        /// </summary>
        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            var createContextMenuEventArgs = (CreateContextMenuRoutedEventArgs) e;
            ICommandEx captureCommand = null;
            ICompositionHost compositionHost = null;
            var dependencyObject = sender as DependencyObject;
            if (dependencyObject != null)
            {
                compositionHost = dependencyObject.GetHost();
            }
            if (compositionHost != null)
            {
                var dataPaneProvider = compositionHost.GetSharedExportedValueOrDefault<IDataPaneProvider>();
                if (dataPaneProvider != null)
                {
                    captureCommand = dataPaneProvider.CaptureFromDependencyObjectCommand;
                }
            }
            // Skips the entry if a command with the same unique id is already in the menu, which
            // keeps nested elements with these properties from adding it twice.
            if (captureCommand != null
                && !createContextMenuEventArgs.CurrentCommands.Any(cmd => Equals(cmd.UniqueId, captureCommand.UniqueId)))
            {
                var commandInstance = new ShellCommandInstance(captureCommand, dependencyObject);
                createContextMenuEventArgs.Add(commandInstance);
                // Separators are added on both sides of the capture command to set it apart from
                // neighbouring entries.
                createContextMenuEventArgs.Add(new ShellCommandInstance(commandInstance.CreateAdjacentSeparator(true)));
                createContextMenuEventArgs.Add(new ShellCommandInstance(commandInstance.CreateAdjacentSeparator(false)));
            }
        }
    }
}
