/*
 * Exposes character spacing and sizing settings held in native OCR state as managed properties.
 * Each scalar property makes one native get or set call on the handle kept in _charSet and passes
 * the status to Utilities.ThrowError. Booleans travel as ints, and LineSeparator travels as an int
 * cast to its enum. The three size ranges are OcrRange objects built once in the constructor, each
 * given separate minimum and maximum getter and setter delegates for the same handle.
 */
namespace NationalInstruments.Vision.Analysis
{
    public sealed class OcrSpacingOptions
    {
        /// <summary>
        /// The three range fields are assigned only in the constructor and are returned by their
        /// properties as the same objects on every read.
        /// </summary>
        private Internal.OcrRange _charSizeRange;
        private Internal.OcrRange _boundingRectWidthRange;
        private Internal.OcrRange _boundingRectHeightRange;
        /// <summary>
        /// Handle for every native call here; it holds IntPtr.Zero until the constructor copies in
        /// the pointer it was passed.
        /// </summary>
        private System.IntPtr _charSet = System.IntPtr.Zero;

        /// <summary>
        /// The handle must be stored before the ranges are built, because each OcrRange receives
        /// _charSet by value at construction. Building them first would bind them to IntPtr.Zero.
        /// </summary>
        internal OcrSpacingOptions(System.IntPtr _session)
        {
            _charSet = _session;

            // The delegates are passed in the order minimum getter, minimum setter, maximum
            // getter, maximum setter, and the width and height ranges below use the same order.
            _charSizeRange = new Internal.OcrRange(_charSet,
                                                   Internal.VisionDll.niocrGetCharacterSizeMinimum,
                                                   Internal.VisionDll.niocrSetCharacterSizeMinimum,
                                                   Internal.VisionDll.niocrGetCharacterSizeMaximum,
                                                   Internal.VisionDll.niocrSetCharacterSizeMaximum);

            _boundingRectWidthRange = new Internal.OcrRange(_charSet,
                                                            Internal.VisionDll.niocrGetBoundingRectangleWidthMinimum,
                                                            Internal.VisionDll.niocrSetBoundingRectangleWidthMinimum,
                                                            Internal.VisionDll.niocrGetBoundingRectangleWidthMaximum,
                                                            Internal.VisionDll.niocrSetBoundingRectangleWidthMaximum);

            _boundingRectHeightRange = new Internal.OcrRange(_charSet,
                                                             Internal.VisionDll.niocrGetBoundingRectangleHeightMinimum,
                                                             Internal.VisionDll.niocrSetBoundingRectangleHeightMinimum,
                                                             Internal.VisionDll.niocrGetBoundingRectangleHeightMaximum,
                                                             Internal.VisionDll.niocrSetBoundingRectangleHeightMaximum);
        }

        /// <summary>
        /// Nonzero native values read as true (a stored 2 reads as true), and the setter writes 1
        /// or 0. TextLocation uses the same mapping.
        /// </summary>
        public bool AutoSplit
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetAutoSplit(_charSet, out _val));
            return (_val != 0);
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetAutoSplit(_charSet, value ? 1 : 0));
          }
        }

        public IRange BoundingRectHeightRange
        {
            get
            {
                return _boundingRectHeightRange;
            }
        }

        public IRange BoundingRectWidthRange
        {
            get
            {
                return _boundingRectWidthRange;
            }
        }

        /// <summary>
        /// Vertical and horizontal element spacing are separate native values with no managed range
        /// check; any int set is passed through as is.
        /// </summary>
        public int MaximumVerticalElementSpacing
        {
          get
          {
            int i;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetElementVerticalSpacingMaximum(_charSet, out i));
            return i;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetElementVerticalSpacingMaximum(_charSet, value));
          }
        }

        public int MaximumHorizontalElementSpacing
        {
          get
          {
            int i;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetElementHorizontalSpacingMaximum(_charSet, out i));
            return i;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetElementHorizontalSpacingMaximum(_charSet, value));
          }
        }

        public IRange CharSizeRange
        {
            get
            {
                return _charSizeRange;
            }
        }

        /// <summary>
        /// Read into a local and returned unchanged; the setter sends the int without checking it
        /// against any other spacing value.
        /// </summary>
        public int MinimumCharSpacing
        {
          get
          {
            int _minimumSpacing;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetCharacterSpacingMinimum(_charSet, out _minimumSpacing));
            return _minimumSpacing;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetCharacterSpacingMinimum(_charSet, value));
          }
        }

        public bool TextLocation
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetTextLocation(_charSet, out _val));
            return (_val != 0);
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetTextLocation(_charSet, value ? 1 : 0));
          }
        }

        /// <summary>
        /// The native int is cast to LineSeparatorType, so an undefined value still comes back as
        /// that number in the enum type. The setter sends the enum's underlying int.
        /// </summary>
        public LineSeparatorType LineSeparator
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetLineSeparatorType(_charSet, out _val));
            return (LineSeparatorType)_val;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetLineSeparatorType(_charSet, (int)value));
          }
        }

        /// <summary>
        /// ShortestPathSegment and MinPixelsForSpace are plain int pass-throughs, so zero or
        /// negative values reach native code without being filtered here.
        /// </summary>
        public int ShortestPathSegment
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetShortestPathSegment(_charSet, out _val));
            return _val;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetShortestPathSegment(_charSet, value));
          }
        }

        public int MinPixelsForSpace
        {
          get
          {
            int _val;
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetMinPixelsForSpace(_charSet, out _val));
            return _val;
          }
          set
          {
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetMinPixelsForSpace(_charSet, value));
          }
        }

        /// <summary>
        /// Returns a string that represents the current OcrSpacingOptions
        /// </summary>
        /// <returns>A string that respresents the current OcrSpacingOptions</returns>
        public override string ToString()
        {
            // Only the character size range goes into the string, and its text comes from that
            // range object's own ToString.
            return "OcrSpacingOptions: " + "CharSizeRange=" + CharSizeRange;
        }
      }
}
