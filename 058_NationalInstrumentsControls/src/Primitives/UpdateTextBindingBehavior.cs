using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// <c>UpdateTextBindingBehavior</c> attached behavior definition.
    /// </summary>
    public static class UpdateTextBindingBehavior
    {
        /// <summary>
        /// Identifies the <c>RefreshBindingOnHeaderUpdate</c> attached dependency property.
        /// </summary>
        public static readonly DependencyProperty RefreshBindingOnHeaderUpdateProperty =
            DependencyProperty.RegisterAttached("RefreshBindingOnHeaderUpdate", typeof(object), typeof(UpdateTextBindingBehavior), new PropertyMetadata(null, OnRefreshBindingOnHeaderUpdateChanged));

        private static readonly DependencyProperty SubscribedTableProperty =
            DependencyProperty.RegisterAttached("SubscribedTable", typeof(Table), typeof(UpdateTextBindingBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Gets the attached behavior property of the specified <c>UIElement</c>.
        /// </summary>
        /// <param name="visual">The <c>UIElement</c> that is the source of the behavior.</param>
        /// <returns>Attached behavior property of the specified <c>UIElement</c>.</returns>
        public static object GetRefreshBindingOnHeaderUpdate(FrameworkElement visual)
        {
            // Holds the last value produced by the multibinding; the change callback acts on it.
            return visual.GetValue(RefreshBindingOnHeaderUpdateProperty);
        }

        /// <summary>
        /// Sets the attached behavior property of the specified <c>UIElement</c>.
        /// </summary>
        /// <param name="visual">The <c>UIElement</c> that is the source of the behavior.</param>
        /// <param name="value">The attached property value to set.</param>
        public static void SetRefreshBindingOnHeaderUpdate(FrameworkElement visual, object value)
        {
            // A new object array given here subscribes a handler in the change callback only
            // when its table has none yet.
            visual.SetValue(RefreshBindingOnHeaderUpdateProperty, value);
        }

        /// <summary>
        /// Acts only when the new value is an object array that contains both a Table and a
        /// TextBox; any other value is ignored.
        /// </summary>
        private static void OnRefreshBindingOnHeaderUpdateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Get the values of the multibinding
            if (!(e.NewValue is object[] boundValues))
                return;

            // Get the table or qtable sender and text box
            var table = boundValues.OfType<Table>().FirstOrDefault();
            // If the array holds several of either type, only the first of each is used.
            var textBox = boundValues.OfType<TextBox>().FirstOrDefault();

            // If the table and textbox are present, register our table changed event
            if (!(table is null) && !(textBox is null))
            {
                // The handler is never removed, so the table keeps the element alive; a table
                // gets only one handler per element.
                if (ReferenceEquals(d.GetValue(SubscribedTableProperty), table))
                    return;
                d.SetValue(SubscribedTableProperty, table);
                table.VisualPropertyChanged += (sender, args) =>
                {
                    if (!ReferenceEquals(d.GetValue(SubscribedTableProperty), table))
                        return;
                    var currentTextBox = (d.GetValue(RefreshBindingOnHeaderUpdateProperty) as object[])?.OfType<TextBox>().FirstOrDefault();
                    // Update our target when updating table headers
                    if (args.Property == Table.ColumnHeadersProperty || args.Property == Table.RowHeadersProperty)
                        currentTextBox?.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
                };
            }
        }
    }
}
