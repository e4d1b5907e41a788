namespace NationalInstruments.Vision.Analysis
{
    using System;
    using NationalInstruments.Vision.Internal;

    /// <summary>
    /// Provides information about the wavelet bands of an image for the <see cref="WaveletTransform(NationalInstruments.Vision.VisionImage, int, NationalInstruments.Vision.VisionImage)"/>
    /// methods.
    /// </summary>
    [Serializable]
    public sealed class WaveletBandsReport
    {
        /// <summary>
        /// The first four bands are the one-level transform and the next four are the two-level
        /// transform, as the constructor's parameter documents state.
        /// </summary>
        private float[,] _LLBand;
        private float[,] _LHBand;
        private float[,] _HLBand;
        private float[,] _HHBand;
        private float[,] _LLLBand;
        private float[,] _LLHBand;
        private float[,] _LHLBand;
        private float[,] _LHHBand;
        /// <summary>
        /// Rows and columns describe the input image, not the band arrays.
        /// </summary>
        private int _rows;
        private int _cols;

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveletBandsReport"/> class.
        /// </summary>
        public WaveletBandsReport() : this(new float[0,0], new float[0,0], new float[0,0], new float[0,0], new float[0,0], new float[0,0], new float[0,0], new float[0,0], 0, 0) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveletBandsReport"/> class.
        /// </summary>
        /// <param name="LL">The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from low-
        /// frequency coefficients of the row and column.</param>
        /// <param name="LH">The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and high-frequency coefficients of the column.</param>
        /// <param name="HL">The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from high-frequency
        /// coefficients of the row and low-frequency coefficients of the column.</param>
        /// <param name="HH">The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from high-frequency
        /// coefficients of row and the column.</param>
        /// <param name="LLL">The 2D image that you obtain after taking two levels of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and the column.</param>
        /// <param name="LLH">The 2D image that you obtain after taking two levels of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and high-frequency coefficients of the column.</param>
        /// <param name="LHL">The 2D image after you obtain two levels of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and high-frequency coefficients of the column.</param>
        /// <param name="LHH">The 2D image after you obtain two levels of wavelet transformation and extracting pixels from high-frequency
        /// coefficients of the row and column.</param>
        /// <param name="rows">The number of row in the input 2D image.</param>
        /// <param name="cols">The number of columns in the input 2D image.</param>
        public WaveletBandsReport(float[,] LL, float[,] LH, float[,] HL, float[,] HH, float[,] LLL, float[,] LLH, float[,] LHL, float[,] LHH, int rows, int cols)
        {
            // Each band is stored as given, without copying or null checks.
            _LLBand = LL;
            _LHBand = LH;
            _HLBand = HL;
            _HHBand = HH;
            _LLLBand = LLL;
            _LLHBand = LLH;
            _LHLBand = LHL;
            _LHHBand = LHH;
            _rows = rows;
            _cols = cols;
        }

        /// <summary>
        /// The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from low-
        /// frequency coefficients of the row and column.
        /// </summary>
        /// <value>The LL band.</value>
        public float[,] LL
        {
            // Returns the stored array itself. Changes made through it alter this report.
            get { return _LLBand; }
        }

        /// <summary>
        /// The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and high-frequency coefficients of the column.
        /// </summary>
        /// <value>The LH band.</value>
        public float[,] LH
        {
            get { return _LHBand; }
        }

        /// <summary>
        /// The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from high-frequency
        /// coefficients of row and low-frequency coefficients of the column.
        /// </summary>
        /// <value>The HL band.</value>
        public float[,] HL
        {
            get { return _HLBand; }
        }

        /// <summary>
        /// The 2D image that you obtain after taking one level of wavelet transformation and extracting pixels from high-frequency
        /// coefficients of row and the column.
        /// </summary>
        /// <value>The HH band.</value>
        public float[,] HH
        {
            get { return _HHBand; }
        }

        /// <summary>
        /// The 2D image that you obtain after taking two levels of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and the column.
        /// </summary>
        /// <value>The LLL band.</value>
        public float[,] LLL
        {
            get { return _LLLBand; }
        }

        /// <summary>
        /// The 2D image that you obtain after taking two levels of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and high-frequency coefficients of the column.
        /// </summary>
        /// <value>The LLH band.</value>
        public float[,] LLH
        {
            get { return _LLHBand; }
        }

        /// <summary>
        /// The 2D image after you obtain two levels of wavelet transformation and extracting pixels from low-frequency
        /// coefficients of the row and high-frequency coefficients of the column.
        /// </summary>
        /// <value>The LHL band.</value>
        public float[,] LHL
        {
            get { return _LHLBand; }
        }

        /// <summary>
        /// The 2D image after you obtain two levels of wavelet transformation and extracting pixels from high-frequency
        /// coefficients of the row and column.
        /// </summary>
        /// <value>The LHH band.</value>
        public float[,] LHH
        {
            get { return _LHHBand; }
        }

        /// <summary>
        /// The number of row in the input 2D image.
        /// </summary>
        /// <value>The rows.</value>
        public int Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// The number of columns in the input 2D image.
        /// </summary>
        /// <value>The cols.</value>
        public int Cols
        {
            get { return _cols; }
        }


        /// <summary>
        /// Determines whether the specified 
        /// <see cref="WaveletBandsReport"/> is equal to this 
        /// <see cref="WaveletBandsReport"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="WaveletBandsReport"/> to compare 
        /// with this 
        /// <see cref="WaveletBandsReport"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="WaveletBandsReport"/> is equal to 
        /// this object; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(WaveletBandsReport other)
        {
            // All eight bands are compared with Utilities.ArraysEqual, followed by the image size.
            // The first band that differs ends the comparison.
            return other != null
                && Utilities.ArraysEqual(_LLBand, other._LLBand)
                && Utilities.ArraysEqual(_LHBand, other._LHBand)
                && Utilities.ArraysEqual(_HLBand, other._HLBand)
                && Utilities.ArraysEqual(_HHBand, other._HHBand)
                && Utilities.ArraysEqual(_LLLBand, other._LLLBand)
                && Utilities.ArraysEqual(_LLHBand, other._LLHBand)
                && Utilities.ArraysEqual(_LHLBand, other._LHLBand)
                && Utilities.ArraysEqual(_LHHBand, other._LHHBand)
                && _rows == other._rows
                && _cols == other._cols;
        }

        /// <summary>
        /// Determines whether the specified structure is equal to the current <see cref="WaveletBandsReport"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="WaveletBandsReport"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="WaveletBandsReport"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            WaveletBandsReport other = (WaveletBandsReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="WaveletBandsReport"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // A null band adds 0. Rows and columns add their integer values.
            return (_LLBand != null ? _LLBand.Length : 0) ^
                (_LHBand != null ? _LHBand.Length : 0) ^
                (_HLBand != null ? _HLBand.Length : 0) ^
                (_HHBand != null ? _HHBand.Length : 0) ^
                (_LLLBand != null ? _LLLBand.Length : 0) ^
                (_LLHBand != null ? _LLHBand.Length : 0) ^
                (_LHLBand != null ? _LHLBand.Length : 0) ^
                (_LHHBand != null ? _LHHBand.Length : 0) ^
                _rows.GetHashCode() ^
                _cols.GetHashCode();
        }

        /// <summary>
        /// Converts the 
        /// <see cref="WaveletBandsReport"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="WaveletBandsReport"/>.
        /// </returns>
        public override string ToString()
        {
            // Each band label is printed only when that band is non-null. The size is always
            // appended at the end.
            return "WaveletBandssReport: " 
                 + (_LLBand != null ? "LL Band: " + _LLBand : "") 
                 + (_LHBand != null ? "LH Band: " + _LHBand : "") 
                 + (_HLBand != null ? "HL Band: " + _HLBand : "") 
                 + (_HHBand != null ? "HH Band: " + _HHBand : "") 
                 + (_LLLBand != null ? "LLL Band: " + _LLLBand : "") 
                 + (_LLHBand != null ? "LLH Band: " + _LLHBand : "") 
                 + (_LHLBand != null ? "LHL Band: " + _LHLBand : "") 
                 + (_LHHBand != null ? "LHH Band: " + _LHHBand : "") 
                 + " Rows : " + _rows + "Cols : " + _cols;
        }
    }
}
