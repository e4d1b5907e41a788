/*
 * Exposes character-set processing settings held in native OCR state as managed properties, plus
 * two small serializable value holders that the threshold option methods take and return. Every
 * property accessor and option method makes one native call with the handle stored at construction
 * and passes the returned status to Utilities.ThrowError. Nothing is kept on the managed side
 * except the two range objects. Window and panel values cross the boundary as internal structs:
 * ConvertFromExternal runs before a set, and ConvertToExternal runs after a get.
 */
namespace NationalInstruments.Vision.Analysis
{
    public sealed class OcrProcessingOptions
    {
        /// <summary>
        /// Both range fields are assigned only in the constructor, and their properties return
        /// these same objects on every read. Each one carries the handle plus its own get and set
        /// delegate.
        /// </summary>
        private Internal.OcrRange _thresholdRange;
        private Internal.OcrRange _thresholdLimits;
        /// <summary>
        /// Handle used for every native call in this class; it holds IntPtr.Zero until the
        /// constructor copies in the pointer it was given, and it is not reassigned after that.
        /// </summary>
        private System.IntPtr _charSet = System.IntPtr.Zero;

        /// <summary>
        /// The handle is stored before the ranges are built because each OcrRange receives _charSet
        /// by value when it is constructed. Building them first would bind both to IntPtr.Zero.
        /// </summary>
        internal OcrProcessingOptions(System.IntPtr _session)
        {
            _charSet = _session;

            _thresholdRange = new Internal.OcrRange(_charSet,
                                                    Internal.VisionDll.niocrGetThresholdRange,
                                                    Internal.VisionDll.niocrSetThresholdRange);
            _thresholdLimits = new Internal.OcrRange(_charSet,
                                                    Internal.VisionDll.niocrGetThresholdLimits,
                                                    Internal.VisionDll.niocrSetThresholdLimits);
        }

        /// <summary>
        /// Getter and setter each go straight to native code with no bounds check, so whatever int
        /// is set reaches niocrSetNumberOfErosions unchanged.
        /// </summary>
        public int ErosionCount
        {
          get
          {
            int _num = 0;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetNumberOfErosions(_charSet, out _num));
            return _num;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetNumberOfErosions(_charSet, value));
          }
        }

        /// <summary>
        /// Native state keeps this flag as an int: the getter treats any nonzero value as true (a
        /// stored 2 reads as true), and the setter writes exactly 1 or 0. DarkCharacters,
        /// BiModalCalculation and FastThreshold follow the same mapping.
        /// </summary>
        public bool RemoveParticlesTouchingRoi
        {
          get
          {
            int _num = 0;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetRemoveObjectsTouchingROI(_charSet, out _num));
            return (_num != 0);
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetRemoveObjectsTouchingROI(_charSet, value ? 1 : 0));
          }
        }

        public bool DarkCharacters
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetDarkCharacters(_charSet, out _val));
            return (_val != 0);
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetDarkCharacters(_charSet, value ? 1 : 0));
          }
        }

        public bool BiModalCalculation
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetPerformBiModalCalculation(_charSet, out _val));
            return (_val != 0);
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetPerformBiModalCalculation(_charSet, value ? 1 : 0));
          }
        }

        public bool FastThreshold
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetOptimizeForSpeed(_charSet, out _val));
            return (_val != 0);
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetOptimizeForSpeed(_charSet, value ? 1 : 0));
          }
        }

        /// <summary>
        /// Passed through unchanged in both directions; a zero or negative count is not rejected in
        /// managed code.
        /// </summary>
        public int BlockCount
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetNumberOfBlocks(_charSet, out _val));
            return _val;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetNumberOfBlocks(_charSet, value));
          }
        }

        /// <summary>
        /// Returns the OcrRange built in the constructor, the same object on every read, bound to
        /// the same handle as this instance.
        /// </summary>
        public IRange ThresholdRange
        {
            get
            {
                return _thresholdRange;
            }
        }

        public IRange ThresholdLimits
        {
            get
            {
                return _thresholdLimits;
            }
        }

        /// <summary>
        /// The native int is cast straight to OcrThresholdMode, so a value with no named member
        /// still comes back as that number in the enum type instead of failing.
        /// </summary>
        public OcrThresholdMode Mode
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetThresholdMode(_charSet, out _val));
            return (OcrThresholdMode)_val;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetThresholdMode(_charSet, (int)value));
          }
        }

        /// <summary>
        /// Unlike Mode, the enum type itself is passed to and from the native calls, with no int
        /// conversion in managed code.
        /// </summary>
        public OCRThresholdType ThresholdType
        {
          get
          {
            OCRThresholdType _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetOCRThresholdType(_charSet, out _val));
            return _val;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetOCRThresholdType(_charSet, value));
          }
        }

        /// <summary>
        /// Converts the WindowRect into a CVI_OCRWindowRect first, then sends the method, converted
        /// window, deviation weight and particle type in one native call, so all four settings are
        /// written together.
        /// </summary>
        public void SetLocalThresholdOptions(LocalThresholdMethod _method, WindowRect _windowBounds, double _devWeight, ParticleType _darkObj)
        {
            Internal.CVI_OCRWindowRect _windowBoundsInternal = new Internal.CVI_OCRWindowRect();
            _windowBoundsInternal.ConvertFromExternal(_windowBounds);
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetLocalThresholdOptions(_charSet, _method, _windowBoundsInternal, _devWeight, _darkObj));
        }

        /// <summary>
        /// Native code fills the three plain out parameters directly. The window comes back as the
        /// internal struct and is converted with ConvertToExternal only after the native call and
        /// ThrowError have returned.
        /// </summary>
        public void GetLocalThresholdOptions(out LocalThresholdMethod _method, out WindowRect _windowBounds, out double _devWeight, out ParticleType _darkObj)
        {
            Internal.CVI_OCRWindowRect _windowBoundsInternal = new Internal.CVI_OCRWindowRect();
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetLocalThresholdOptions(_charSet, out _method, out _windowBoundsInternal, out _devWeight, out _darkObj));
            _windowBounds = _windowBoundsInternal.ConvertToExternal();
        }

        /// <summary>
        /// Each of the three OCRPanelRange arguments is converted to its own CVI_OCRPanelRange, and
        /// all three are sent in one native call, in this method's parameter order.
        /// </summary>
        public void SetColorThresholdOptions(ColorMode _mode, OCRPanelRange _RedHue, OCRPanelRange _GreenSaturation, OCRPanelRange _BlueLumIntenVal)
        {
            Internal.CVI_OCRPanelRange _RedHueInternal = new Internal.CVI_OCRPanelRange();
            _RedHueInternal.ConvertFromExternal(_RedHue);
            Internal.CVI_OCRPanelRange _GreenSaturationInternal = new Internal.CVI_OCRPanelRange();
            _GreenSaturationInternal.ConvertFromExternal(_GreenSaturation);
            Internal.CVI_OCRPanelRange _BlueLumIntenValInternal = new Internal.CVI_OCRPanelRange();
            _BlueLumIntenValInternal.ConvertFromExternal(_BlueLumIntenVal);
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetColorThresholdOptions(_charSet, _mode, _RedHueInternal, _GreenSaturationInternal, _BlueLumIntenValInternal));
        }

        /// <summary>
        /// Mirror of SetColorThresholdOptions: the mode arrives straight from native code, while
        /// each panel range comes back as an internal struct and is converted after the call.
        /// </summary>
        public void GetColorThresholdOptions(out ColorMode _mode, out OCRPanelRange _RedHue, out OCRPanelRange _GreenSaturation, out OCRPanelRange _BlueLumIntenVal)
        {
            Internal.CVI_OCRPanelRange _RedHueInternal = new Internal.CVI_OCRPanelRange();
            Internal.CVI_OCRPanelRange _GreenSaturationInternal = new Internal.CVI_OCRPanelRange();
            Internal.CVI_OCRPanelRange _BlueLumIntenValInternal = new Internal.CVI_OCRPanelRange();
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetColorThresholdOptions(_charSet, out _mode, out _RedHueInternal, out _GreenSaturationInternal, out _BlueLumIntenValInternal));
            _RedHue = _RedHueInternal.ConvertToExternal();
            _GreenSaturation = _GreenSaturationInternal.ConvertToExternal();
            _BlueLumIntenVal = _BlueLumIntenValInternal.ConvertToExternal();
        }

        /// <summary>
        /// Reads Mode, so building this string makes a native call and runs its status through
        /// ThrowError.
        /// </summary>
        public override string ToString()
        {
            return "OcrProcessingOptions: " + "Mode=" + System.Convert.ToString(Mode);
        }
    }

    /// <summary>
    /// Plain serializable min and max pair. The constructors and setters accept any ints, including
    /// a MinValue above MaxValue, and the parameterless form starts at 0 and 0.
    /// </summary>
    [System.Serializable]
    public sealed class OCRPanelRange
    {
        private int _minValue;
        private int _maxValue;

        public OCRPanelRange()
        {
            _minValue = 0;
            _maxValue = 0;
        }

        public OCRPanelRange(int minValue, int maxValue)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        public int MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
            }
        }

        public int MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
            }
        }
    }

    /// <summary>
    /// Serializable width and height pair stored as uint, so negative sizes cannot be expressed.
    /// The parameterless constructor gives 0 by 0, and no other check is made.
    /// </summary>
    [System.Serializable]
    public sealed class WindowRect
    {
        private uint _windowWidth;
        private uint _windowHeight;

        public WindowRect()
        {
            _windowWidth = 0;
            _windowHeight = 0;
        }

        public WindowRect(uint windowWidth, uint windowHeight)
        {
            _windowWidth = windowWidth;
            _windowHeight = windowHeight;
        }

        public uint WindowWidth
        {
            get
            {
                return _windowWidth;
            }
            set
            {
                _windowWidth = value;
            }
        }

        public uint WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
                _windowHeight = value;
            }
        }
    }
}
