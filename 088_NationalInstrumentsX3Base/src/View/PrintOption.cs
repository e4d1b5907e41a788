namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Enum for depecting Print Options
    /// </summary>
    public enum PrintOption
    {
       /// <summary>
       /// Force landscape
       /// </summary>
        ForceLandscape,

        /// <summary>
        /// Show data log configuration
        /// </summary>
        ShowDatalogConfigurationPalette,

        /// <summary>
        /// Show data log legend
        /// </summary>
        ShowDatalogLegend,

        /// <summary>
        /// Show entire diagram
        /// </summary>
        ShowEntireDiagram,

        /// <summary>
        /// Print programming
        /// </summary>
        Program,

        /// <summary>
        /// Print datalogger
        /// </summary>
        Datalogger,

        /// <summary>
        /// Print activity
        /// </summary>
        Activity,

        /// <summary>
        /// Print all pages
        /// </summary>
        AllPages,

        /// <summary>
        /// Print current page
        /// </summary>
        CurrentPage,

        /// <summary>
        /// Print specific pages
        /// </summary>
        SpecificPages,

        /// <summary>
        /// Print building instructions on
        /// </summary>
        BuildingInstructionsOn,

        /// <summary>
        /// Print Student and teacher
        /// </summary>
        StudentAndTeacher
    }
}
