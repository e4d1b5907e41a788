// Written for the build: the range of an OCR session setting, which the OCR option classes build from the native
// library's getter and setter pairs and no part declares. Every read and write goes to the native session.
using System;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis.Internal
{
    internal sealed class OcrRange : IRange
    {
        internal delegate int RangeGetter(IntPtr session, out int minimum, out int maximum);
        internal delegate int RangeSetter(IntPtr session, int minimum, int maximum);
        internal delegate int BoundGetter(IntPtr session, out int value);
        internal delegate int BoundSetter(IntPtr session, int value);

        private readonly IntPtr _session;
        private readonly RangeGetter _getRange;
        private readonly RangeSetter _setRange;
        private readonly BoundGetter _getMinimum;
        private readonly BoundSetter _setMinimum;
        private readonly BoundGetter _getMaximum;
        private readonly BoundSetter _setMaximum;

        /// <summary>A range that one native getter and setter pair reads and writes whole.</summary>
        internal OcrRange(IntPtr session, RangeGetter getRange, RangeSetter setRange)
        {
            _session = session;
            _getRange = getRange;
            _setRange = setRange;
        }

        /// <summary>A range whose bounds have their own native getters and setters.</summary>
        internal OcrRange(IntPtr session, BoundGetter getMinimum, BoundSetter setMinimum, BoundGetter getMaximum, BoundSetter setMaximum)
        {
            _session = session;
            _getMinimum = getMinimum;
            _setMinimum = setMinimum;
            _getMaximum = getMaximum;
            _setMaximum = setMaximum;
        }

        public double Minimum
        {
            get
            {
                if (_getRange != null)
                {
                    int minimum, maximum;
                    Utilities.ThrowError(_getRange(_session, out minimum, out maximum));
                    return minimum;
                }
                int value;
                Utilities.ThrowError(_getMinimum(_session, out value));
                return value;
            }
            set
            {
                if (_setRange != null)
                {
                    Utilities.ThrowError(_setRange(_session, (int)value, (int)Maximum));
                    return;
                }
                Utilities.ThrowError(_setMinimum(_session, (int)value));
            }
        }

        public double Maximum
        {
            get
            {
                if (_getRange != null)
                {
                    int minimum, maximum;
                    Utilities.ThrowError(_getRange(_session, out minimum, out maximum));
                    return maximum;
                }
                int value;
                Utilities.ThrowError(_getMaximum(_session, out value));
                return value;
            }
            set
            {
                if (_setRange != null)
                {
                    Utilities.ThrowError(_setRange(_session, (int)Minimum, (int)value));
                    return;
                }
                Utilities.ThrowError(_setMaximum(_session, (int)value));
            }
        }
    }
}
