using System;
using System.Collections.ObjectModel;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a classifier sample.
    /// </summary>
    public class ClassifierSample
    {
        /// <summary>
        /// The session that owns the sample. Every native call goes through its handle, and each
        /// refresh first checks that the session has not been disposed.
        /// </summary>
        ClassifierSession _owner;

        /// <summary>
        /// Cache flag. It stays false until the first successful native read, and Invalidate clears
        /// it again so the next access refetches.
        /// </summary>
        bool _upToDate;

        int _index = -1;

        string _className;

        internal Collection<double> _featureVector;

        internal ClassifierSample(ClassifierSession owner, int index)
        {
            _owner = owner;
            _index = index;
            _featureVector = new Collection<double>();
        }

        internal void Invalidate()
        {
            _upToDate = false;
        }

        internal int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        internal void UpdateData(VisionImage optionalThumbnail)
        {
            _owner.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(optionalThumbnail);
            // A thumbnail request always reaches the native call, even with a fresh cache, because
            // that same call fills the image.
            if (!_upToDate || optionalThumbnail != null)
            {
                int cvi_ClassLength;
                Array1D cvi_Class;
                VisionDll.Priv_InitArray1D(out cvi_Class);
                Array1D cvi_FeatureVector;
                VisionDll.Priv_InitArray1D(out cvi_FeatureVector);
                IntPtr thumbnail = IntPtr.Zero;
                if (optionalThumbnail != null)
                {
                    thumbnail = optionalThumbnail._image;
                }
                try
                {
                    // On failure the exception skips the flag update below, so the next access
                    // retries the read.
                    Utilities.ThrowError(VisionDll.Priv_GetClassifierSampleInfo(thumbnail, _owner._session, _index, out cvi_ClassLength, ref cvi_Class, ref cvi_FeatureVector));
                    byte[] classArray = Utilities.ConvertArray1DTo1DStructureArray<byte>(cvi_Class);
                    _className = Utilities.ConvertBytesToString(classArray);
                    _featureVector = Utilities.ConvertArray1DToCollection<double>(cvi_FeatureVector);
                }
                finally
                {
                    // Both native arrays are released even when the read throws.
                    VisionDll.Priv_DisposeArray1DBytes(ref cvi_Class);
                    VisionDll.Priv_DisposeArray1DBytes(ref cvi_FeatureVector);
                }
                _upToDate = true;
            }
        }

        /// <summary>
        /// Gets or sets the sample's class name. You also can use this property to add the sample to a different class while creating a new class if the class name does not exist.
        /// </summary>
        /// <returns>The sample's class name.</returns>
        public string ClassName
        {
            get
            {
                UpdateData(null);
                return _className;
            }
            set
            {
                // Refreshing first also checks that the session is not disposed before
                // relabelling.
                UpdateData(null);
                Utilities.ThrowError(VisionDll.imaqRelabelClassifierSample(_owner._session, _index, value));
                // The cache changes only after the native relabel succeeds.
                _className = value;
            }
        }

        /// <summary>
        /// Retrieves a thumbnail representation of a sample.
        /// </summary>
        /// <param name="destination">The thumbnail representation of a sample.</param>
        public void GetThumbnail(VisionImage destination)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            UpdateData(destination);
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Uses the cached field without refreshing, so the class name is blank until it has
            // been read or set.
            return "ClassifierSample: Index=" + _index + ", ClassName=" + _className;
        }
    }
}
