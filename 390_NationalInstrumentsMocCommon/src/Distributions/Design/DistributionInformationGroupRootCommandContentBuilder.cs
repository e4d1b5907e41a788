/*
 * Empty subclass of RootCommandContentBuilder that adds no behavior of its own.
 */
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionInformationGroupRootCommandContentBuilder : RootCommandContentBuilder
    {
    }
}
