namespace NationalInstruments.Core
{
    /// <summary>
    /// Context used when creating command visuals.
    /// </summary>
    public class CreateVisualContext : ICommandCreateContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CreateVisualContext()
        {
            // Labels are created by default; callers turn this off for icon-only visuals.
            CreateLabel = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether a label should be created.
        /// </summary>
        public bool CreateLabel { get; set; }
    }
}
