using System;
#if !DOT_NET
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;
#endif
namespace NationalInstruments.Vision.Analysis
{
    [Serializable]
    public sealed class ParticleClassifierAutoThresholdOptions
    {
        private ThresholdMethod _method;
        private ParticleType _particleType;

        private Range _limits;

        #region ParticleClassifierAutoThresholdOptions Methods

        public ParticleClassifierAutoThresholdOptions()
        {
            _method = ThresholdMethod.Clustering;
            _particleType = ParticleType.Bright;
            _limits = new Range(0.0, 255.0); //setting the Range's minimum and maximum values like this prevents calling PropertyChanged, which we really don't want at the moment.
            _limits.PropertyChanged += new EventHandler<EventArgs>(_limits_PropertyChanged);
        }

        void _limits_PropertyChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(e);
        }

        /// <summary>
        /// Gets or sets the ranges of pixels that are valid during full auto-threshold.
        /// </summary>
        public Range Limits
        {
            get
            {
                return _limits;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _limits.PropertyChanged -= new EventHandler<EventArgs>(_limits_PropertyChanged);
                _limits = value;
                _limits.PropertyChanged += new EventHandler<EventArgs>(_limits_PropertyChanged);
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
        /// <remarks>
        /// Set this property to <see cref="ThresholdMethod.Clustering"/> to indicate that the algorithm
        /// should use the k-means inertia ratio algorithm. This algorithm maximizes of the ratio of
        /// the inter-class variance to the intra-class variance within the threshold ranges.
        /// </remarks>
        public ThresholdMethod Method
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
        /// Copies an instance of <see cref="ParticleClassifierAutoThresholdOptions"/> to another instance of <see cref="ParticleClassifierAutoThresholdOptions"/>.
        /// </summary>
        /// <param name="options">
        /// The destination options object.
        /// </param>
        public void CopyTo(ParticleClassifierAutoThresholdOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            options.Method = _method;
            options.ParticleType = _particleType;
            options.Limits = new Range(_limits.Minimum, _limits.Maximum);
        }
        
        internal void CopyFrom(ParticleClassifierAutoThresholdOptions options)
        {
            _method = options.Method;
            _particleType = options.ParticleType;
            _limits._min = options.Limits.Minimum;
            _limits._max = options.Limits.Maximum;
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
        public bool Equals(ParticleClassifierAutoThresholdOptions other)
        {
            return other != null
                && this._method == other._method
                && this._particleType == other._particleType
                && this._limits.Equals(other._limits);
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
            ParticleClassifierAutoThresholdOptions other = (ParticleClassifierAutoThresholdOptions)obj;
            return Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _method.GetHashCode()
                   ^ _particleType.GetHashCode()
                   ^ _limits.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string text = "ParticleClassifierAutoThresholdOptions: Method=";
            text += _method.ToString();
            text += ", ParticleType=";
            text += _particleType.ToString();
            return text;
        }
    }
}
