using System;
using System.Globalization;
using NationalInstruments.Vision.Analysis.Internal;
#if !DOT_NET
using NationalInstruments.Vision.Internal;
#endif
namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Holds options for color classification behavior.
    /// </summary>
    [Serializable]
    public sealed class ColorClassifierOptions
    {
        [NonSerialized]
        private ClassifierSession _owner;
        private bool _useLuminance;
        private ColorClassifierResolution _colorClassifierResolution;
        
        #region Options Accessors

        /// <summary>
        /// Gets or sets whether the particle classifier should include the luminance value in color comparison.
        /// </summary>
        public bool UseLuminance
        {
            get
            {
                return _useLuminance;
            }
            set
            {
                _useLuminance = value;
                SetData();
            }
        }

        public ColorClassifierResolution ColorClassifierResolution
        {
            get
            {
                return _colorClassifierResolution;
            }
            set
            {
                _colorClassifierResolution = value;
                SetData();
            }
        }
        #endregion

        #region ColorClassifierOptions Methods

        private ColorMode _colorMode = ColorMode.RGB; //_colorMode will always be set to RGB since it will never be changed through the wrapper, we don't need to ever call setData on it.

        /// <summary>
        /// Stores the options for a session that isn't bound to a ClassifierSession.
        /// </summary>
        public ColorClassifierOptions()
        {
            _useLuminance = false;
            _colorClassifierResolution = ColorClassifierResolution.High;
            _colorMode = ColorMode.RGB;
        }

        internal ColorClassifierOptions(ClassifierSession owner)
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

                CVI_ColorOptions tempColorOptions = new CVI_ColorOptions();

                Utilities.ThrowError(VisionDll.imaqGetColorClassifierOptions(_owner._session, out tempColorOptions));

                ColorClassifierOptions temp = tempColorOptions.ConvertToExternal();

                _useLuminance = temp.UseLuminance;
                _colorClassifierResolution = temp.ColorClassifierResolution;
            }
        }

        internal void SetData()
        {
            if (_owner != null)
            {
                _owner.ThrowIfDisposed();

                CVI_ColorOptions tempColorOptions = new CVI_ColorOptions();

                tempColorOptions.ConvertFromExternal(this);

                try
                {
                    Utilities.ThrowError(VisionDll.imaqSetColorClassifierOptions(_owner._session, ref tempColorOptions));
                }
                catch (VisionException)
                {
                    UpdateData();
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies an instance of <see cref="ColorClassifierOptions"/> to another instance of <see cref="ColorClassifierOptions"/>.
        /// </summary>
        /// <param name="options">
        /// The destination options object.
        /// </param>
        public void CopyTo(ColorClassifierOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            options.UseLuminance = UseLuminance;
            options.ColorClassifierResolution = ColorClassifierResolution;
        }
        #endregion

        /// <inheritdoc/>
        public bool Equals(ColorClassifierOptions other)
        {
            return other != null
                && this._useLuminance == other._useLuminance
                && this._colorClassifierResolution == other._colorClassifierResolution
                && this._colorMode == other._colorMode;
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
            ColorClassifierOptions other = (ColorClassifierOptions)obj;
            return Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _useLuminance.GetHashCode()
                   ^ _colorClassifierResolution.GetHashCode()
                   ^ _colorMode.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string text = "ColorClassifierOptions: UseLuminance=";
            text += _useLuminance.ToString(CultureInfo.CurrentCulture);
            text += ", ColorClassificationResolution=";
            text += _colorClassifierResolution.ToString();
            text += ", ColorMode=";
            text += _colorMode.ToString();
            return text;
        }
    }
}
