/*
 * Immutable bundle for one render request: the phosphor render infos to draw, the pixel array to
 * draw into, the target configuration and the anti-aliasing choice, all fixed at construction.
 */
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal sealed class RenderProcessArgs
    {
        public RenderProcessArgs(PhosphorPlotRenderInfos phosphorRenderInfos, Rendering.Internal.SizedPixelArray pixels, RenderTargetConfiguration configuration, bool isAntiAliased)
        {
            PhosphorRenderInfos = phosphorRenderInfos;
            Pixels = pixels;
            Configuration = configuration;
            IsAntiAliased = isAntiAliased;
        }

        public PhosphorPlotRenderInfos PhosphorRenderInfos { get; }

        public Rendering.Internal.SizedPixelArray Pixels { get; }

        public RenderTargetConfiguration Configuration { get; }

        public bool IsAntiAliased { get; }

        /// <summary>
        /// The only writable member; RenderProcessor stores here the draw-call count from its draw,
        /// or null when no draw cycle could begin.
        /// </summary>
        public int? DrawCalls { get; set; }

        public override string ToString()
        {
            // When DrawCalls is null the last placeholder receives null, so the text ends at
            // "Aliased" or "Anti-Aliased" with no draw-call suffix.
            return "{0}: {1}, {2}; {3}, {4}{5}".FormatWithCurrentCulture(GetType().GetDisplayName(), PhosphorRenderInfos, Pixels, Configuration, IsAntiAliased ? "Anti-Aliased" : "Aliased", DrawCalls.HasValue ? " => " + DrawCalls + " DrawCalls" : null);
        }
    }
}
