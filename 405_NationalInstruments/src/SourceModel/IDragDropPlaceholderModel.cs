using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A model that stands in for an item being dragged onto a diagram until the envoy it came from (its originating
    /// envoy) is found and loaded.
    /// </summary>
    public interface IDragDropPlaceholderModel
    {
        /// <summary>Gets the placeholder element.</summary>
        Element Model { get; }

        /// <summary>Gets or sets the envoy the dragged item came from, once found.</summary>
        Envoy OriginatingEnvoy { get; set; }

        /// <summary>Gets or sets the name of the envoy the dragged item came from.</summary>
        QualifiedName OriginatingEnvoyName { get; set; }

        /// <summary>Gets or sets whether the originating envoy could not be found.</summary>
        bool ResolveFailed { get; set; }

        /// <summary>Gets the action run when the originating envoy is loaded, or null.</summary>
        Action OnOriginatingEnvoyLoadSucceeded { get; }

        /// <summary>Gets the action run when the originating envoy could not be loaded, or null.</summary>
        Action<Exception> OnOriginatingEnvoyLoadFailed { get; }

        /// <summary>
        /// Called when the originating envoy was found.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        void OnEnvoyResolved(Envoy envoy);
    }
}
