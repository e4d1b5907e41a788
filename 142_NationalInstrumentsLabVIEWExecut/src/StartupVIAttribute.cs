using System;


namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Applied to assemblies to indicate their startup VI
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class StartupVIAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeName">Name of type that identifies the startup VI</param>
        /// <param name="viName">Name of VI as listed in taget tagged execution assembly</param>
        public StartupVIAttribute(string typeName, string viName)
            : base()
        {
            // This carries the same TypeName and VIName pair as VIInfo. Neither value is checked
            // here, so null or empty names are stored as given.
            this.TypeName = typeName;
            this.VIName = viName;
        }

        /// <summary>
        /// Name of VI as listed in taget tagged execution assembly
        /// </summary>
        public string VIName { get; private set; }
 
        /// <summary>
        /// Gets a type name that identifies the VI in the execution assembly.
        /// </summary>
        public string TypeName { get; private set; }
    }
}
