namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Collections.ObjectModel;
    using NationalInstruments.Vision.Internal;

    /// <summary>
    /// Service class for <see cref="CooccurenceMatrix"/> method. Encapsulates the return value of the method and a table containing calculated texture 
    /// features for the specified regsion of interest as rows of data.
    /// </summary>
    [Serializable]
    public sealed class TextureFeaturesReport
    {
        /// <summary>
        /// Filled by every constructor: the shorter ones supply an empty collection. The
        /// three-argument constructor stores whatever it is given.
        /// </summary>
        private Collection<int> _waveletBands;
        private double[,] _textureFeatures;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureFeaturesReport"/> class.
        /// </summary>
        public TextureFeaturesReport() : this(new double[0, 0]) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureFeaturesReport"/> class.
        /// </summary>
        /// <param name="textureFeatures">A 2D array that contains the texture feature statistics.</param>
        public TextureFeaturesReport(double[,] textureFeatures) : this(textureFeatures, new Collection <int>()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureFeaturesReport"/> class.
        /// </summary>
        /// <param name="textureFeatures">A 2D array that contains the texture feature statistics.</param>
        /// <param name="waveletBands">A collection of textire wavelet masks</param>
        public TextureFeaturesReport(double[,] textureFeatures, Collection <int> waveletBands)
        {
            // The arguments are stored without copying or null checks.
            _textureFeatures = textureFeatures;
            _waveletBands = waveletBands;
        }

        /// <summary>
        /// Returns the texture feature statistics for the specified 
        /// region of interest.
        /// </summary>
        /// <value>A 2D array that contains the texture feature statistics.</value>
        public double[,] TextureFeatures
        {
            get { return _textureFeatures; }
        }

        /// <summary>
        /// Returns a collection of texture wavelet masks.
        /// </summary>
        /// <value>A collection of texture wavelet masks.</value>
        public Collection<int> WaveletBands
        {
            get { return _waveletBands; }
        }

        /// <summary>
        /// Determines whether the specified 
        /// <see cref="TextureFeaturesReport"/> is equal to this 
        /// <see cref="TextureFeaturesReport"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="TextureFeaturesReport"/> to compare 
        /// with this 
        /// <see cref="TextureFeaturesReport"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="TextureFeaturesReport"/> is equal to 
        /// this object; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(TextureFeaturesReport other)
        {
            // _waveletBands is read without a null check, so a report built with a null collection
            // throws here.
            return other != null
                && BandsEqual(_waveletBands, other._waveletBands)
                && Utilities.ArraysEqual(_textureFeatures, other._textureFeatures);
        }

        private static bool BandsEqual(Collection<int> a, Collection<int> b)
        {
            if (b == null || a.Count != b.Count) return false;
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i] != b[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified structure is equal to the current <see cref="TextureFeaturesReport"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="TextureFeaturesReport"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="TextureFeaturesReport"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            TextureFeaturesReport other = (TextureFeaturesReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="TextureFeaturesReport"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // A null feature table adds 0. The band collection must be non-null.
            int hash = _textureFeatures != null ? _textureFeatures.Length : 0;
            foreach (int band in _waveletBands)
            {
                hash = hash * 31 + band;
            }
            return hash;
        }

        /// <summary>
        /// Converts the 
        /// <see cref="TextureFeaturesReport"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="TextureFeaturesReport"/>.
        /// </returns>
        public override string ToString()
        {
            // The bands appear only when the collection is non-empty. A null collection throws
            // here.
            return "TextureFeaturesReport: " + (_textureFeatures != null ? "TextureFeatures: " + _textureFeatures : "") +
                (_waveletBands.Count != 0 ? "WaveletBands: " + _waveletBands : "");
        }
    }
}
