using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;
using static NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Provides the arguments for rendering to a render target.
    /// </summary>
    public class RenderArgs
    {
        /// <summary>
        /// A raster target takes its own active mode, and a vector target always gives Vector. Any
        /// other target type is rejected, so RenderMode always has a value.
        /// </summary>
        private static RenderMode GetRenderMode(IRenderTarget renderTarget)
        {
            var renderMode = (renderTarget as IRasterRenderTarget)?.ActualRenderMode
                             ?? ((renderTarget is IVectorRenderTarget) ? RenderMode.Vector : (RenderMode?)null);
            if (!renderMode.HasValue)
            {
                throw ExceptionBuilder.InvalidArgument("renderTarget", $"RenderTarget must implement either {nameof(IVectorRenderTarget)} or {nameof(IRasterRenderTarget)}.");
            }

            return renderMode.Value;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "Not performance critical.")]
        public RenderArgs(IRenderTarget renderTarget)
        {
            // The null check runs first so GetRenderMode never gets a null target.
            DalneLix.GuardParam(renderTarget, "renderTarget").NotNull();
            RenderTarget = renderTarget;
            RenderMode = GetRenderMode(renderTarget);
        }

        /// <summary>
        /// Gets the current render target.
        /// </summary>
        /// <value>
        /// The current render target.
        /// </value>
        public IRenderTarget RenderTarget { get; }

        /// <summary>
        /// Gets the <see cref="RenderMode"/> of the <see cref="RenderTarget"/>.
        /// </summary>
        /// <value>The actual render mode of an <see cref="IRasterRenderTarget"/>,
        /// or Vector for an <see cref="IVectorRenderTarget"/>.</value>
        /// <remarks>
        /// This is a helper vs having to understand RenderTarget types when implementing IRenderer.
        /// </remarks>
        public RenderMode RenderMode { get; }

        /// <summary>
        /// Gets the render target as an <see cref="IRawDataRenderTarget"/>.
        /// </summary>
        public IRawDataRenderTarget RawDataRenderTarget
        {
            // Null when the target does not support raw data, so callers must check before using
            // it.
            get { return RenderTarget as IRawDataRenderTarget; }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "{0}: RenderMode={1}".FormatWithCurrentCulture(GetType().Name, RenderMode);
        }
    }
}
