using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Provides access to the APIs necessary for a dynamic composition to load at runtime.
    /// </summary>
    public abstract class DynamicComposition : IDynamicComposition
    {
        /// <summary>
        /// Called by the composition framework after a new host is created to update the host's composition with components discovered through
        /// the dynamic composition framework.
        /// </summary>
        /// <param name="filePath">The path to the relevant file in the composition host for which to search for any discoverable components.</param>
        /// <param name="compositionHost">The host within which the dynamic composition is executing.</param>
        /// <param name="dynamicHost">The runtime version of the <paramref name="compositionHost"/>.</param>
        /// <returns>One super "container" <see cref="Export"/> for the entire Dynamic Composition.</returns>
        public abstract IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost);

        /// <summary>
        /// Called when an export definition created by the <see cref="UpdateMetadata"/> method is about to create an object.
        /// </summary>
        /// <param name="filePath">The path to the relevant file, owned by the <paramref name="host"/>.</param>
        /// <param name="providerId">The ID of the object creator.</param>
        /// <param name="metadata">Metadata associated with the object creator.</param>
        /// <param name="host">The <see cref="ICompositionHost"/> that owns the file.</param>
        /// <returns>An instance of a dynamically-discovered component.</returns>
        public abstract object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host);

        /// <summary>
        /// Called when the metadata of a component created by the <see cref="UpdateMetadata"/> method about to be asked for by the composition framework.
        /// </summary>
        /// <param name="ownerFilePath">The owner file path of the component.</param>
        /// <param name="metadata">The component's metadata members to be modified.</param>
        /// <remarks>
        /// This method allows the dynamic composition to further modify the metadata of an already discovered composition component.
        /// </remarks>
        public virtual void UpdateComponentMetadata(string ownerFilePath, IDictionary<string, object> metadata)
        {
        }
    }
}
