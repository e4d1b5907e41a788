using System.Windows;

namespace NationalInstruments.Shell.Launcher.View
{
    // Written new (declared in no part of this generation): the launcher's default resources that the themed feature set
    // (246) merges into the application's resources.

    /// <summary>The launcher's default resources: the controls that show its pages' view models.</summary>
    public class DefaultLauncherControls : ResourceDictionary
    {
        /// <summary>Initializes a new instance of the <see cref="DefaultLauncherControls"/> class.</summary>
        public DefaultLauncherControls()
        {
            var projectsPage = new DataTemplate(typeof(ProjectsPageViewModel)) { VisualTree = new FrameworkElementFactory(typeof(ProjectsPageControl)) };
            Add(projectsPage.DataTemplateKey, projectsPage);
        }
    }
}
