using System;
using System.IO;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Targeting CLR.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification="TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="CLR", Justification = "TODO")]
    public sealed class CLRDeployTarget : IDeployTarget
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private ICompositionHost _host;

        /// <summary>
        /// Initializes a new instance of CLRDeployTarget class.
        /// </summary>
        public CLRDeployTarget(ICompositionHost host)
        {
            _host = host;
        }

        #region IDeployTarget Members

        /// <summary>
        /// Deploys the built package.
        /// </summary>
        /// <param name="package">Package to be deployed.</param>
        /// <returns>CLR deployed Package instance.</returns>
        public IDeployedPackage Deploy(IBuiltPackage package)
        {
            // A package that is not a CLRBuiltPackage becomes null here and is passed on as null.
            CLRBuiltPackage clrPackage = package as CLRBuiltPackage;

            return new CLRDeployedPackage(clrPackage);
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="package">Package.</param>
        /// <param name="stream">Stream.</param>
        public void Store(IBuiltPackage package, System.IO.Stream stream)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <returns>Nothing.</returns>
        public IDeployedPackage DeployFrom(System.IO.Stream stream)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the instance.
        /// </summary>
        /// <param name="isDisposing">Specifies if the Dispose() was called.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="isDisposing", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void Dispose(bool isDisposing)
        {
        }
        #endregion
    }
}
