using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// A control that responds to message view models.
    /// </summary>
    public class DefaultCellControl : ContentControl
    {
        /// <summary>
        /// Gets or sets a value indicating the cell's read-only state.
        /// </summary>
        public bool IsReadOnly
        {
            get => (bool) GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(IsReadOnly).
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty;

        /// <summary>
        /// Gets the containing rows messages.
        /// </summary>
        public ObservableCollection<MessageViewModel> ContainingRowMessages => (ObservableCollection<MessageViewModel>)GetValue(ContainingRowMessagesProperty);

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(ContainingRowMessages).
        /// </summary>
        public static readonly DependencyProperty ContainingRowMessagesProperty;

        /// <summary>
        /// Gets or sets a value indicating whether the containing row has messages.
        /// </summary>
        public bool ContainingRowHasMessages
        {
            get => (bool)GetValue(ContainingRowHasMessagesProperty);
            set => SetValue(ContainingRowHasMessagesProperty, value);
        }

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(ContainingRowHasMessages).
        /// </summary>
        public static readonly DependencyProperty ContainingRowHasMessagesProperty;

        /// <summary>
        /// Gets or sets a value indicating whether the containing row has errors.
        /// </summary>
        public bool ContainingRowHasErrors
        {
            get => (bool)GetValue(ContainingRowHasErrorsProperty);
            set => SetValue(ContainingRowHasErrorsProperty, value);
        }

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(ContainingRowHasErrors).
        /// </summary>
        public static readonly DependencyProperty ContainingRowHasErrorsProperty;

        /// <summary>
        /// Gets or sets a value indicating whether the containing row has warnings.
        /// </summary>
        public bool ContainingRowHasWarnings
        {
            get => (bool)GetValue(ContainingRowHasWarningsProperty);
            set => SetValue(ContainingRowHasWarningsProperty, value);
        }

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(ContainingRowHasWarnings).
        /// </summary>
        public static readonly DependencyProperty ContainingRowHasWarningsProperty;

        /// <summary>
        /// Gets or sets a value indicating whether the cell has warnings.
        /// </summary>
        public bool HasWarning
        {
            get => (bool)GetValue(HasWarningProperty);
            set => SetValue(HasWarningProperty, value);
        }

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(HasWarning).
        /// </summary>
        public static readonly DependencyProperty HasWarningProperty;

        /// <summary>
        /// Gets or sets a value indicating if the cell has errors.
        /// </summary>
        public bool HasError
        {
            get => (bool)GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(HasError).
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty;

        /// <summary>
        /// All flags default to false and the message collection to null until the bindings
        /// resolve.
        /// </summary>
        static DefaultCellControl()
        {
            IsReadOnlyProperty =
                DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(DefaultCellControl),
                    new PropertyMetadata(false));
            ContainingRowMessagesProperty =
                DependencyProperty.Register(nameof(ContainingRowMessages),
                    typeof(ObservableCollection<MessageViewModel>), typeof(DefaultCellControl),
                    new PropertyMetadata(default(ObservableCollection<MessageViewModel>)));
            ContainingRowHasMessagesProperty =
                DependencyProperty.Register(nameof(ContainingRowHasMessages), typeof(bool), typeof(DefaultCellControl),
                    new PropertyMetadata(false));
            ContainingRowHasErrorsProperty =
                DependencyProperty.Register(nameof(ContainingRowHasErrors), typeof(bool), typeof(DefaultCellControl),
                    new PropertyMetadata(false));
            ContainingRowHasWarningsProperty =
                DependencyProperty.Register(nameof(ContainingRowHasWarnings), typeof(bool), typeof(DefaultCellControl),
                    new PropertyMetadata(false));
            HasWarningProperty =
                DependencyProperty.Register(nameof(HasWarning), typeof(bool), typeof(DefaultCellControl),
                    new PropertyMetadata(false));
            HasErrorProperty =
                DependencyProperty.Register(nameof(HasError), typeof(bool), typeof(DefaultCellControl),
                    new PropertyMetadata(false));
            // Makes the theme style keyed by DefaultCellControl apply, instead of the
            // ContentControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DefaultCellControl), new FrameworkPropertyMetadata(typeof(DefaultCellControl)));
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.FrameworkElement.Initialized" /> event. This method is invoked whenever <see cref="P:System.Windows.FrameworkElement.IsInitialized" /> is set to true internally.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.RoutedEventArgs" /> that contains the event data.</param>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            // The bindings are set after base.OnInitialized and replace any local values given in
            // markup. The DataContext must expose a string indexer for each name. These bindings
            // are one-way, so setting one of these properties from code later replaces its
            // binding.
            SetBinding(IsReadOnlyProperty, CreateBinding(nameof(IsReadOnly)));
            SetBinding(ContainingRowMessagesProperty, CreateBinding(nameof(ContainingRowMessages)));
            SetBinding(ContainingRowHasMessagesProperty, CreateBinding(nameof(ContainingRowHasMessages)));
            SetBinding(ContainingRowHasErrorsProperty, CreateBinding(nameof(ContainingRowHasErrors)));
            SetBinding(ContainingRowHasWarningsProperty, CreateBinding(nameof(ContainingRowHasWarnings)));
            SetBinding(HasErrorProperty, CreateBinding(nameof(HasError)));
            SetBinding(HasWarningProperty, CreateBinding(nameof(HasWarning)));
            // The tooltip also comes from the DataContext indexer, under the key "ToolTip".
            SetBinding(ToolTipProperty, CreateBinding(nameof(ToolTip)));
            // int.MaxValue milliseconds is about 24.8 days, so in practice the tooltip stays open
            // until the pointer leaves.
            ToolTipService.SetShowDuration(this, int.MaxValue);
        }

        private static Binding CreateBinding(string propertyName)
        {
            // Builds an indexer path. For example, "[HasError]" reads DataContext["HasError"].
            return new Binding("[" + propertyName + "]");
        }
    }
}
