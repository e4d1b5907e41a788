/*
 * Four image properties, one per icon corner, that a project item exposes as overlays.
 */
using System.Windows.Media;
using System.ComponentModel.Composition;


namespace NationalInstruments.ProjectExplorer
{
    public interface IProjectItemOverlaySupport
    {
        ImageSource TopLeftOverlay { get;}
        ImageSource TopRightOverlay { get;}
        ImageSource BottomLeftOverlay { get;}
        ImageSource BottomRightOverlay { get;}
    }

}
