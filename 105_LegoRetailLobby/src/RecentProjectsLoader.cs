using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.X3.PluginInterfaces;

namespace Lego.Retail.Lobby
{
    /// <summary>
    /// Gets the recent projects.
    /// This class acts as a central point for acquiring projects
    /// </summary>
    public class RecentProjectsLoader
    {
        /// <summary>
        /// Delegate for projects loaded
        /// </summary>
        public delegate void ProjectsLoaded(object sender, ModelProject[] ps);

        /// <summary>
        /// Event when projects are loaded
        /// </summary>
        public event ProjectsLoaded projectsloaded;

        string BrowseText = "";
        public RecentProjectsLoader()
        {

        }


        /// <summary>
        /// Must be called before Load, or the browse entry gets an empty name.
        /// </summary>
        public void GetLocalizedText(string text)
        {
            BrowseText = text;
        }

        /// <summary>
        /// Loads the projects
        /// Gets the recent projects from X3.
        /// Extracts the project information explicitly from the extracted package.
        /// Populates a list of models ready for display and calls Invokes ProjectsLoaded event
        /// </summary>
        public void Load()
        {
            IX3Editor editor = X3EditorWrapper.GetInstance();
            List<ModelProject> projectList = new List<ModelProject>();

            CacheManager cacheManager = CacheManager.Instance;

            // Without an editor, only the browse entry is produced.
            if (editor != null)
            {
                IEnumerable<string> recentProjects = editor.RecentProjects;

                // Cached recent files are cleared before the list is rebuilt, and the lookup table
                // is refreshed at the end.
                cacheManager.ClearPreviousRecentFiles();

                foreach (string item in recentProjects)
                {
                    // Recent entries whose file no longer exists are skipped without notice.
                    if (File.Exists(item))
                    {
                        X3ZContentExtractor ex;
                        string path = editor.ResourcesRoot + Path.DirectorySeparatorChar + "ContentPacks" + Path.DirectorySeparatorChar;

                        /**if the project is in the template project directory then create a template project, else create a recent project
                        * This is to help distinguish uninitialized projects from initialized projects.
                         * Basically this is for the force use case scenario*/
                        if (item.StartsWith(path))
                        {
                            ex = new X3ZContentExtractor(editor, item, ExtractProject.TemplateProject, true);
                        }
                        else
                        {
                            ex = new X3ZContentExtractor(editor, item, ExtractProject.RecentProject, true);
                        }
                        FileInfo fileInfo = new FileInfo(item);
                        // Every ".ev3" occurrence is removed, so "car.ev3" becomes "car".
                        string name = fileInfo.Name.Replace(".ev3", "");

                        List<SubEntry> subEntries = new List<SubEntry>();

                        // Falls back to the file name when the package has no title.
                        if (!String.IsNullOrEmpty(ex.Title))
                        {
                            subEntries.Add(new SubEntry(ex.Title, ex.Description, ex.ImagePath,ex.ThumbnailPath, ex.VideoPath));
                        }
                        else
                        {
                            subEntries.Add(new SubEntry(name, ex.Description, ex.ImagePath, ex.ThumbnailPath, ex.VideoPath));
                        }
                        int diflevel = 0;
                        projectList.Add(new ModelProject(name, item,diflevel, null, subEntries));

                    }
                }
            }

            // Add browse option
            projectList.Add(new ModelProject(BrowseText, null, 0, null,null));
            // The browse entry is always appended last. A handler must be attached before Load,
            // because the event is raised without a null check.
            projectsloaded(this, projectList.ToArray());

            // Runs only after all handlers have returned.
            cacheManager.UpdateRecentFileLUT();
        }
    }
}
