/*
 * Serves as the root canvas of a runtime front panel. It takes keyboard focus without drawing a
 * focus rectangle, and it keeps tab order local to its children while not being a tab stop itself.
 * It fills its parent, clips children to its bounds, accepts drops, and takes its style from the
 * FrontPanelCanvasStyle resource. It also defines an inherited attached RuntimePathResolver that
 * descendants read through GetRuntimePathResolver, a ControlSkin string property, and a
 * PropertyChanged event raised on request.
 */
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelRuntime
{
    public class PanelCanvas : GuidelinePanel, INotifyPropertyChanged
    {
        #region Constructor and Init

        public PanelCanvas()
        {
            PlatformSupport.SetFocusable(this, true);
            FocusVisualStyle = null;   // Inherits from control by default, but we don't want to see it, 

            // Local keeps Tab moving among the canvas's children. With IsTabStop false, Tab skips
            // the canvas itself and lands on its controls.
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Local);
            KeyboardNavigation.SetIsTabStop(this, false);

            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;

            // These are set as local values, which take precedence over setters in the style
            // applied below.
            Background = Brushes.White;

            ClipToBounds = true;
            AllowDrop = true;

            //Set the style based on the defined key if its overridden
            this.SetResourceReference(StyleProperty, "FrontPanelCanvasStyle");
        }

        #endregion

        #region RuntimePathResolver

        /// <summary>
        /// The Inherits option lets every descendant read a resolver set on an ancestor without
        /// setting it per control; if none is set, the getter returns null.
        /// </summary>
        public static readonly DependencyProperty RuntimePathResolverProperty =
            DependencyProperty.RegisterAttached(
                "RuntimePathResolver",
                typeof(IRuntimePathResolver),
                typeof(PanelCanvas),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static IRuntimePathResolver GetRuntimePathResolver(DependencyObject dependencyObject)
        {
            return (IRuntimePathResolver)dependencyObject.GetValue(RuntimePathResolverProperty);
        }

        public static void SetRuntimePathResolver(DependencyObject dependencyObject, IRuntimePathResolver runtimePathResolver)
        {
            dependencyObject.SetValue(RuntimePathResolverProperty, runtimePathResolver);
        }

        #endregion

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string ControlSkin
        {
            get { return (string)GetValue(ControlSkinProperty); }
            set { SetValue(ControlSkinProperty, value); }
        }

        public static readonly DependencyProperty ControlSkinProperty =
            DependencyProperty.Register(
                "ControlSkin",
                typeof(string),
                typeof(PanelCanvas));

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(string name)
        {
            // The event is raised only when a caller invokes NotifyPropertyChanged; changes to
            // ControlSkin or the other dependency properties do not raise it on their own.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
