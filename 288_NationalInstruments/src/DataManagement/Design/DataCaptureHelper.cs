using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Class that provides attached properties and a context menu command for capturing IDataElement data from multiple views
    /// </summary>
    public static class DataCaptureHelper
    {
        /// <summary>
        /// Attached source property
        /// </summary>
        public static readonly DependencyProperty DataElementProperty =
            DependencyProperty.RegisterAttached("DataElement",
                typeof(IDataElement), typeof(DataCaptureHelper),
                new PropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Sets the value for the attached property on the dependency object
        /// </summary>
        public static void SetDataElement(DependencyObject obj, IDataElement value)
        {
            obj.SetValue(DataElementProperty, value);
        }

        /// <summary>
        /// Attached sources property
        /// </summary>
        public static readonly DependencyProperty DataElementsProperty =
            DependencyProperty.RegisterAttached("DataElements",
                typeof(IEnumerable<IDataElement>), typeof(DataCaptureHelper),
                new PropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Sets the value for the attached multiple property on the dependency object
        /// </summary>
        public static void SetDataElements(DependencyObject obj, IEnumerable<IDataElement> value)
        {
            obj.SetValue(DataElementsProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached multiple property for the specified dependency object.
        /// </summary>
        public static IEnumerable<IDataElement> GetDataElements(DependencyObject dependencyObject)
        {
            // A capture source takes precedence; its elements are used whenever it returns a
            // non-null list.
            var dataCaptureSource = GetDataCaptureSource(dependencyObject);

            IEnumerable<IDataElement> dataElements = dataCaptureSource?.DataElementsForCapture;

            if (dataElements != null)
                return dataElements;

            // Next the multiple-element property, then the single-element property wrapped as a
            // one-item sequence; null when none is set.
            dataElements = (IEnumerable<IDataElement>)dependencyObject.GetValue(DataElementsProperty);

            if (dataElements == null)
            {
                var singleDataElement = (IDataElement)dependencyObject.GetValue(DataElementProperty);
                if (singleDataElement == null)
                    return null;

                dataElements = singleDataElement.ToEnumerable();
            }

            return dataElements;
        }

        /// <summary>
        /// Attached sources property
        /// </summary>
        public static readonly DependencyProperty DataCaptureSourceProperty = DependencyProperty.RegisterAttached("DataCaptureSource",
            typeof(IDataCaptureSource), typeof(DataCaptureHelper), new PropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Sets the value for the attached IDataCaptureSource property on the dependency object
        /// </summary>
        public static void SetDataCaptureSource(DependencyObject captureTarget, IDataCaptureSource value)
        {
            captureTarget.SetValue(DataCaptureSourceProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached IDataCaptureSource property for the specified dependency object.
        /// </summary>
        public static IDataCaptureSource GetDataCaptureSource(DependencyObject captureTarget)
        {
            return (IDataCaptureSource)captureTarget.GetValue(DataCaptureSourceProperty);
        }

        /// <summary>
        /// Returns null when no data pane provider is exported from the host.
        /// </summary>
        public static IDesignerToolViewModel CreateEditTimeDataToolViewModel(ICompositionHost host,
            IDataToolHelper dataHelper)
        {
            var dataPaneProvider = host.GetSharedExportedValueOrDefault<IDataPaneProvider>();

            return dataPaneProvider?.CreateEditTimeDataToolViewModel(dataHelper);
        }

        public static IDesignerToolViewModel CreateRunTimeDataToolViewModel(ICompositionHost host,
            IDataToolHelper dataHelper)
        {
            var dataPaneProvider = host.GetSharedExportedValueOrDefault<IDataPaneProvider>();

            return dataPaneProvider?.CreateRunTimeDataToolViewModel(dataHelper);
        }

        /// <summary>
        /// Shared by all three attached properties, so one visual may register the handler once per
        /// property that is set.
        /// </summary>
        private static void PropertyChangedCallback(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // A handler is added only when a property goes from unset to set, and removed only
            // when it is cleared. A change from one non-null value to another leaves the
            // registration unchanged.
            if (dependencyPropertyChangedEventArgs.OldValue == null)
            {
                // The cast throws if the property is attached to something other than a
                // PlatformVisual.
                ContextMenuSupport.AddCreateContextMenuHandler((PlatformVisual)dependencyObject,
                    HandleCreateContextMenu);
            }

            if (dependencyPropertyChangedEventArgs.NewValue == null)
            {
                ContextMenuSupport.RemoveCreateContextMenuHandler((PlatformVisual)dependencyObject,
                    HandleCreateContextMenu);
            }
        }

        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            // Assumes the routed event is always the create-context-menu event.
            var eventArgs = (CreateContextMenuRoutedEventArgs)e;

            if (!(sender is DependencyObject visual))
                return;

            // A capture source may supply its own command; otherwise the default
            // capture-from-dependency-object command is used.
            var captureCommand = GetDataCaptureSource(visual)?.CaptureCommand
                                 ?? RecordingDataCommands.CaptureFromDependencyObjectCommand;

            // HandleCreateContextMenu is connected to multiple dependencyProperty's, but if we add the same context menu (CapturePreview)
            // twice, the second time it will not appear. So we have to check if it already exists
            if (captureCommand != null && !eventArgs.CurrentCommands.Any(cmd => Equals(cmd.UniqueId, captureCommand.UniqueId)))
            {
                // The visual is passed as the command parameter, so the command can read the
                // attached data elements from it.
                var commandInstance = new ShellCommandInstance(captureCommand, visual);
                eventArgs.Add(commandInstance);
            }
        }
    }
}
