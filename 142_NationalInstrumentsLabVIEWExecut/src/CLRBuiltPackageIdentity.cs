using System;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Represents a Built Package ID in the CLR runtime
    /// </summary>
    public class CLRBuiltPackageIdentity : IBuiltPackageIdentity
    {
        string _identity;
        /// <summary>
        /// Construct a built package id from a type and method name
        /// </summary>
        /// <param name="typeName">Type that contains the method</param>
        /// <param name="viName">Static method to execute that initializes and fires</param>
        public CLRBuiltPackageIdentity(string typeName, string viName)
        {
            // Identity is the type and VI name joined by a dot, so for example type "A.B" and VI
            // "Run" give "A.B.Run".
            _identity = typeName + "." + viName;
        }

        /// <summary>
        /// Use this in error messages and dumps etc. to retrieve the build package ID
        /// </summary>
        public string Name
        {
            get { return _identity; }
        }
    }
}
