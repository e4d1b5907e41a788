using System;
#if !DOT_NET
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;
#endif
namespace NationalInstruments.Vision.Analysis
{
    [Serializable]
    public sealed class ParticleClassifierLocalThresholdOptions
    {
        private LocalThresholdMethod _method;
        private ParticleType _particleType;
        private uint _windowWidth;
        private uint _windowHeight;
        private double _deviationWeight;

        #region ParticleClassifierLocalThresholdOptions Methods

        public ParticleClassifierLocalThresholdOptions()
        {
            _method = LocalThresholdMethod.NiBlack;
            _particleType = ParticleType.Bright;
            _windowWidth = 32u;
            _windowHeight = 32u;
            _deviationWeight = 0.2;
        }

        /// <summary>
        /// Gets or sets the weight of the standard deviation in local threshold calculations.
        /// </summary>
        public double DeviationWeight
        {
            get
            {
                return _deviationWeight;
            }
            set
            {
                _deviationWeight = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the height of the distance to look around each pixel when computing a threshold.
        /// </summary>
        [CLSCompliant(false)]
        public uint WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
                _windowHeight = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the width of the distance to look around each pixel when computing a threshold.
        /// </summary>
        [CLSCompliant(false)]
        public uint WindowWidth
        {
            get
            {
                return _windowWidth;
            }
            set
            {
                _windowWidth = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets whether pixels with values between the threshold ranges should be kept.
        /// </summary>
        public ParticleType ParticleType
        {
            get
            {
                return _particleType;
            }
            set
            {
                _particleType = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the value that specifies which auto-thresholding method to use on the image.
        /// </summary>
        public LocalThresholdMethod Method
        {
            get
            {
                return _method;
            }
            set
            {
                _method = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies an instance of <see cref="ParticleClassifierLocalThresholdOptions"/> to another instance of <see cref="ParticleClassifierLocalThresholdOptions"/>.
        /// </summary>
        /// <param name="options">
        /// The destination options object.
        /// </param>
        public void CopyTo(ParticleClassifierLocalThresholdOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            options.Method = _method;
            options.ParticleType = _particleType;
            options.WindowWidth = _windowWidth;
            options.WindowHeight = _windowHeight;
            options.DeviationWeight = _deviationWeight;
        }

        internal void CopyFrom(ParticleClassifierLocalThresholdOptions options)
        {
            _method = options.Method;
            _particleType = options.ParticleType;
            _windowWidth = options.WindowWidth;
            _windowHeight = options.WindowHeight;
            _deviationWeight = options.DeviationWeight;
        }

        #endregion

        #region Property Changed

        internal event EventHandler<EventArgs> PropertyChanged;

        internal void OnPropertyChanged(EventArgs args)
        {
            EventHandler<EventArgs> changed = PropertyChanged;
            if (changed != null)
                changed(this, args);
        }

        #endregion
        /// <inheritdoc/>
        public bool Equals(ParticleClassifierLocalThresholdOptions other)
        {
            return other != null
                && this._method == other._method
                && this._particleType == other._particleType
                && this._windowWidth == other._windowWidth
                && this._windowHeight == other._windowHeight
                && this._deviationWeight == other._deviationWeight;
        }

        /// <inheritdoc/>
        public override bool Equals(Object obj)
        {
            if (Object.Equals(null, obj))
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            ParticleClassifierLocalThresholdOptions other = (ParticleClassifierLocalThresholdOptions)obj;
            return Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _method.GetHashCode()
                   ^ _particleType.GetHashCode()
                   ^ _windowWidth.GetHashCode()
                   ^ _windowHeight.GetHashCode()
                   ^ _deviationWeight.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string text = "ParticleClassifierLocalThresholdOptions: Method=";
            text += _method.ToString();
            text += ", ParticleType=";
            text += _particleType.ToString();
            return text;
        }
    }
}
