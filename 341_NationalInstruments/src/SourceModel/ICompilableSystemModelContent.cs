/*
 * Declares a single lookup that returns an envoy for a given piece of system model content.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    internal interface ICompilableSystemModelContent
    {
        Envoy GetModelReference(ISystemModelContent content);
    }
}
