/*
 * Holds the animation and keyframe index of the selected thumb and exposes that keyframe's value
 * as a bindable property that raises change notifications. Callers set Animation and
 * KeyframeIndex, then call UpdateValue, which reads the matching value and assigns it to Value,
 * raising PropertyChanged. Setting the index or animation alone raises nothing and does not
 * refresh Value.
 */
using NationalInstruments.Core;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Globalization;

namespace NationalInstruments.VI.Design
{
    [ExcludeFromCodeCoverage]
    public class ThumbSelectedInfo : INotifyPropertyChanged
    {
        //Piont to the thumb which is current selected
        public int KeyframeIndex
        {
            get;
            set;
        }
        public Timeline Animation
        {
            get;
            set;

        }
        //Value of the selected thumb
        private object _value;
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Raised on every set, even when the new value equals the old one.
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// At most one of the four casts can succeed, because none of the four animation classes
        /// derives from another. Any other Timeline leaves Value unchanged. Doubles become strings
        /// in "G5" format using the current culture, so 3.14159265 becomes "3.1416"; colors are
        /// stored as Color values.
        /// </summary>
        public void UpdateValue()
        {
            //Get selected thumb value and update the property "Value"
            DoubleAnimation doubleAnimation = Animation as DoubleAnimation;
            if (doubleAnimation != null)
            {
                // Index 0 reads From and every other index reads To. A null From or To throws
                // InvalidOperationException.
                if (KeyframeIndex == 0)
                {
                    Value = doubleAnimation.From.Value.ToString("G5", CultureInfo.CurrentCulture);
                }
                else
                {
                    Value = doubleAnimation.To.Value.ToString("G5", CultureInfo.CurrentCulture);
                }
            }

            DoubleAnimationUsingKeyFrames doubleAnimationUseKeyFrames = Animation as DoubleAnimationUsingKeyFrames;
            if (doubleAnimationUseKeyFrames != null)
            {
                // The index selects a keyframe directly, so an index outside KeyFrames throws.
                double value = doubleAnimationUseKeyFrames.KeyFrames[KeyframeIndex].Value;
                Value = value.ToString("G5", CultureInfo.CurrentCulture);
            }

            ColorAnimation colorAminmation = Animation as ColorAnimation;
            if (colorAminmation != null)
            {
                if (KeyframeIndex == 0)
                {
                    Color color = colorAminmation.From.Value;
                    Value = color;
                }
                else
                {
                    Color color = colorAminmation.To.Value;
                    Value = color;
                }
            }

            ColorAnimationUsingKeyFrames colorAnimationUseKeyFrames = Animation as ColorAnimationUsingKeyFrames;
            if (colorAnimationUseKeyFrames != null)
            {
                Color color = colorAnimationUseKeyFrames.KeyFrames[KeyframeIndex].Value;
                Value = color;
            }
        }


        #region PropertyChaned feature implementation

        private PropertyChangedEventHandler _propertyChanged;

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
            // Copying the handler first means that if another thread removes the handler between
            // the check and the call, no null dereference occurs.
            PropertyChangedEventHandler changedHandler = _propertyChanged;
            if (changedHandler != null)
            {
                changedHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnPropertyChanged()
        {
        }

        #endregion
    }
}
