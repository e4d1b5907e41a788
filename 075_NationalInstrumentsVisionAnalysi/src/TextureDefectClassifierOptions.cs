using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using NationalInstruments.Vision.Analysis.Internal;
#if !DOT_NET
using NationalInstruments.Vision.Internal;
#endif
namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains options for classification by texture.
    /// </summary>
    [Serializable]
    public sealed class TextureDefectClassifierOptions
    {
        [NonSerialized]
        private ClassifierSession _owner;
        private WindowOptions _windowOptions;
        private WaveletOptions _waveletOptions;
        private Collection<int> _bandsUsed;
        private CooccurrenceOptions _cooccurrenceOptions;

        #region Options Accessors

        /// <summary>
        /// Gets or sets the options for breaking apart the color plane.
        /// </summary>
        public WindowOptions Window_Options
        {
            get
            {
                return _windowOptions;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _windowOptions = value;
                SetData();
            }
        }

        /// <summary>
        /// Gets or sets the options for performing wavelet transform texture analysis.
        /// </summary>
        public WaveletOptions Wavelet_Options
        {
            get
            {
                return _waveletOptions;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _waveletOptions = value;
                SetData();
            }
        }

        /// <summary>
        /// Gets or sets a collection of metrics to use for texture analysis.
        /// </summary>
        public Collection<int> BandsUsed
        {
            get
            {
                return _bandsUsed;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _bandsUsed = value;
            }
        }

        /// <summary>
        /// Gets or sets the options for computing co-occurrence texture metrics.
        /// </summary>
        public CooccurrenceOptions Cooccurrence_Options
        {
            get
            {
                return _cooccurrenceOptions;
            }
            set
            {
                _cooccurrenceOptions = value;
                SetData();
            }
        }
        #endregion

        #region TextureDefectClassifierOptions Methods

        /// <summary>
        /// Stores the options for a session that isn't bound to a ClassifierSession.
        /// </summary>
        public TextureDefectClassifierOptions()
        {
            _windowOptions = new WindowOptions();
            _waveletOptions = new WaveletOptions();
            _bandsUsed = new Collection<int>();
            _cooccurrenceOptions = new CooccurrenceOptions();
        }

        internal TextureDefectClassifierOptions(ClassifierSession owner)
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

                CVI_WindowOptions tempWindowOptions = new CVI_WindowOptions();
                CVI_WaveletOptions tempWaveletOptions = new CVI_WaveletOptions();
                CVI_CooccurrenceOptions tempCooccurrenceOptions = new CVI_CooccurrenceOptions();

                IntPtr tempBandsUsed = IntPtr.Zero;
                int tempBandsLength = 0;

                Utilities.ThrowError(VisionDll.imaqClassificationTextureDefectOptions(_owner._session, ref tempWindowOptions,
                    ref tempWaveletOptions, tempBandsUsed, ref tempBandsLength, ref tempCooccurrenceOptions, (char)0));

                _windowOptions = tempWindowOptions.ConvertToExternal();
                _waveletOptions = tempWaveletOptions.ConvertToExternal();
                _cooccurrenceOptions = tempCooccurrenceOptions.ConvertToExternal();
                _bandsUsed = Utilities.ConvertIntPtrToCollection<int>(tempBandsUsed, tempBandsLength, true);
            }
        }

        internal void SetData()
        {
            if (_owner != null)
            {
                _owner.ThrowIfDisposed();

                CVI_WindowOptions tempWindowOptions = new CVI_WindowOptions();
                CVI_WaveletOptions tempWaveletOptions = new CVI_WaveletOptions();
                CVI_CooccurrenceOptions tempCooccurrenceOptions = new CVI_CooccurrenceOptions();
                tempWindowOptions.ConvertFromExternal(_windowOptions);
                tempWaveletOptions.ConvertFromExternal(_waveletOptions);
                tempCooccurrenceOptions.ConvertFromExternal(_cooccurrenceOptions);

                IntPtr tempBandsUsed = Utilities.ConvertCollectionToIntPtr<int>(_bandsUsed);
                int tempBandsLength = _bandsUsed.Count;

                try
                {
                    Utilities.ThrowError(VisionDll.imaqClassificationTextureDefectOptions(_owner._session, ref tempWindowOptions,
                        ref tempWaveletOptions, tempBandsUsed, ref tempBandsLength, ref tempCooccurrenceOptions, (char)1));
                }
                catch (VisionException)
                {
                    UpdateData();
                    throw;
                }
                finally
                {
                    Marshal.FreeCoTaskMem(tempBandsUsed);
                }
            }
        }

        /// <summary>
        /// Copies an instance of <see cref="TextureDefectClassifierOptions"/> to another instance of <see cref="TextureDefectClassifierOptions"/>.
        /// </summary>
        /// <param name="options">
        /// The destination options object.
        /// </param>
        public void CopyTo(TextureDefectClassifierOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            options._windowOptions = _windowOptions;
            options._waveletOptions = _waveletOptions;
            options._cooccurrenceOptions = _cooccurrenceOptions;
            options._bandsUsed = new Collection<int>(new List<int>(_bandsUsed));
            options.SetData();
        }
        #endregion

        /// <inheritdoc/>
        public bool Equals(TextureDefectClassifierOptions other)
        {
            return other != null
                && this._windowOptions.Equals(other._windowOptions)
                && this._waveletOptions.Equals(other._waveletOptions)
                && this._cooccurrenceOptions.Equals(other._cooccurrenceOptions)
                && Vision.Internal.Utilities.CollectionsEqual(this._bandsUsed, other._bandsUsed);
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
            TextureDefectClassifierOptions other = (TextureDefectClassifierOptions)obj;
            return Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _windowOptions.GetHashCode()
                   ^ _waveletOptions.GetHashCode()
                   ^ _cooccurrenceOptions.GetHashCode()
                   ^ _bandsUsed.Count.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string text = "TextureDefectClassifierOptions: ";
            text += _windowOptions.ToString();
            text += ", ";
            text += _waveletOptions.ToString();
            text += ", ";
            text += _cooccurrenceOptions.ToString();
            return text;
        }
    }
}
