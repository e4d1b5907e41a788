/*
 * A WPF control for one array cell that tracks whether the user is editing a text box inside it.
 * Keys from an editable TextBox set IsEditing, Escape clears it, and losing focus clears it.
 * EndEdit ends an edit by moving focus onto the element itself. SelectAll is turned into a move of
 * focus to the next element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    public class ArrayElement : Control
    {
        public static readonly DependencyProperty IsAllocatedProperty = DependencyProperty.Register(
            "IsAllocated",
            typeof(bool),
            typeof(ArrayElement),
            new PropertyMetadata(false));

        public bool IsAllocated
        {
            get => (bool)GetValue(IsAllocatedProperty);
            set => SetValue(IsAllocatedProperty, value);
        }

        public static readonly DependencyProperty ElementTemplateProperty = DependencyProperty.Register(
            "ElementTemplate",
            typeof(DataTemplate),
            typeof(ArrayElement),
            new PropertyMetadata(null));

        public DataTemplate ElementTemplate
        {
            get => (DataTemplate)GetValue(ElementTemplateProperty);
            set => SetValue(ElementTemplateProperty, value);
        }

        static ArrayElement()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ArrayElement), new FrameworkPropertyMetadata(typeof(ArrayElement)));
            // Elements are not tab stops by default, so Tab skips the element itself.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(ArrayElement), new FrameworkPropertyMetadata(false));
        }

        public ArrayElement()
        {
            InitializeInstance();
        }

        public override string ToString() =>
            CommonExtensions.FormatWithCurrentCulture("{0}: IsAllocated={1}", GetType().Name, IsAllocated);

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            IsEditing = false;
            base.OnLostFocus(e);
        }

        private void InitializeInstance()
        {
            // Passing true means this handler still runs when the inner TextBox has already marked
            // KeyDown handled.
            AddHandler(KeyDownEvent, new KeyEventHandler(OnKeyDownOverride), true);
            // The focus move is queued at ApplicationIdle priority, so it runs after pending work
            // rather than inside the command handler.
            CommandBindings.Add(new CommandBinding(
                ApplicationCommands.SelectAll,
                (sender, e) => Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, (Action)(() => MoveFocus(new TraversalRequest(FocusNavigationDirection.Next))))
                    .IgnoreAwait()));
        }

        private void OnKeyDownOverride(object sender, KeyEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            // Keys from read-only or non-TextBox sources leave IsEditing unchanged.
            if (textBox == null || textBox.IsReadOnly)
            {
                return;
            }

            if (e.Key == Key.Escape)
            {
                IsEditing = false;
            }
            else if (!IgnoreKey(e.Key))
            {
                IsEditing = true;
            }
        }

        internal bool IsEditing { get; private set; }

        internal void EndEdit()
        {
            // When no edit is in progress, focus is left where it is.
            if (IsEditing)
            {
                // IsTabStop is raised only around the Focus call and then set back to its earlier
                // value.
                var isTabStop = IsTabStop;
                IsTabStop = true;
                Focus();
                IsTabStop = isTabStop;
            }
        }

        /// <summary>
        /// Tab and the range PageUp..Down (paging, Home, End and the arrow keys) only navigate, so
        /// they do not start an edit.
        /// </summary>
        private static bool IgnoreKey(Key key)
        {
            return key == Key.Tab
                || (key >= Key.PageUp && key <= Key.Down);
        }
    }
}
