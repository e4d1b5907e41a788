using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Dependency properties for the array panel controls.
    /// </summary>
    public static class ArrayLiteralContextMenuManager
    {
        /// <summary>
        /// Dependency property to set on an ArrayLiteralControl for which the context menu will be created
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty =
               DependencyProperty.RegisterAttached("AttachContextMenu", typeof(bool), typeof(ArrayLiteralContextMenuManager), new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// Gets the name of the AttachContextMenu dependency property.
        /// </summary>
        public static string AttachContextMenuPropertyName
        {
            get { return "ArrayLiteralContextMenuManager.AttachContextMenu"; }
        }

        /// <summary>
        /// Gets the value of the AttachContextMenuProperty for the specified UIElement.
        /// </summary>
        /// <param name="element">The element to get the property value for.</param>
        /// <returns>The value of the AttachContextMenuProperty for the specified UIElement.</returns>
        public static bool GetAttachContextMenu(UIElement element)
        {
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets the AttachContextMenuProperty value for the specified UIElement.
        /// </summary>
        /// <param name="element">The element on which to set the property value.</param>
        /// <param name="value">Whether to attach the context menu event handler</param>
        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Marks a control on which the context menu handler has already been added.
        /// </summary>
        private static readonly DependencyProperty IsContextMenuHandlerAddedProperty =
               DependencyProperty.RegisterAttached("IsContextMenuHandlerAdded", typeof(bool), typeof(ArrayLiteralContextMenuManager), new PropertyMetadata(false));

        /// <summary>
        /// Runs on any change of the property; the handler is added once per control, the first
        /// time the property becomes true, and only acts while the property is true.
        /// </summary>
        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrayLiteralControl = d as ArrayLiteralControl;
            // Only an ArrayLiteralControl gets the handler; setting the property on any other
            // element does nothing.
            if (arrayLiteralControl != null && (bool)e.NewValue && !(bool)arrayLiteralControl.GetValue(IsContextMenuHandlerAddedProperty))
            {
                arrayLiteralControl.SetValue(IsContextMenuHandlerAddedProperty, true);
                ContextMenuSupport.AddCreateContextMenuHandler(arrayLiteralControl, new RoutedEventHandler(HandleCreateContextMenu));
            }
        }

        private static void HandleCreateContextMenu(object sender, RoutedEventArgs args)
        {
            var populateContextMenuSource = sender as ArrayLiteralControl;
            // A null or non-ArrayLiteralControl sender counts as run time, so no commands are
            // added.
            if (IsNotRunTime(populateContextMenuSource) && GetAttachContextMenu(populateContextMenuSource))
            {
                ArrayViewerContextMenuCommands.AddToContextMenuIfNeeded(populateContextMenuSource, (CreateContextMenuRoutedEventArgs)args);
            }
        }

        private static bool IsNotRunTime(DependencyObject arrayViewer)
        {
            if (arrayViewer == null)
            {
                return false;
            }
            // The edit control being read-only is what marks run time here; only an editable site
            // gets the array commands.
            return !arrayViewer.GetEditSite().EditControl.IsReadOnly;
        }
    }
}
