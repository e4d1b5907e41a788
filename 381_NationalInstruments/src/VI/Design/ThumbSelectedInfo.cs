using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the values of a property animated keyframe and its value.  This helps the animated timeline control since it needs to know
    /// the value of the from, to, or value within the keyframe.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ThumbSelectedInfo : INotifyPropertyChanged
    {
        private object _value;
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// The index of the current keyframe within an animation
        /// </summary>
        public int KeyframeIndex { get; set; }

        /// <summary>
        /// The animation that has the keyframes which are being inspected
        /// </summary>
        public Timeline Animation { get; set; }

        /// <summary>
        /// The value of the current keyframe which its offset has been placed on the animated timeline control
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // Raised on every set, even when the value is unchanged.
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Figures out what the current value of the thunb selected is.
        /// </summary>
        public void UpdateValue()
        {
            // Index 0 reads From and any other index reads To. The property read must be set,
            // since reading Value of an empty nullable throws.
            var doubleAnimation = this.Animation as DoubleAnimation;
            if (doubleAnimation != null)
            {
                if (KeyframeIndex == 0)
                {
                    // G5 keeps five significant digits in the current culture. For example,
                    // 3.14159 becomes "3.1416", or "3,1416" where a comma is the decimal
                    // separator.
                    this.Value = doubleAnimation.From.Value.ToString("G5", CultureInfo.CurrentCulture);
                }
                else
                {
                    this.Value = doubleAnimation.To.Value.ToString("G5", CultureInfo.CurrentCulture);
                }
            }

            // The checks are independent, but these animation classes are distinct, so at most one
            // matches. Any other Timeline leaves Value as it was.
            var doubleKeyFrameAnimation = this.Animation as DoubleAnimationUsingKeyFrames;
            if (doubleKeyFrameAnimation != null)
            {
                // KeyframeIndex must be within KeyFrames, or the indexer throws.
                var firstFrameValue = doubleKeyFrameAnimation.KeyFrames[KeyframeIndex].Value;
                this.Value = firstFrameValue.ToString("G5", CultureInfo.CurrentCulture);
            }

            var colorAnimation = this.Animation as ColorAnimation;
            if (colorAnimation != null)
            {
                if (KeyframeIndex == 0)
                {
                    this.Value = colorAnimation.From.Value;
                }
                else
                {
                    this.Value = colorAnimation.To.Value;
                }
            }

            var colorKeyFrameAnimation = this.Animation as ColorAnimationUsingKeyFrames;
            if (colorKeyFrameAnimation != null)
            {
                var value = colorKeyFrameAnimation.KeyFrames[KeyframeIndex].Value;
                this.Value = value;
            }
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Used to notify that the value of one of the easing functions properties change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // Copying the handler first means an unsubscribe on another thread between the check
            // and the call cannot leave a null delegate.
            var temp = _propertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Typically called when a property changes.
        /// </summary>
        protected virtual void OnPropertyChanged()
        {
        }
        #endregion
    }
}
