/*
 * Contract for one complete style set: each method returns the FontItem for one named part of the
 * retail UI, such as tabs, the recent-file list, the RSS panel or model info. The classes in this
 * namespace implement it once per typeface or script.
 */
namespace Lego.Retail.Styles
{
    public interface IFontSettings
    {
        FontItem InfoHeading();
        FontItem InfoBody();
        FontItem ModelBody();
        FontItem TabSelected();
        FontItem TabHover();
        FontItem TabNeutral();
        FontItem OpenRecent();
        FontItem RecentNeutral();
        FontItem RecentHover();
        FontItem RecentPreviewHead();
        FontItem RecentPreviewDate();
        FontItem RecentPreviewBody();
        FontItem RSSHead();
        FontItem RSSBody();
        FontItem RSSFullStory();
        FontItem MoreRobotsHead();
        FontItem MoreRobotButtons();
        FontItem MoreRobotsBody();
        FontItem ModelInfoButton();
        FontItem GetScaleTransForm();
    }
}
