using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// A wrapper around a Brush for binding purposes.
    /// </summary>    
    public class BrushContainer : DependencyObject
    {
        /// <summary>
        /// Backing delegate for BrushChanged, invoked for each change of the Brush property,
        /// including a change to null.
        /// </summary>
        EventHandler _brushChanged;

        /// <summary>
        /// The wrapped brush.
        /// </summary>
        public Brush Brush
        {
            get
            {
                return (Brush)GetValue(BrushProperty);
            }
            set
            {
                SetValue(BrushProperty, value);
            }
        }
        
        /// <summary>
        /// Backing property for the brush.
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(Brush), typeof(BrushContainer), new PropertyMetadata(BrushChangedShim));

        /// <summary>
        /// Callback that is notified whenever the brush property is changed.
        /// </summary>
        static void BrushChangedShim(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Property metadata takes a static callback, so this forwards the change to the
            // container whose value changed.
            BrushContainer container = sender as BrushContainer;
            if (container != null)
            {
                container.OnBrushChanged(System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Notifies when a brush is changed on this container.
        /// </summary>
        public event EventHandler BrushChanged
        {
            add
            {
                // The accessors only forward to the private delegate that OnBrushChanged reads.
                _brushChanged += value;
            }
            remove
            {
                _brushChanged -= value;
            }
        }
        
        #region private methods
        /// <summary>
        /// Raise this container's brush changed event.
        /// </summary>
        /// <param name="e">The empty event args.</param>
        private void OnBrushChanged(System.EventArgs e)
        {
            // The local copy keeps the check and the call on one delegate, even if a handler is
            // removed in between.
            EventHandler handler = _brushChanged;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, e);
            }
        }
        #endregion private methods
    }
}
