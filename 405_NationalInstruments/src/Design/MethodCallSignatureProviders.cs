using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the providers a method call node's view model asks for its list-view header
    // and its help ids. A view model that has them holds them as services (SetService); none does in this assembly, so a
    // method call's header is its own name and its help the node's.

    /// <summary>Gives the descriptive header a method call node's list view shows (its target's class, say).</summary>
    public interface IDescriptiveListViewHeaderTextProvider
    {
        /// <summary>Gets the header text, or null or empty for none.</summary>
        string DescriptiveListViewHeaderText { get; }
    }

    /// <summary>Gives the help ids of a method call node and of its terminals.</summary>
    public interface IMethodCallHelpIdProvider
    {
        /// <summary>Gets the help id of the method call, or null.</summary>
        string MethodCallHelpId { get; }

        /// <summary>Gets the help id of a terminal of the method call, or null.</summary>
        /// <param name="terminalIdentifier">The terminal's identifier.</param>
        /// <returns>The help id.</returns>
        string GetMethodCallTerminalHelpId(string terminalIdentifier);
    }

    /// <summary>Finds the providers of a method call's signature.</summary>
    public static class MethodCallSignatureProviders
    {
        private static readonly IDescriptiveListViewHeaderTextProvider NoHeader = new EmptyHeaderTextProvider();

        /// <summary>Gets the header text provider the view model holds for the signature; one that gives no header when it
        /// holds none.</summary>
        /// <param name="signature">The method call's signature.</param>
        /// <param name="viewModel">The method call's view model.</param>
        /// <returns>The provider (never null).</returns>
        public static IDescriptiveListViewHeaderTextProvider GetDescriptiveListViewHeaderTextProvider(this ValriTor signature, ElementViewModel viewModel)
        {
            return viewModel?.QueryService<IDescriptiveListViewHeaderTextProvider>().FirstOrDefault() ?? NoHeader;
        }

        /// <summary>Gets the help id provider the view model holds for the signature, or null.</summary>
        /// <param name="signature">The method call's signature.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="viewModel">The view model asking (the method call's, or its parent's for a terminal).</param>
        /// <returns>The provider, or null.</returns>
        public static IMethodCallHelpIdProvider GetMethodCallHelpIdProvider(this ValriTor signature, ICompositionHost host, IViewModel viewModel)
        {
            return (viewModel as ElementViewModel)?.QueryService<IMethodCallHelpIdProvider>().FirstOrDefault();
        }

        private sealed class EmptyHeaderTextProvider : IDescriptiveListViewHeaderTextProvider
        {
            public string DescriptiveListViewHeaderText => null;
        }
    }
}
