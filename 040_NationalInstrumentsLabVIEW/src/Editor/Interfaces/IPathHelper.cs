namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Use this interface to enable LabVIEW to hook in some of your display specific requirements
    /// into the pathing service. Paths are actually compiled externally so there is no way they can know
    /// about what you want to do display wise.
    /// </summary>
    public interface IPathHelper
    {
        /// <summary>
        /// Specifies whether or not the path should show a text label.
        /// </summary>
        bool ShowLabel { get; }

        /// <summary>
        /// Specifies whether or not the path is a valid start or end point when performing
        /// automatic pathing.
        /// </summary>
        bool IsCandidatePath { get; }
    }
}
