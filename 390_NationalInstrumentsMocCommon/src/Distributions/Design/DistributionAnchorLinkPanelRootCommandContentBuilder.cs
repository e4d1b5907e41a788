/*
 * Empty builder whose full type name identifies the anchor link panel's root content.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionAnchorLinkPanelRootCommandContentBuilder : RootCommandContentBuilder
    {
    }
}
