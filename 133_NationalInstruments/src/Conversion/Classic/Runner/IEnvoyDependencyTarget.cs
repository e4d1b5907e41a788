/*
 * Declares a dependency target that exposes a qualified name relative to an envoy.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Runner
{
    public interface IEnvoyDependencyTarget
    {
        QualifiedName EnvoyRelativeDependencyName { get; }
    }
}
