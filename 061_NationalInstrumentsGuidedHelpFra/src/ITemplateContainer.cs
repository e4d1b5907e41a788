namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A template container shown in the template selection list: its name, button images, and the
    /// UniqueID of the TemplateData it creates (written new: the members AbstractContainer implements).
    /// </summary>
    public interface ITemplateContainer
    {
        /// <summary>
        /// Name of the container.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Path for the button image.
        /// </summary>
        string ButtonImagePath { get; set; }

        /// <summary>
        /// Path for mouse over button image.
        /// </summary>
        string ButtonImagePathMouseOver { get; set; }

        /// <summary>
        /// Path for selected button image.
        /// </summary>
        string ButtonImagePathSelected { get; set; }

        /// <summary>
        /// Unique ID for the TemplateData to create.
        /// </summary>
        string TemplateDataUniqueID { get; set; }

        /// <summary>
        /// The tooltip data for thumbnail.
        /// </summary>
        string ThumbnailTooltip { get; set; }
    }
}
