using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;


namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Class that represents an instantiation of a class that supports IVIInfo.
    /// </summary>
    public class VIInfo : IVIInfo, IDeployedPackage
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VIInfo(string typeName, string viName)
            : base()
        {
            // Stored as given. VICaller finds the type by TypeName and then picks the method whose
            // VirtualInstrument name, or plain method name, equals VIName.
            this.TypeName = typeName;
            this.VIName = viName;
        }
        #endregion

        #region IVIInfo interface
        /// <summary>
        /// Gets the type name that identifies a VI in the execution assembly.
        /// </summary>
        public string TypeName { get; private set; }
        /// <summary>
        /// Gets the name of VI as it is listed in the information assembly.
        /// </summary>
        public string VIName { get; private set; }
        #endregion
    }
}
