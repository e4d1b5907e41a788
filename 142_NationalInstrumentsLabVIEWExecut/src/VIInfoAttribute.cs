using System;


namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Applied to a class in an information assembly that identifies if a corresponding VI in an execution assembly is deployed.
    /// This class defines <see cref="TypeName"/>, which identifies the class in the execution assembly that is the corresponding VI,
    /// and <see cref="VIName"/>, which is the name of the VI as it will be listed in the information assmbly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public sealed class VIInfoAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of <see cref="VIInfoAttribute"/>.
        /// </summary>
        /// <param name="typeName">Type name of the VI as listed in the execution assembly</param>
        /// <param name="viName">Name of the VI as it will be listed in the information assmbly</param>
        public VIInfoAttribute(string typeName, string viName)
            : base()
        {
            // Placed on a class or method in the information assembly, at most once and not
            // inherited. TypeName points at the type in the execution assembly, and VIName is the
            // listed name.
            this.TypeName = typeName;
            this.VIName = viName;
        }
        /// <summary>
        /// Gets a type name that identifies a VI in the execution assembly
        /// </summary>
        public string TypeName { get; private set; }
        /// <summary>
        /// Gets the name of VI as it will be listed in the information assmbly
        /// </summary>
        public string VIName { get; private set; }
    }
}
