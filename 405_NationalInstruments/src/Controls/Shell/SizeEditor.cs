/*
 * Edits a WPF Size through two numeric text boxes taken from the control template, one for width
 * and one for height. SizeValue is the shared state. Changes to it are pushed into both boxes and
 * reported through SizeChanged. A value change in either box builds a new Size from that box and
 * the other, unchanged dimension.
 */
using System;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// SizeEditor used for SizeF for right pane property grid.
    /// </summary>
    public class SizeEditor : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Backing delegate for the SizeChanged event declared below.
        /// </summary>
        private EventHandler _sizeChanged;
        private ShellNumericTextBox _sizeW;
        private ShellNumericTextBox _sizeH;

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public SizeEditor()
        {
            this.DefaultStyleKey = typeof(SizeEditor);
        }
        #endregion

        #region OnApplyTemplate
        /// <summary>
        /// Called when the <see cref="OnApplyTemplate"/> takes over.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Detaches the handlers from boxes of a previous template so a re-applied template
            // does not leave old boxes updating SizeValue.
            if (_sizeW != null)
            {
                _sizeW.ValueChanged -= WidthTextChangedHandler;
            }
            _sizeW = GetTemplateChild("PART_SizeW") as ShellNumericTextBox;

            if (_sizeW != null)
            {
                _sizeW.ValueChanged += WidthTextChangedHandler;
            }
            // Shows the current width, including a SizeValue set before the template was applied.
            _sizeW.Value = (object)SizeValue.Width;

            if (_sizeH != null)
            {
                _sizeH.ValueChanged -= HeightTextChangedHandler;
            }
            _sizeH = GetTemplateChild("PART_SizeH") as ShellNumericTextBox;
            _sizeH.Value = (object)SizeValue.Height;
            if(_sizeH != null)
            {
                _sizeH.ValueChanged += HeightTextChangedHandler;
            }
        }
        #endregion

        #region Properties
        #region SizeValueProperty

        /// <summary>
        /// Get or set size for SizeEditor.
        /// </summary>
        public System.Windows.Size SizeValue
        {
            get { return (System.Windows.Size)GetValue(SizeValueProperty); }
            set { SetValue(SizeValueProperty, value); }
        }
        /// <summary>
        /// Register the dependency property. 
        /// </summary>
        public static readonly System.Windows.DependencyProperty SizeValueProperty =
            System.Windows.DependencyProperty.Register("SizeValue",
                typeof(System.Windows.Size),
                typeof(SizeEditor),
                new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(
                        delegate(System.Windows.DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs e)
                        {
                            if (sender as SizeEditor != null)
                            {
                                ((SizeEditor)sender).OnSizeValueChanged();
                            }
                        })));

        /// <summary>
        /// Raised when size changed
        /// </summary>
        public event EventHandler SizeChanged
        {
            add { _sizeChanged += value; }
            remove { _sizeChanged -= value; }
        }
        #endregion
        #endregion

        #region Events Action
        /// <summary>
        /// Runs only when SizeValue actually changes, so writing back the same Size from a box
        /// handler does not repeat this.
        /// </summary>
        private void OnSizeValueChanged()
        {
            if (_sizeW != null)
            {
                _sizeW.Value = (object)SizeValue.Width;
            }
            if (_sizeH != null)
            {
                _sizeH.Value = (object)SizeValue.Height;
            }

            if (_sizeChanged != null)
            {
                _sizeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Unboxing needs the box Value to hold a double. System.Windows.Size also rejects a
        /// negative width with an ArgumentException.
        /// </summary>
        private void WidthTextChangedHandler(object sender, EventArgs e)
        {          
            SizeValue = new System.Windows.Size((double)_sizeW.Value, (double)SizeValue.Height);
        }

        private void HeightTextChangedHandler(object sender, EventArgs e)
        {
            // The width is kept from the current SizeValue and only the height comes from the box,
            // so editing one dimension leaves the other as it was.
            SizeValue = new System.Windows.Size((double)SizeValue.Width, (double)_sizeH.Value);
        }
        #endregion
    }
}
