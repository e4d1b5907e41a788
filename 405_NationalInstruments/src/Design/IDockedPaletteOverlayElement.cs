using System;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Interface that defines a panel image to be overlaid in the search button area when the palette is docked.
    /// </summary>
    public interface IDockedPaletteOverlayElement
    {
        /// <summary>
        /// Gets the view content of the overlaid panel image.
        /// </summary>
        PlatformVisual Content { get; }

        /// <summary>
        /// Notification that the panel image is being parented in the palette view.
        /// </summary>
        /// <param name="dockedPaletteViewModel">The <see cref="IDockedPaletteViewModel"/> the panel image is being parented to.</param>
        /// <param name="onVisibilityChanged">An <see cref="System.Action{T1, T2}"/> that should be invoked whenever the overlay visibility changes.</param>
        /// <remarks>
        /// <para>This provides extenders with the chance to listen for state changes in the container palette.</para>
        /// <para>This notification is followed by a call to update the <see cref="IsContentVisible"/>.</para>
        /// </remarks>
        void OnContentParented(IDockedPaletteViewModel dockedPaletteViewModel, Action<IDockedPaletteOverlayElement, bool> onVisibilityChanged);

        /// <summary>
        /// Gets whether the overlay image content is visible.
        /// </summary>
        bool IsContentVisible { get; }
    }
}
