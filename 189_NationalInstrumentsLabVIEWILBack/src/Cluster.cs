using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// A LabVIEW cluster used in the backend
    /// </summary>
    public class Cluster : Element
    {
        /// <summary>
        /// Initializes a new instance of the Cluster class
        /// </summary>
        /// <param name="parent">The parent class</param>
        /// <param name="name">The name of the cluster</param>
        /// <param name="visibility">The visibility of the cluster</param>
        public Cluster(Element parent, string name, Visibility visibility)
            : base(parent, name, null)
        {
            // Parent, name and visibility are all checked before the base state is used.
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            Verifier.VerifyArgumentIsValidEnumValue(visibility, "visibility");

            Visiblity = visibility;
        }

        /// <summary>
        /// Gets the visibility of the cluster
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be called in the future")]
        internal Visibility Visiblity { get; private set; }
    }
}
