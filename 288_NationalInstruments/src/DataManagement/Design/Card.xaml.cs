/*
 * Raises BodyContentChanged whenever the body view of the card's view model is initialized or gets
 * a new data context. It also raises the event when that body view is first loaded, if the view
 * already had a data context when the card attached to it. When the card's data context changes,
 * handlers are attached to the new view model's body view, and the data-context and initialized
 * handlers are removed from the old one.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.DataManagement.Design
{
    public partial class Card
    {
        public Card()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        public event EventHandler BodyContentChanged;

        protected virtual void OnBodyContentChanged()
        {
            BodyContentChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var viewModel = args.NewValue as ICardViewModel;
            if (viewModel?.BodyView != null)
            {
                if (viewModel.BodyView.DataContext != null)
                {
                    // The loaded handler removes itself after its first run, which is why it is
                    // not among the handlers removed below.
                    viewModel.BodyView.Loaded += BodyViewOnLoaded;
                }
                viewModel.BodyView.DataContextChanged += OnBodyContentDataContextChanged;
                viewModel.BodyView.Initialized += BodyViewOnInitialized;
            }
            
            var oldViewModel = args.OldValue as ICardViewModel;
            if (oldViewModel?.BodyView != null)
            {
                oldViewModel.BodyView.DataContextChanged -= OnBodyContentDataContextChanged;
                oldViewModel.BodyView.Initialized -= BodyViewOnInitialized;
            }
        }

        private void BodyViewOnInitialized(object sender, EventArgs eventArgs)
        {
            OnBodyContentChanged();
        }

        private void BodyViewOnLoaded(object sender, EventArgs eventArgs)
        {
            OnBodyContentChanged();
            ((FrameworkElement) sender).Loaded -= BodyViewOnLoaded;
        }

        private void OnBodyContentDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            OnBodyContentChanged();
        }
    }
}
