namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// The display control for templates. Does nothing.
    /// </summary>
    public class TemplatesPageControl : LauncherPageControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplatesPageControl"/> class.
        /// </summary>
        public TemplatesPageControl()
        {
            // Applies the theme style that is keyed on this type.
            DefaultStyleKey = typeof(TemplatesPageControl);
        }
    }
}
