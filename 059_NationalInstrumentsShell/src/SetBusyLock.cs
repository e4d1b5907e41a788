/*
 * Calls UnsetBusy on a StudioWindow at most once, either when the lock is disposed or, if it never
 * is, when it is finalized. Dispose clears the stored window and suppresses finalization, so
 * neither path can run UnsetBusy a second time.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Divelements.SandDock;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Web.Projects;
using NationalInstruments.Web.StorageServices;
using Divelements.SandRibbon;
using NationalInstruments.X3.Shared;
using NationalInstruments.ShellControls;

// disable "could be private" warnings because this code is only used in silverlight
#pragma warning disable 169, 414

namespace NationalInstruments.Shell
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal sealed class SetBusyLock : IDisposable
    {
        /// <summary>
        /// A null owner is accepted; Dispose and the finalizer then do nothing.
        /// </summary>
        internal SetBusyLock(StudioWindow owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Runs only when Dispose was never called, and it runs on the garbage collector's
        /// finalizer thread.
        /// </summary>
        ~SetBusyLock()
        {
            if (_owner != null)
            {
                _owner.UnsetBusy();
            }
        }

        public void Dispose()
        {
            if (_owner != null)
            {
                _owner.UnsetBusy();
                // Clearing the reference makes any later Dispose call a no-op.
                _owner = null;
            }

            GC.SuppressFinalize(this);
        }

        private StudioWindow _owner;
    }
}
