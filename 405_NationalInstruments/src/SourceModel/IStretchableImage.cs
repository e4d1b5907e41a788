using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): an image control whose picture is stretched into its bounds (219's URL
    /// image), whose stretch <see cref="NationalInstruments.Design.ImageCommands"/>' stretch mode commands set.
    /// </summary>
    public interface IStretchableImage
    {
        /// <summary>Gets or sets how the picture is stretched into the control's bounds.</summary>
        SMStretch Stretch { get; set; }
    }
}
