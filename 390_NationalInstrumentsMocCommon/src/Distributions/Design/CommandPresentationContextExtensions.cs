using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal static class CommandPresentationContextExtensions
    {
        public static IDisposable AddDistributionDocumentInformationContent(this ICommandPresentationContext context)
        {
            // The returned IDisposable is passed back to the caller and is expected to remove the
            // builder when disposed.
            return context.AddRootContentBuilder(new DistributionInformationGroupRootCommandContentBuilder());
        }
    }
}
