using System;
using System.Collections.Generic;
using System.Reflection;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// A built package for the CLR runtime, holding the generated assembly and the VIInfo object
    /// </summary>
    public class CLRBuiltPackage : IBuiltPackage
    {
        CLRBuiltPackageIdentity _identity;
        /// <summary>
        /// The assembly generated for this package
        /// </summary>
        public Assembly GeneratedAssembly 
        {
            get;
            private set;
        }

        /// <summary>
        /// Information about the top-level VI of this package
        /// </summary>
        public VIInfo VIInfo 
        {
            get; 
            private set;
        }

        /// <summary>
        /// Provide the bare minimum to call a circularly dependant VI.
        /// Note that you need to specifcy the type and name of a method that takes no parameters and returns void.
        /// </summary>
        /// <param name="generatedAssembly"></param>
        /// <param name="typeName"></param>
        /// <param name="topLevelVI"></param>
        public CLRBuiltPackage(Assembly generatedAssembly, string typeName, string topLevelVI)
        {
            GeneratedAssembly = generatedAssembly;
            VIInfo = new VIInfo(typeName, topLevelVI);
            // The identity uses the same type and VI name as VIInfo, so both describe the same
            // method.
            _identity = new CLRBuiltPackageIdentity(typeName, topLevelVI);
        }

        /// <summary>
        /// Return the built package ID - this is used for child dependencies.
        /// </summary>
        public IBuiltPackageIdentity BuiltPackageIdentity
        {
            get { return _identity; }
        }

        #region IBuiltPackage Members

        public byte[] GetBinary()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<IBuiltPackageIdentity> GetDependencies()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
