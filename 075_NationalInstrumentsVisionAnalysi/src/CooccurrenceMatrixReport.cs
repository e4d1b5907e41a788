namespace NationalInstruments.Vision.Analysis
{
    using System;
    using NationalInstruments.Vision.Internal;

    /// <summary>
    /// Encapsulates the return value of <see cref="CalculateCooccurrenceMatrix(NationalInstruments.Vision.VisionImage, NationalInstruments.Vision.RoiMask, NationalInstruments.Vision.GrayImageOptions, int)"/>
    /// and a feature vectore.
    /// </summary>
    [Serializable]
    public sealed class CooccurrenceMatrixReport
    {
        /// <summary>
        /// Null can be stored, because the constructor does not check.
        /// </summary>
        private double[,] _cooccurrenceMatrix;
        private double[] _featureVector;

        /// <summary>
        /// Initializes a new instance of the <see cref="CooccurrenceMatrixReport"/> class.
        /// </summary>
        public CooccurrenceMatrixReport() : this(new double[0, 0], new double[0]) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CooccurrenceMatrixReport"/> class.
        /// </summary>
        /// <param name="cooccurrenceMatrix">A 2D array that contains the cooccurrence matrix statistics.</param>
        /// <param name="featureVector">A one_dimensional array obtained from the cooccurrence matrix</param>
        public CooccurrenceMatrixReport (double[,] cooccurrenceMatrix, double[] featureVector)
        {
            // Both arrays are stored by reference.
            _cooccurrenceMatrix = cooccurrenceMatrix;
            _featureVector = featureVector;
        }

        /// <summary>
        /// Returns a 2D array that contains the cooccurrence matrix statistics.
        /// </summary>
        /// <value>A 2D array that contains the cooccurrence matrix statistics.</value>
        public double[,] CooccurrenceMatrix
        {
            // Returns the stored array, so edits through it change the report.
            get { return _cooccurrenceMatrix; }
        }

        /// <summary>
        /// Returns a 1-dimensional array obtained from the cooccurrence matrix
        /// </summary>
        /// <value>A one_dimensional array obtained from the cooccurrence matrix</value>
        public double[] FeatureVector
        {
            get { return _featureVector; }
        }

        /// <summary>
        /// Determines whether the specified 
        /// <see cref="CooccurrenceMatrixReport"/> is equal to this 
        /// <see cref="CooccurrenceMatrixReport"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="CooccurrenceMatrixReport"/> to compare 
        /// with this 
        /// <see cref="CooccurrenceMatrixReport"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="CooccurrenceMatrixReport"/> is equal to 
        /// this object; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(CooccurrenceMatrixReport other)
        {
            // The matrix is compared first, then the feature vector, each through
            // Utilities.ArraysEqual.
            return other != null
                && Utilities.ArraysEqual(_cooccurrenceMatrix, other._cooccurrenceMatrix)
                && Utilities.ArraysEqual(_featureVector, other._featureVector);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to the current <see cref="CooccurrenceMatrixReport"/>.
        /// </summary>
        /// <param name="obj">The structure to compare with the current <see cref="CooccurrenceMatrixReport" />.</param>
        /// <returns>
        ///   <see langword="true" /> if the specified <see cref="System.Object" /> is equal to the current <see cref="CooccurrenceMatrixReport" />; otherwise, <see langword="false" />.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            CooccurrenceMatrixReport other = (CooccurrenceMatrixReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="CooccurrenceMatrixReport"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // A null array adds 0 to the hash.
            return (_cooccurrenceMatrix != null ? _cooccurrenceMatrix.Length : 0) * 397 ^
                (_featureVector != null ? _featureVector.Length : 0);
        }

        /// <summary>
        /// Converts the 
        /// <see cref="CooccurrenceMatrixReport"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="CooccurrenceMatrixReport"/>.
        /// </returns>
        public override string ToString()
        {
            // A null array is skipped in the text. A non-null array prints the default array
            // ToString.
            return "CooccurrenceMatrixReport: " 
                 + (_cooccurrenceMatrix != null ? "Cooccurrence Matrix: " + _cooccurrenceMatrix : "")
                 + (_featureVector != null ? "Feature Vector: " + _featureVector : "");
        }
    }
}
