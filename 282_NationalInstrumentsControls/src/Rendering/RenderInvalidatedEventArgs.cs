using System;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// The event arguments for the <see cref="RendererBase.Invalidated"/> event, containing the reason for the event.
    /// </summary>
    public sealed class RenderInvalidatedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets an instance of <see cref="RenderInvalidatedEventArgs" /> with the <see cref="Reasons" /> <see cref="RenderInvalidatedReasons.VisualChange" />.
        /// </summary>
        public static RenderInvalidatedEventArgs VisualChange { get; } = new RenderInvalidatedEventArgs(RenderInvalidatedReasons.VisualChange);
        /// <summary>
        /// Gets an instance of <see cref="RenderInvalidatedEventArgs" /> with the <see cref="Reasons" /> <see cref="RenderInvalidatedReasons.PositionalChange" />.
        /// </summary>
        public static RenderInvalidatedEventArgs PositionalChange { get; } = new RenderInvalidatedEventArgs(RenderInvalidatedReasons.PositionalChange);

        /// <summary>
        /// Gets an instance of <see cref="RenderInvalidatedEventArgs" /> with the <see cref="Reasons" /> <see cref="RenderInvalidatedReasons.VisualAndPositionalChange" />.
        /// </summary>
        public static RenderInvalidatedEventArgs VisualAndPositionalChange { get; } = new RenderInvalidatedEventArgs(RenderInvalidatedReasons.VisualAndPositionalChange);

        /// <summary>
        /// Gets an instance of <see cref="RenderInvalidatedEventArgs" /> with the <see cref="Reasons" /> <see cref="RenderInvalidatedReasons.LayerChange" />.
        /// </summary>
        public static RenderInvalidatedEventArgs LayerChange { get; } = new RenderInvalidatedEventArgs(RenderInvalidatedReasons.LayerChange);

        /// <summary>
        /// Gets the reason for the <see cref="RendererBase.Invalidated"/> event.
        /// </summary>
        public RenderInvalidatedReasons Reasons { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            // The reason enum's name is appended, for example "RenderInvalidatedEventArgs:
            // Reason=VisualChange".
            return "RenderInvalidatedEventArgs: Reason=" + Reasons;
        }

        /// <summary>
        /// Private, so only the four shared static instances exist, and they can be compared by
        /// reference.
        /// </summary>
        private RenderInvalidatedEventArgs(RenderInvalidatedReasons reason)
        {
            Reasons = reason;
        }
    }
}
