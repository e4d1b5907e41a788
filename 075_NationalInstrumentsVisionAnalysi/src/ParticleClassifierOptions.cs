using System;
using System.Globalization;
using NationalInstruments.Vision.Analysis.Internal;
#if !DOT_NET
using NationalInstruments.Vision.Internal;
#endif
namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Holds parameters for overall particle classifier behavior.
    /// </summary>
    [Serializable]
    public sealed class ParticleClassifierOptions
    {
        [NonSerialized]
        private ClassifierSession _owner;
        private double _scaleDependence;
        private double _mirrorDependence;

        #region Options Accessors

        /// <summary>
        /// Gets or sets how strongly the algorithm distinguishes between particles that are mirror images.
        /// </summary>
        public double MirrorDependence
        {
            get
            {
                return _mirrorDependence;
            }
            set
            {
                _mirrorDependence = value;
                SetData();
            }
        }

        /// <summary>
        /// Gets or sets how strongly the algorithm distinguishes between particles of different sizes.
        /// </summary>
        public double ScaleDependence
        {
            get
            {
                return _scaleDependence;
            }
            set
            {
                _scaleDependence = value;
                SetData();
            }
        }
        #endregion

        #region ParticleClassifierOptions Methods

        /// <summary>
        /// Stores the options for a session that isn't bound to a ClassifierSession.
        /// </summary>
        public ParticleClassifierOptions()
        {
            _scaleDependence = 0.0;
            _mirrorDependence = 0.0;
        }

        internal ParticleClassifierOptions(ClassifierSession owner)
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

                CVI_ParticleClassifierOptions tempParticleClassifierOptions = new CVI_ParticleClassifierOptions();

                Utilities.ThrowError(VisionDll.imaqGetParticleClassifierOptions2(_owner._session, IntPtr.Zero, out tempParticleClassifierOptions));

                ParticleClassifierOptions temp = tempParticleClassifierOptions.ConvertToExternal();

                _mirrorDependence = temp._mirrorDependence;
                _scaleDependence = temp._scaleDependence;
            }
        }

        internal void SetData()
        {
            if (_owner != null)
            {
                _owner.ThrowIfDisposed();

                CVI_ParticleClassifierOptions tempParticleClassifierOptions = new CVI_ParticleClassifierOptions();

                tempParticleClassifierOptions.ConvertFromExternal(this);

                try
                {
                    Utilities.ThrowError(VisionDll.imaqSetParticleClassifierOptions2(_owner._session, IntPtr.Zero, ref tempParticleClassifierOptions));
                }
                catch (VisionException)
                {
                    UpdateData();
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Copies an instance of <see cref="ParticleClassifierOptions"/> to another instance of <see cref="ParticleClassifierOptions"/>.
        /// </summary>
        /// <param name="options">
        /// The destination options object.
        /// </param>
        public void CopyTo(ParticleClassifierOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            options.MirrorDependence = MirrorDependence;
            options.ScaleDependence = ScaleDependence;
        }
        #endregion

        /// <inheritdoc/>
        public bool Equals(ParticleClassifierOptions other)
        {
            return other != null
                && this._scaleDependence == other._scaleDependence
                && this._mirrorDependence == other._mirrorDependence;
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
            ParticleClassifierOptions other = (ParticleClassifierOptions)obj;
            return Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _scaleDependence.GetHashCode()
                   ^ _mirrorDependence.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string text = "ParticleClassifierOptions: ScaleDependence=";
            text += _scaleDependence.ToString(CultureInfo.CurrentCulture);
            text += ", MirrorDependence=";
            text += _mirrorDependence.ToString(CultureInfo.CurrentCulture);
            return text;
        }
    }
}
