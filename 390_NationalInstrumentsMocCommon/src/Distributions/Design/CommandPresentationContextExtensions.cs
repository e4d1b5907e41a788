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

        /// <summary>
        /// Adds the anchor link panel's root content (the distribution document's table of contents); the older version's
        /// DistributionViewModelExtensions held it. Callers: DistributionGroupViewModel and the distribution document.
        /// </summary>
        public static IDisposable AddAnchorLinkPanelContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new DistributionAnchorLinkPanelRootCommandContentBuilder());
        }
    }
}
