using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// <para>Indicates which sides of the polar graph have axes.</para>
    /// </summary>
    [Flags]
    public enum PolarRadiusAxisLocations
    {
        /// <summary>
        /// <para>Indicates that no axes are present.</para>
        /// </summary>
        None = 0,

        /// <summary>
        /// <para>Indicates that the polar graph has an axis on the top.</para>
        /// </summary>
        Top = 0x1,

        /// <summary>
        /// <para>Indicates that the polar graph has an axis on the left side.</para>
        /// </summary>
        Left = 0x2,

        /// <summary>
        /// <para>Indicates that the polar graph has an axis on the bottom.</para>
        /// </summary>
        Bottom = 0x4,

        /// <summary>
        /// <para>Indicates that the polar graph has an axis on the right side.</para>
        /// </summary>
        Right = 0x8,
    }
}
