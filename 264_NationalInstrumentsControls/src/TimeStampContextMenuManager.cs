using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Core;
using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Manages the a dependency object to show extra context menu options for a
    /// <see cref="TimeStampTextBox"/> or <see cref="TimeStampTextBoxPrecisionDateTime"/>.
    /// </summary>
    public static class TimeStampContextMenuManager
    {
        /// <summary>
        /// A dependency property to allow a context menu content source to determine if a context menu should be shown for a name control (e.g., AttachContextMenu="False").
        /// False disables the extended context menu.
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty =
            DependencyProperty.RegisterAttached("AttachContextMenu", typeof(bool), typeof(TimeStampContextMenuManager), new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// Gets the name of the <see cref="AttachContextMenuProperty"/>.
        /// </summary>
        public static string AttachContextMenuPropertyName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("TimeStampContextMenuManager.AttachContextMenu");
            }
        }

        /// <summary>
        /// Dependency property for allowing us to determine if we should show the extra context menu parts. This avoids the need
        /// for dynamically loading the context menu and also avoids multiple changes to TimeStampTextBox.
        /// </summary>
        public static readonly DependencyProperty CanShowContextMenuProperty =
            DependencyProperty.RegisterAttached("CanShowContextMenu", typeof(Func<bool>), typeof(TimeStampContextMenuManager), new PropertyMetadata(null));

        /// <summary>
        /// Raised when the <see cref="TimeStampTextBox"/> or <see cref="TimeStampTextBoxPrecisionDateTime"/> <see cref="AttachContextMenuProperty"/> value is changed.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> that was changed.</param>
        /// <param name="e">The arguments of the changed event.</param>
        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only the precision-date-time text box gets the handler; other targets are ignored.
            // The handler is removed on every change and added back only while the value is true.
            var textbox = d as TimeStampTextBoxPrecisionDateTime;
            if (textbox == null)
            {
                return;
            }

            ContextMenuSupport.RemoveCreateContextMenuHandler(textbox, HandleCreateContextMenu);
            if ((bool)e.NewValue)
            {
                ContextMenuSupport.AddCreateContextMenuHandler(textbox, HandleCreateContextMenu);
            }
        }

        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TimeStampTextBoxPrecisionDateTime;
            var args = e as CreateContextMenuRoutedEventArgs;
            if (textBox == null || args == null)
            {
                return;
            }

            // A null predicate means no restriction, so the command is added; the menu is
            // suppressed only when a predicate is set and returns false.
            var contextMenuAllowsShowing = GetCanShowContextMenu(textBox);
            if (contextMenuAllowsShowing != null
                && !contextMenuAllowsShowing())
            {
                return;
            }

            // The text box is passed as the command parameter, so CanSetToEpoch and
            // HandleSetToEpoch resolve it through QueryService.
            args.Add(new ShellCommandInstance(SetToEpochCommand, textBox));
        }

        [CLSCompliant(false)]
        public static readonly RelayCommandEx SetToEpochCommand
            = new RelayCommandEx(HandleSetToEpoch, CanSetToEpoch)
                {
                    LabelTitle = LabVIEW.Resources.LocalizedStrings.TimeStamp_SetToEpoch_CommandName,
                    UniqueId = "NI.TimeStampCommands:SetToEpoch",
                    Weight = 0.35
                };

        private static bool CanSetToEpoch(object parameter)
        {
            TimeStampTextBoxPrecisionDateTime textbox = parameter.QueryService<TimeStampTextBoxPrecisionDateTime>().FirstOrDefault();
            if (textbox == null)
            {
                return false;
            }

            if (textbox.IsReadOnly)
            {
                return false;
            }

            // Disabled when the value already equals the epoch, so the command is offered only
            // when it would change something.
            return !textbox.Value.Equals(LVTimeStampFormatter.LVEpoch);
        }

        private static void HandleSetToEpoch(object parameter)
        {
            TimeStampTextBoxPrecisionDateTime textbox = parameter.QueryService<TimeStampTextBoxPrecisionDateTime>().FirstOrDefault();
            if (textbox != null)
            {
                // ChangeValue is used rather than setting Value directly, so the change goes
                // through the text box's own value-change path.
                ((ITimeStampTextBox<PrecisionDateTime>)textbox).ChangeValue(LVTimeStampFormatter.LVEpoch);
            }
        }

        #region DependencyProperty Hookups

        /// <summary>
        /// Gets the value of the <see cref="AttachContextMenuProperty" /> that is attached to the given element.
        /// </summary>
        /// <param name="element">
        /// The element to query for the <see cref="AttachContextMenuProperty" /> value that is attached to it.
        /// </param>
        /// <returns>
        /// The value of the <see cref="AttachContextMenuProperty" /> that is attached to the <paramref name="element" />.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="element" /> is <see langword="null"/>.
        /// </exception>
        public static bool GetAttachContextMenu(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets the given <paramref name="value" /> on the <see cref="AttachContextMenuProperty" /> of the
        /// specified <paramref name="element"/>.
        /// </summary>
        /// <param name="element">The element to use.</param>
        /// <param name="value">The value to set.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="element" /> is <see langword="null"/>.
        /// </exception>
        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Gets the value of the <see cref="CanShowContextMenuProperty" /> that is attached to the given element.
        /// </summary>
        /// <param name="element">
        /// The element to query for the <see cref="CanShowContextMenuProperty" /> value that is attached to it.
        /// </param>
        /// <returns>
        /// The value of the <see cref="CanShowContextMenuProperty" /> that is attached to the <paramref name="element" />.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="element" /> is <see langword="null"/>.
        /// </exception>
        public static Func<bool> GetCanShowContextMenu(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (Func<bool>)element.GetValue(CanShowContextMenuProperty);
        }

        /// <summary>
        /// Sets the given <paramref name="value" /> on the <see cref="CanShowContextMenuProperty" /> of the
        /// specified <paramref name="element"/>.
        /// </summary>
        /// <param name="element">The element to use.</param>
        /// <param name="value">The value to set.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="element" /> is <see langword="null"/>.
        /// </exception>
        public static void SetCanShowContextMenu(UIElement element, Func<bool> value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(CanShowContextMenuProperty, value);
        }
        #endregion
    }
}
