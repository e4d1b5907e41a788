// Silverlight made a field for each name inside a view's resources (storyboards and their key frames) and keyed such a
// resource by its name; WPF makes no such field and needs the key written. These properties find them where the views'
// XAML puts them.
using System.Windows.Media.Animation;

namespace Lego.Retail.Lobby
{
    public partial class MainPage
    {
        private Storyboard moveAnim { get { return (Storyboard)Resources["moveAnim"]; } }
        private EasingDoubleKeyFrame moveXStart { get { return ResourceNames.KeyFrame(moveAnim, 0, 0); } }
        private EasingDoubleKeyFrame moveX { get { return ResourceNames.KeyFrame(moveAnim, 0, 1); } }
        private Storyboard zoomAnim2 { get { return (Storyboard)Resources["zoomAnim2"]; } }
        private EasingDoubleKeyFrame coverInXStart { get { return ResourceNames.KeyFrame(zoomAnim2, 2, 0); } }
        private EasingDoubleKeyFrame coverInX { get { return ResourceNames.KeyFrame(zoomAnim2, 2, 1); } }
        private DoubleAnimation backgroundminHeightAnim { get { return (DoubleAnimation)zoomAnim2.Children[3]; } }
        private DoubleAnimation backgroundTopAnim { get { return (DoubleAnimation)zoomAnim2.Children[4]; } }
        private DoubleAnimation modelsTopAnim { get { return (DoubleAnimation)zoomAnim2.Children[5]; } }
        private Storyboard backgroundzoomAnim { get { return (Storyboard)Resources["backgroundzoomAnim"]; } }
        private EasingDoubleKeyFrame backgroundInXStart { get { return ResourceNames.KeyFrame(backgroundzoomAnim, 0, 0); } }
        private EasingDoubleKeyFrame backgroundInX { get { return ResourceNames.KeyFrame(backgroundzoomAnim, 0, 1); } }
    }

    public partial class ImageControl
    {
        private Storyboard FadePopupStoryboard { get { return (Storyboard)Resources["FadePopupStoryboard"]; } }
        private Storyboard InfoBodyIn { get { return (Storyboard)Resources["InfoBodyIn"]; } }
        private Storyboard MoreInfoPopUpFadeOutAnim { get { return (Storyboard)Resources["MoreInfoPopUpFadeOutAnim"]; } }
    }

    public partial class ModelInfoControl
    {
        public Storyboard FadeModelInfoIn { get { return (Storyboard)Resources["FadeModelInfoIn"]; } }
        public Storyboard FadeModelInfoOut { get { return (Storyboard)Resources["FadeModelInfoOut"]; } }
    }

    internal static class ResourceNames
    {
        /// <summary>
        /// The key frame at keyFrame of the key-frame animation at animation in the storyboard.
        /// </summary>
        public static EasingDoubleKeyFrame KeyFrame(Storyboard storyboard, int animation, int keyFrame)
        {
            return (EasingDoubleKeyFrame)((DoubleAnimationUsingKeyFrames)storyboard.Children[animation]).KeyFrames[keyFrame];
        }
    }
}
