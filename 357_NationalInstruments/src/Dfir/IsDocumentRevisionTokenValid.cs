/*
 * Callback that answers whether the document revision token for a compilable envoy name is valid.
 */
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    public delegate bool IsDocumentRevisionTokenValid(CompilableEnvoyName name);
}
