using System;
using System.Windows;
using NationalInstruments;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Provides a proxy dependency object related to the actual size of the specified UI element.
    /// </summary>
    public class ActualSizeProxy : DependencyObject, IWeakEventListener
    {
        #region Dependency Property Registration

        /// <summary>
        /// Identifies the <see cref="SizeSource"/> read/write dependency property.
        /// </summary>
        public static readonly DependencyProperty SizeSourceProperty = DependencyProperty.Register(
            "SizeSource",
            typeof(FrameworkElement),
            typeof(ActualSizeProxy),
            new PropertyMetadata(null, (sender, e) =>
            {
                // The change callback is static, so the sender is cast back to reach the
                // per-instance handler.
                if (sender is ActualSizeProxy instance)
                {
                    instance.OnSourceChanged(e);
                }
            }));

        /// <summary>
        /// Registered privately so only this class writes the values; both are refreshed from the
        /// source element.
        /// </summary>
        private static readonly DependencyProperty _actualWidthValueProperty = DependencyProperty.Register(
            "ActualWidthValue",
            typeof(double),
            typeof(ActualSizeProxy),
            null);

        private static readonly DependencyProperty _actualHeightValueProperty = DependencyProperty.Register(
            "ActualHeightValue",
            typeof(double),
            typeof(ActualSizeProxy),
            null);

        #endregion Dependency Property Registration

        #region Properties

        /// <summary>
        /// Gets or sets the source element.
        /// </summary>
        /// <value>The source element.</value>
        public FrameworkElement SizeSource
        {
            get => (FrameworkElement)GetValue(SizeSourceProperty);
            set => SetValue(SizeSourceProperty, value);
        }

        /// <summary>
        /// Gets the proxied size width.
        /// </summary>
        /// <value>The actual width value.</value>
        public double ActualWidthValue
        {
            get => (double)GetValue(_actualWidthValueProperty);
            private set => SetValue(_actualWidthValueProperty, value);
        }

        /// <summary>
        /// Gets the proxied size height.
        /// </summary>
        /// <value>The actual height value.</value>
        public double ActualHeightValue
        {
            get => (double)GetValue(_actualHeightValueProperty);
            private set => SetValue(_actualHeightValueProperty, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Seeds both values as soon as the source is set, because SizeChanged is raised only on a
        /// later resize. Clearing the source resets both to zero.
        /// </summary>
        private void OnSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is FrameworkElement oldElement)
            {
                // Weak listening keeps the source from holding this proxy alive; removal stops
                // updates from an element no longer tracked.
                SizeChangedEventManager.RemoveListener(oldElement, this);
            }
            if (e.NewValue is FrameworkElement newElement)
            {
                SizeChangedEventManager.AddListener(newElement, this);
                ActualHeightValue = newElement.ActualHeight;
                ActualWidthValue = newElement.ActualWidth;
            }
            else
            {
                ActualHeightValue = 0;
                ActualWidthValue = 0;
            }
        }

        private void OnSourceSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender is FrameworkElement source)
            {
                ActualHeightValue = source.ActualHeight;
                ActualWidthValue = source.ActualWidth;
            }
        }

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the event manager calling this method.</param>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event data.</param>
        /// <returns>true if the event was handled; otherwise, false.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only size-change notifications are handled; any other manager gets false, reporting
            // the event as not handled.
            if (managerType == typeof(SizeChangedEventManager))
            {
                OnSourceSizeChanged(sender, (SizeChangedEventArgs)e);
                return true;
            }
            return false;
        }

        #endregion Methods
    }
}
