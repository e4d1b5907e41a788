/*
 * Exports, for the keyword "InProcessNativeDesktopTarget", an envoy service factory that supplies
 * ITargetCompilerServices by creating a NativeTargetCompilerServices object.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Provides target compiler services for the native target.
    /// </summary>
#pragma warning disable CS1591
    [ExportEnvoyServiceFactory(typeof(ITargetCompilerServices))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public sealed class NativeTargetCompilerServicesInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// No instance is cached here, so every call returns a separate services object.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new NativeTargetCompilerServices();
        }
    }
#pragma warning restore CS1591
}
