/*
 * Turns deployed CLR packages into callable VIs. Both GetVI overloads accept only a
 * CLRDeployedPackage and wrap its generated assembly and a VIInfo in a new VICaller. The
 * activation event is forwarded to a static handler in TheCLRRuntime, so every instance shares the
 * same subscribers.
 */
using System;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public sealed class CLRExecutionTarget : IExecutionTarget, IDisposable
    {
        #region IExecutionTarget members

        public IExecutionVI GetVI(IDeployedPackage deployedPackage)
        {
            CLRDeployedPackage clrDeployedPackage = deployedPackage as CLRDeployedPackage;
            if (clrDeployedPackage != null)
            {
                // The package's own VIInfo names its top-level VI, so this overload always calls
                // that entry point.
                return new VICaller(clrDeployedPackage.VIInfo, clrDeployedPackage.GeneratedAssembly);
            }

            throw new NotImplementedException("Unknown deployed package.");
        }

        /// <summary>
        /// Not really of much use right now
        /// </summary>
        /// <param name="deployedPackage"></param>
        /// <param name="viName"></param>
        /// <returns></returns>
        public IExecutionVI GetVI(IDeployedPackage deployedPackage, string viName)
        {
            CLRDeployedPackage CLRPackage = deployedPackage as CLRDeployedPackage;
            if (CLRPackage != null)
            {
                //Create a new VIInfo for the requested VI
                VIInfo info = new VIInfo(CLRPackage.VIInfo.TypeName, viName);
                // Only the VI name is replaced. The type name still comes from the package, so the
                // requested VI must be a method on that same generated type.
                return new VICaller(info, CLRPackage.GeneratedAssembly);
            }

            throw new NotImplementedException("Unknown deployed package.");
        }

        public void SetVI(IExecutionVI executionVI)
        {
            throw new NotImplementedException();
        }

        public event EventHandler<VIActivationEventArg> VIActivationEvent
        {
            // Subscribing through any target adds to one static delegate, which
            // TheCLRRuntime.OnVIActivated invokes asynchronously on the UI dispatcher.
            add { TheCLRRuntime.VIActivationEventHandler += value; }
            remove { TheCLRRuntime.VIActivationEventHandler -= value; }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="isDisposing"></param>
        private void Dispose(bool isDisposing)
        {
        }
        #endregion Dispose
    }
}
