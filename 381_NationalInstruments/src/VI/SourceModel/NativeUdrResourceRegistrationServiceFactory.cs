/*
 * Supplies the native target's UDR resource registration service. The factory builds a
 * NativeUdrResourceRegistrationService, which passes registrations to a
 * UdrResourceRegistrationServiceHelper only while the named incomplete feature is enabled in
 * preferences. When the envoy detaches or its model closes, the service unregisters every class
 * the helper lists, under the model read lock. Unregistering a class also removes any delegate and
 * native library pair stored for it and frees that library.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Environment service to create a native environment's IUdrResourceRegistrationService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IUdrResourceRegistrationService))]
    [BindsToKeyword(RegisterVILibNativeService.TargetModelName)]
    [BindOnTargeted]
    internal class NativeUdrResourceRegistrationServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            PreferencesHelper.Instance.IsIncompleteFeatureEnabled(
                "NationalInstruments.VI.SourceModel.RcxStreamParser.IONameConstantResourceRegistrationFeature");
            return new NativeUdrResourceRegistrationService();
        }

        internal class NativeUdrResourceRegistrationService : EnvoyService, IUdrResourceRegistrationService
        {
            /// <summary>
            /// Invoked when <see cref="Envoy" /> detaches.
            /// </summary>
            /// <param name="associatedEnvoy">The Envoy that is detaching.</param>
            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                // Unregistration runs while the associated envoy's model read lock is held; the
                // using block releases the lock before the base detach logic runs.
                using (AssociatedEnvoy.AcquireModelReadLock())
                {
                    // Iterates a ToList copy of the registered classes, so the loop does not
                    // enumerate the helper's live collection while UnregisterUdr runs.
                    foreach (var udrClass in _helper.RegisteredUdrs.ToList())
                    {
                        UnregisterUdr(udrClass);
                    }
                }

                base.OnDetaching(associatedEnvoy);
            }

            /// <summary>
            /// Performs the same unregistration as OnDetaching but calls no base implementation.
            /// </summary>
            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                using (AssociatedEnvoy.AcquireModelReadLock())
                {
                    foreach (var udrClass in _helper.RegisteredUdrs.ToList())
                    {
                        UnregisterUdr(udrClass);
                    }
                }
            }

            /// <summary>
            /// Registration does nothing unless the named incomplete feature is enabled; otherwise
            /// the helper records the class.
            /// </summary>
            public void RegisterUdr(UdrClass udrClass)
            {
                if (!PreferencesHelper.Instance.IsIncompleteFeatureEnabled(
                    "NationalInstruments.VI.SourceModel.RcxStreamParser.IONameConstantResourceRegistrationFeature"))
                {
                    return;
                }

                _helper.RegisterUdr(udrClass);
            }

            public void UnregisterUdr(UdrClass udrClass)
            {
                _helper.UnregisterUdr(udrClass);
                Tuple<RegisterCompiledNameDelegate, NativeSharedLibrary> pair; 
                // TryRemove returns false when no pair is stored for the class, so only the helper
                // is updated; on success the native library held in the pair is freed.
                if (_driverFunctions.TryRemove(udrClass, out pair))
                {
                    pair.Item2.FreeLibrary();
                }
            }

            /// <summary>
            /// Cdecl marshaling matches the calling convention of the native function that this
            /// delegate type describes.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate MgErr RegisterCompiledNameDelegate(bool register, string name, string compiledName, UIntPtr applicationReference);
            
            private ConcurrentDictionary<UdrClass, Tuple<RegisterCompiledNameDelegate, NativeSharedLibrary>>
                _driverFunctions = new ConcurrentDictionary<UdrClass, Tuple<RegisterCompiledNameDelegate, NativeSharedLibrary>>();
            private UdrResourceRegistrationServiceHelper _helper = new UdrResourceRegistrationServiceHelper();

        }
    }
}
