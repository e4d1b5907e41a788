using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Identifies the different reasons that a call to  <see cref="M:NationalInstruments.Controls.Rendering.IGraphLayerBase.RenderOffThread(NationalInstruments.Controls.Rendering.PlatformGraphics,NationalInstruments.Restricted.Guarded{NationalInstruments.Restricted.NIRect})" /> could be
    /// made.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames",
        Justification = "TODO")]
    [Flags]
    public enum RenderInvalidatedReason
    {
        /// <summary>
        /// The visual state of the IGraphLayerBase is invalid.
        /// </summary>
        VisualChange = 1,

        /// <summary>
        /// The positional state of the IGraphLayerBase is invalid.
        /// </summary>
        PositionalChange = 2,

        /// <summary>
        /// Both the visual and positional state of the IGraphLayerBase is invalid.
        /// </summary>
        VisualAndPositionalChange = VisualChange | PositionalChange
    }
}
