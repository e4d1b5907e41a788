using System;
using NationalInstruments.Composition;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Defines the interface for a panel preview type provider.
    /// </summary>
    public interface ITestPanelDiagramPreviewType
    {
        /// <summary>
        /// Gets the type of the preview editor to instantiate based on the preview provider.
        /// A preview editor must implement <see cref="IEditor" />
        /// </summary>
        Type EditorType { get; }

        /// <summary>
        /// Creates a test panel preview provider.
        /// </summary>
        /// <param name="host">The current composition host of the extension's owner.</param>
        /// <returns>A new test panel preview provider instance.</returns>
        ITestPanelDiagramPreviewProvider CreateTestPanelPreviewProvider(ICompositionHost host);
    }
}
