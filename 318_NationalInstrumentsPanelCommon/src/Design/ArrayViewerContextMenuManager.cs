using System.Windows;
using NationalInstruments.Core;
using System;
using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Manager class for attaching and detaching Context Menu Customized Array option when ArrayViewer (which is inside Multi Column List) is added/removed to visual tree.
    /// </summary>
    public static class ArrayViewerContextMenuManager
    {
        /// <summary>
        /// Gets the name of the attach context menu property.
        /// </summary>
        public static string AttachContextMenuPropertyName
        {
            // The name is not localized because it identifies the property, not text shown to
            // users.
            get { return "ArrayViewerContextMenuManager.AttachContextMenu".NotLocalized(); }
        }

        /// <summary>
        /// Represents attach context menu dependency property.
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty;

        /// <summary>
        /// Initializes the <see cref="ArrayViewerContextMenuManager"/> class.
        /// </summary>
        static ArrayViewerContextMenuManager()
        {
            // The default is false, so setting true on a viewer triggers the change callback that
            // attaches the handler.
            AttachContextMenuProperty = DependencyProperty.RegisterAttached("AttachContextMenu", typeof(bool), typeof(ArrayViewerContextMenuManager), new PropertyMetadata(false, AttachContextMenuChanged));
        }

        /// <summary>
        /// Gets the value of attach context menu dependency property .
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>True if attach; otherwise false.</returns>
        public static bool GetAttachContextMenu(UIElement element)
        {
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets the value of attach context menu dependency property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Attaches the create context menu handler when the property changes on an array viewer.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The e.</param>
        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrayViewer = d as Controls.ArrayViewer;
            if (arrayViewer != null)
            {
                // The handler is added when the property becomes true and removed when it becomes
                // false.
                ContextMenuSupport.RemoveCreateContextMenuHandler(arrayViewer, HandleCreateContextMenu);
                if ((bool)e.NewValue)
                {
                    ContextMenuSupport.AddCreateContextMenuHandler(arrayViewer, HandleCreateContextMenu);
                }
            }
        }

        /// <summary>
        /// Handles the create context menu event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private static void HandleCreateContextMenu(object sender, RoutedEventArgs args)
        {
            var array = sender as Controls.ArrayViewer;
            // Indicators get no array edit commands; only controls show them.
            if (IsNotIndicator(array))
            {
                ArrayViewerContextMenuCommands.AddToContextMenuIfNeeded(array, (CreateContextMenuRoutedEventArgs)args);
            }
        }

        private static bool IsNotIndicator(Controls.ArrayViewer arrayViewer)
        {
            return arrayViewer != null && !Controls.ViewAppearance.GetRenderIndicator(arrayViewer);
        }
    }
}
