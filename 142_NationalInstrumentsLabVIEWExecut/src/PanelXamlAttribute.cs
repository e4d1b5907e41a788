using System;


namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Applied to a VI method to indicate the xaml for the VI's front panel.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PanelXamlAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xaml">Xaml string or resource name that defines the front panel</param>
        /// <param name="isResource">True if xaml is the name of a resource in the assembly that contains the xaml, false if it is the xaml itself</param>
        public PanelXamlAttribute(string xaml, bool isResource)
            : base()
        {
            // When isResource is true, Xaml names a manifest resource in the assembly that
            // declares the VI method and is read from there. Otherwise the markup is returned
            // unchanged.
            this.Xaml = xaml;
            this.IsResource = isResource;
        }

        /// <summary>
        /// Gets the xaml string or resource name that defines the front panel.
        /// </summary>
        public string Xaml { get; private set; }
        /// <summary>
        /// Gets if the xaml string is directly contained in the value of Xaml or if Xaml contains the name of a resource in the assembly containing the xaml.
        /// </summary>
        public bool IsResource { get; private set; }
    }
}
