namespace NationalInstruments.Shell
{
    using NationalInstruments.ShellControls.Ribbon;

    /// <summary>
    /// Ribbon group for build.
    /// </summary>
    public partial class ProjectBuildBar : RibbonGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectBuildBar" /> class.
        /// </summary>
        public ProjectBuildBar()
        {
            // Loads the group's markup, which declares no items of its own.
            this.InitializeComponent();
        }
    }
}
