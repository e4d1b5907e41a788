using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The details a <see cref="PlatformVisual"/> prints about itself.
    /// </summary>
    [Flags]
    public enum PlatformVisualToStringFlags
    {
        None = 0,
        Visual = 1,
        TypeName = 2,
        Frame = 4,
        Location = 8,
        Size = 16,
        Visibility = 32,
        VisibilityEvents = 64,
        Parent = 128,
        Window = 256,
        SubvisualCount = 512,
    }
}
