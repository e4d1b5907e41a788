/*
 * Wraps a single Brush in a dependency property so it can be bound or styled. Every change of that
 * property is also turned into a plain BrushChanged event for code that listens without bindings.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    public class BrushContainer : DependencyObject
    {
        private EventHandler _brushChanged;

        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(Brush), typeof(BrushContainer), new PropertyMetadata(BrushChangedShim));

        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// PropertyMetadata needs a static callback, so this one forwards to the instance whose
        /// value changed. The 'as' cast makes it do nothing for a sender of any other type.
        /// </summary>
        private static void BrushChangedShim(object sender, DependencyPropertyChangedEventArgs args)
        {
            var brushContainer = sender as BrushContainer;
            if (brushContainer != null)
            {
                brushContainer.OnBrushChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handlers are kept in the private delegate that OnBrushChanged invokes, with this
        /// container as sender.
        /// </summary>
        public event EventHandler BrushChanged
        {
            add { _brushChanged += value; }
            remove { _brushChanged -= value; }
        }

        private void OnBrushChanged(EventArgs e)
        {
            if (_brushChanged != null)
            {
                _brushChanged(this, e);
            }
        }
    }
}
