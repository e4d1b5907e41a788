using System;
using NationalInstruments.Vision.Analysis.Internal;
#if !DOT_NET
using NationalInstruments.Vision.Internal;
#endif
namespace NationalInstruments.Vision.Analysis
{
    [Serializable]
    public sealed class ParticleClassifierPreprocessingOptions
    {
        [NonSerialized]
        private ClassifierSession _owner;
        private ThresholdType _thresholdType;
        private Range _manualThresholdRange;
        private ParticleClassifierAutoThresholdOptions _autoThresholdOptions;
        private ParticleClassifierLocalThresholdOptions _localThresholdOptions;
        private bool _rejectBorder;
        private int _numErosions;

        #region Options Accessors

        /// <summary>
        /// Gets or sets the parameters for computing local thresholds.
        /// </summary>
        public ParticleClassifierLocalThresholdOptions LocalThresholdOptions
        {
            get
            {
                return _localThresholdOptions;
            }
            internal set
            {
                _localThresholdOptions.PropertyChanged -= new EventHandler<EventArgs>(_subpropertyChanged);
                _localThresholdOptions = value;
                _localThresholdOptions.PropertyChanged += new EventHandler<EventArgs>(_subpropertyChanged);
            }
        }

        /// <summary>
        /// Gets or sets the parameters for computing automatic thresholds.
        /// </summary>
        public ParticleClassifierAutoThresholdOptions AutoThresholdOptions
        {
            get
            {
                return _autoThresholdOptions;
            }
            internal set
            {
                _autoThresholdOptions.PropertyChanged -= new EventHandler<EventArgs>(_subpropertyChanged);
                _autoThresholdOptions = value;
                _autoThresholdOptions.PropertyChanged += new EventHandler<EventArgs>(_subpropertyChanged);
            }
        }

        /// <summary>
        /// Gets or sets the type of thresholding to apply during particle analysis.
        /// </summary>
        public ThresholdType ThresholdType
        {
            get
            {
                return _thresholdType;
            }
            set
            {
                _thresholdType = value;
                SetData();
            }
        }

        /// <summary>
        /// Gets or sets the number of particle classifier erosions to use.
        /// </summary>
        public int NumberOfErosions
        {
            get
            {
                return _numErosions;
            }
            set
            {
                _numErosions = value;
                SetData();
            }
        }

        /// <summary>
        /// Gets or sets whether the algorithm should remove particles overlapping the image border.
        /// </summary>
        public bool RejectBorder
        {
            get
            {
                return _rejectBorder;
            }
            set
            {
                _rejectBorder = value;
                SetData();
            }
        }

        /// <summary>
        /// Gets or sets the manually-specified thresholding range.
        /// </summary>
        public Range ManualThresholdRange
        {
            get
            {
                return _manualThresholdRange;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _manualThresholdRange.PropertyChanged -= new EventHandler<EventArgs>(_subpropertyChanged);
                _manualThresholdRange = value;
                _manualThresholdRange.PropertyChanged += new EventHandler<EventArgs>(_subpropertyChanged);
                SetData();
            }
        }
        #endregion

        #region ParticleClassifierPreprocessingOptions Methods

        public ParticleClassifierPreprocessingOptions()
        {
            _thresholdType = ThresholdType.Manual;
            _manualThresholdRange = new Range(1.0, 255.0);
            _manualThresholdRange.PropertyChanged += new EventHandler<EventArgs>(_subpropertyChanged);

            _autoThresholdOptions = new ParticleClassifierAutoThresholdOptions();
            _autoThresholdOptions.PropertyChanged += new EventHandler<EventArgs>(_subpropertyChanged);

            _localThresholdOptions = new ParticleClassifierLocalThresholdOptions();
            _localThresholdOptions.PropertyChanged += new EventHandler<EventArgs>(_subpropertyChanged);

            _rejectBorder = false;
            _numErosions = 0;
        }

        //I don't want to add a lot of _changed handlers for every subproperty, so I'm going
        //to make a blanket one that just pushes to SetData.
        void _subpropertyChanged(object sender, EventArgs e)
        {
            SetData();
        }

        internal ParticleClassifierPreprocessingOptions(ClassifierSession owner)
            : this()
        {
            _owner = owner;
            UpdateData();
        }

        //This needs UpdateData and SetData to do all of the property conversions correctly.
        internal void UpdateData()
        {
            if (_owner != null)
            {
                _owner.ThrowIfDisposed();

                CVI_ParticleClassifierPreprocessingOptions2 tempParticleClassifierPreprocessingOptions = new CVI_ParticleClassifierPreprocessingOptions2();

                Utilities.ThrowError(VisionDll.imaqGetParticleClassifierOptions2(_owner._session, out tempParticleClassifierPreprocessingOptions, IntPtr.Zero));

                ParticleClassifierPreprocessingOptions temp = tempParticleClassifierPreprocessingOptions.ConvertToExternal();

                _thresholdType = temp.ThresholdType;
                _manualThresholdRange._min = temp.ManualThresholdRange.Minimum;
                _manualThresholdRange._max = temp.ManualThresholdRange.Maximum;
                _autoThresholdOptions.CopyFrom(temp.AutoThresholdOptions);
                _localThresholdOptions.CopyFrom(temp.LocalThresholdOptions);
                _rejectBorder = temp.RejectBorder;
                _numErosions = temp.NumberOfErosions;
            }
        }

        internal void SetData()
        {
            if (_owner != null)
            {
                _owner.ThrowIfDisposed();

                CVI_ParticleClassifierPreprocessingOptions2 tempParticleClassifierPreprocessingOptions = new CVI_ParticleClassifierPreprocessingOptions2();

                tempParticleClassifierPreprocessingOptions.ConvertFromExternal(this);

                try
                {
                    Utilities.ThrowError(VisionDll.imaqSetParticleClassifierOptions2(_owner._session, ref tempParticleClassifierPreprocessingOptions, IntPtr.Zero));
                }
                catch (VisionException)
                {
                    UpdateData();
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies an instance of <see cref="ParticleClassifierPreprocessingOptions"/> to another instance of <see cref="ParticleClassifierPreprocessingOptions"/>.
        /// </summary>
        /// <param name="options">
        /// The destination options object.
        /// </param>
        public void CopyTo(ParticleClassifierPreprocessingOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            options.ThresholdType = _thresholdType;
            options.ManualThresholdRange = new Range(_manualThresholdRange.Minimum, _manualThresholdRange.Maximum);
            _autoThresholdOptions.CopyTo(options.AutoThresholdOptions);
            _localThresholdOptions.CopyTo(options.LocalThresholdOptions);
            options.RejectBorder = RejectBorder;
            options.NumberOfErosions = NumberOfErosions;
        }
        #endregion

        /// <inheritdoc/>
        public bool Equals(ParticleClassifierPreprocessingOptions other)
        {
            return other != null
                && this._thresholdType == other._thresholdType
                && this._manualThresholdRange.Equals(other._manualThresholdRange)
                && this._autoThresholdOptions.Equals(other._autoThresholdOptions)
                && this._localThresholdOptions.Equals(other._localThresholdOptions)
                && this._rejectBorder == other._rejectBorder
                && this._numErosions == other._numErosions;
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
            ParticleClassifierPreprocessingOptions other = (ParticleClassifierPreprocessingOptions)obj;
            return Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _thresholdType.GetHashCode()
                   ^ _manualThresholdRange.GetHashCode()
                   ^ _autoThresholdOptions.GetHashCode()
                   ^ _localThresholdOptions.GetHashCode()
                   ^ _rejectBorder.GetHashCode()
                   ^ _numErosions.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string text = "ParticleClassifierPreprocessingOptions: ThresholdType=";
            text += _thresholdType.ToString();
            return text;
        }
    }
}
