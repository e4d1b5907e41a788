using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a custom feature extraction classifier sample.
    /// </summary>
    public sealed class CustomClassifierSample : ClassifierSample
    {
        internal CustomClassifierSample(ClassifierSession owner, int index) : base(owner, index)
        {

        }

        /// <summary>
        /// Gets the sample's feature vector.
        /// </summary>
        /// <returns>The Objects.ObjectModel.Collection of <see cref="T:System.Double"/>.</returns>
        public Collection<double> FeatureVector
        {
            get
            {
                UpdateData(null);
                // Each refresh replaces the collection, so a reference kept from an earlier call
                // is not updated after invalidation.
                return _featureVector;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Reads through ClassName, so unlike the base class this may call into the session.
            return "CustomClassifierSample: Index=" + Index + ", ClassName=" + ClassName; 
        }
    }
}
