/*
 * Pairs a MenuControl menu item with the name, image, thumbnail, video, description and project
 * path shown for one recent project; the constructor copies each argument into its settable
 * property as given, with no checks.
 */
using MenuControl;

namespace Lego.Retail.Lobby
{
    public class OpenRecentMenu
    {
        public MenuItem ProjectItem { get; set; }
        public string ItemName { get; set; }
        public string ImagePath { get; set; }
        public string ThumbnailPath { get; set; }
        public string VideoPath { get; set; }
        public string Description { get; set; }
        public string ProjectPath { get; set; }

        public OpenRecentMenu(MenuItem item, string itemname, string imagepath,string thumbnailpath, string videopath, string description, string projectPath)
        {
            ProjectItem = item;
            ItemName = itemname;
            ImagePath = imagepath;
            VideoPath = videopath;
            Description = description;
            ProjectPath = projectPath;
            ThumbnailPath = thumbnailpath;
        }
    }
}
