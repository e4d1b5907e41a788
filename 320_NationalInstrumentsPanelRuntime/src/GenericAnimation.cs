using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.ComponentModel;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This represents an animation or series of animations that respond to a given event and action
    /// </summary>
    public class GenericAnimation : INotifyPropertyChanged
    {
        private Storyboard _storyboard;
        private string _propertyTrigger;
        private Canvas _topLevelCanvas;
        private string _modelElementName;
        private bool _isexpanded;

        /// <summary>
        /// Constructs a new GenericAnimation with a default Storyboard of type Timeline.
        /// </summary>
        public GenericAnimation()
        {
            _storyboard = new Storyboard();
            _storyboard.Children = new TimelineCollection();
        }

        /// <summary>
        /// Constructs a new GenericAnimation as a copy of the passed GenericAnimation.
        /// </summary>
        /// <param name="original">The GenericAnimation to duplicate.</param>
        public GenericAnimation(GenericAnimation original)
        {
            // no deep copy.  Don't copy storyboard because can only be assigned to one animation
            this.Storyboard = new Storyboard();
            this.Storyboard.AutoReverse = original.Storyboard.AutoReverse;
            this.Storyboard.RepeatBehavior = original.Storyboard.RepeatBehavior ;

            // Only the four animation types handled below are rebuilt; any other Timeline is
            // cloned as a whole.
            foreach (Timeline animation in original.Storyboard.Children)
            {
                Timeline newAnim = null;
                // Each timeline is rebuilt rather than reused because a Timeline instance can
                // belong to only one Storyboard at a time.
                if (animation is DoubleAnimation)
                {
                    DoubleAnimation d = new DoubleAnimation();
                    d.BeginTime = (animation as DoubleAnimation).BeginTime;
                    d.Duration = (animation as DoubleAnimation).Duration;
                    d.From = (animation as DoubleAnimation).From;
                    d.To = (animation as DoubleAnimation).To;
                    newAnim = d;
                }
                else if (animation is ColorAnimation)
                {
                    ColorAnimation c = new ColorAnimation();
                    c.BeginTime = (animation as ColorAnimation).BeginTime;
                    c.Duration = (animation as ColorAnimation).Duration;
                    c.From = (animation as ColorAnimation).From;
                    c.To = (animation as ColorAnimation).To;
                    newAnim = c;
                }
                else if (animation is DoubleAnimationUsingKeyFrames)
                {
                    DoubleAnimationUsingKeyFrames d = new DoubleAnimationUsingKeyFrames();
                    d.BeginTime = (animation as DoubleAnimationUsingKeyFrames).BeginTime;
                    d.Duration = (animation as DoubleAnimationUsingKeyFrames).Duration;

                    // Every key frame is copied as a linear frame, so discrete, spline or easing
                    // interpolation in the source becomes linear in the copy.
                    foreach (DoubleKeyFrame k in (animation as DoubleAnimationUsingKeyFrames).KeyFrames)
                    {
                        LinearDoubleKeyFrame l = new LinearDoubleKeyFrame();
                        l.KeyTime = k.KeyTime;
                        l.Value = k.Value;

                        d.KeyFrames.Add(l);
                    }

                    newAnim = d;
                }
                else if (animation is ColorAnimationUsingKeyFrames)
                {
                    ColorAnimationUsingKeyFrames d = new ColorAnimationUsingKeyFrames();
                    d.BeginTime = (animation as ColorAnimationUsingKeyFrames).BeginTime;
                    d.Duration = (animation as ColorAnimationUsingKeyFrames).Duration;

                    foreach (ColorKeyFrame ck in (animation as ColorAnimationUsingKeyFrames).KeyFrames)
                    {
                        LinearColorKeyFrame l = new LinearColorKeyFrame();
                        l.KeyTime = ck.KeyTime;
                        l.Value = ck.Value;

                        d.KeyFrames.Add(l);
                    }

                    newAnim = d;
                }
                else
                {
                    newAnim = animation.Clone();
                }

                // TargetName is not copied here; CreateStoryboard assigns it later from the
                // element the storyboard is built for.
                Storyboard.SetTargetProperty(newAnim, Storyboard.GetTargetProperty(animation));
                Storyboard.Children.Add(newAnim);
            }
            // Setting these properties raises PropertyChanged for several of them, but no handler
            // can be attached yet while the constructor is still running.
            PropertyTrigger = original.PropertyTrigger;
            IsExpanded = original.IsExpanded ;
            ScrollOffset = original.ScrollOffset ;
            ModelElementName = original.ModelElementName ;
            TopLevelCanvas = original.TopLevelCanvas ; 
            // The name is copied last, after the Storyboard setter has replaced the storyboard, so
            // it lands on the new instance.
            Storyboard.Name = original.Storyboard.Name;
        }

        /// <summary>
        /// Constructs a new GenericAnimation with the FrameworkElement passed.
        /// </summary>
        /// <param name="f">The FrameworkElement the animation will applied.</param>
        public GenericAnimation(FrameworkElement f)
        {
            // The element argument is not stored, so this constructor produces the same empty
            // storyboard as the parameterless one.
            _storyboard = new Storyboard();
            _storyboard.Children = new TimelineCollection();
        }

        /// <summary>
        /// Marks a transform as one used by an animation.
        /// </summary>
        public static readonly DependencyProperty IsLVAnimationTransformProperty = DependencyProperty.RegisterAttached("IsLVAnimationTransform", typeof(bool), typeof(GenericAnimation), null);

        /// <summary>
        /// Identifies a transform that should be used/searched for in a storyboard so the visual will 
        /// display as it should
        /// </summary>
        /// <param name="transformType">the type of transform we're looking for</param>
        /// <param name="tg">the group of transforms</param>
        /// <param name="first">find the first non-LVAnimated type or the last</param>
        /// <param name="newTransform">the transform that should be added to the group</param>
        /// <returns>index of the transform</returns>
        public static int FindTransform(Type transformType, TransformGroup tg, bool first, Transform newTransform)
        {
            // Once the first animation-marked transform of the type is seen, search becomes false;
            // with first false, the next marked match is returned, which is the second such
            // transform.
            bool search = true;
            int count = 0;
            foreach (Transform t in tg.Children)
            {
                if (t.GetType() == transformType)
                {
                    // Transforms that never had the attached property set return null or the
                    // registered default, and these are treated as not marked.
                    object needsAnimating = t.GetValue(IsLVAnimationTransformProperty);
                    // if the transform isn't currently used by an animation
                    if (needsAnimating != null && (bool)needsAnimating)
                    {
                        //we want to return the first animation match or last, otherwise return the last transform of this type
                        if (first && search)
                            return count;
                        if ((!first) && (!search))
                            return count;

                        search = false;
                    }
                }
                // When the loop finishes, count equals the number of children, which is the index
                // the appended transform will occupy.
                count++;
            }
            
           
            
            // we didn't find one that matched so we'll create a new one at the end
            newTransform.SetValue(IsLVAnimationTransformProperty, true);
            tg.Children.Add(newTransform);
            return count;
        }

        /// <summary>
        /// Returns a copy of the GenericAnimation, with the targetname of all the timelines set to the name given
        /// </summary>
        /// <param name="f">The FrameworkElement the Storyboard is being created for.</param>
        /// <returns>A Storyboard with the TargetName set for all the TimeLines in the Storyboard.</returns>
        public Storyboard CreateStoryboard(FrameworkElement f)
        {
            TransformGroup tg = null;

            Storyboard s2 = new Storyboard();

            s2.Name = this.Storyboard.Name;

            // A default identity RenderTransform is swapped for a new TransformGroup, so the
            // animation's transforms are added to a group owned by this element rather than to the
            // shared identity instance.
            if (f.RenderTransform == Transform.Identity)
            {
                tg = new TransformGroup();
                f.RenderTransform = tg;
            }
            else if (f.RenderTransform is TransformGroup)
            {
                tg = (TransformGroup)f.RenderTransform;
            }
            else if(f.RenderTransform != null)
            {
                tg = new TransformGroup();
                tg.Children.Add(f.RenderTransform);
                f.RenderTransform = tg;
            }

            // The timelines are moved into s2 without being copied, and their TargetName is
            // overwritten with the name of f; this method can therefore be called only once per
            // GenericAnimation.
            foreach (Timeline t in this.Storyboard.Children)
            {
                s2.Children.Add(t);
                // Targeting by name means f must carry a non-empty Name that can be resolved in
                // the name scope where s2 is started.
                Storyboard.SetTargetName(t, f.Name);
            }

            s2.RepeatBehavior = this.Storyboard.RepeatBehavior;
            s2.AutoReverse = this.Storyboard.AutoReverse;

            return s2;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires the PropertyChanged event.
        /// </summary>
        /// <param name="propname">Name of the property changed</param>
        private void NotifyPropertyChanged(String propname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }
        
        /// <summary>
        /// Gets and sets the Storyboard associated with this animation.
        /// </summary>
        public Storyboard Storyboard
        {
            get { return this._storyboard; }
            set
            {
                // The change notification fires only when the reference actually changes;
                // reassigning the same storyboard raises nothing.
                if (this._storyboard != value)
                {
                    this._storyboard = value;
                    this.NotifyPropertyChanged("Storyboard");
                }
            }
        }

        /// <summary>
        /// Gets or sets a string representing the name of a Notification this animation will respond to.
        /// </summary>
        public String PropertyTrigger
        {
            get { return _propertyTrigger; }
            set
            {
                _propertyTrigger = value;
                NotifyPropertyChanged("PropertyTrigger");
            }
        }

        /// <summary>
        /// Gets or sets the name of the Storyboard.
        /// </summary>
        public String Name
        {
            // Name, RepeatBehavior and AutoReverse read and write the current storyboard directly,
            // so replacing Storyboard also changes what these properties return.
            get { return this._storyboard.Name; }
            set
            {
                this._storyboard.Name = value;
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the RepeatBehavior of the Storyboard. 
        /// </summary>
        public RepeatBehavior RepeatBehavior
        {
            get { return this._storyboard.RepeatBehavior; }
            set
            {
                this._storyboard.RepeatBehavior = value;
                NotifyPropertyChanged("RepeatBehavior");
            }
        }

        /// <summary>
        /// Gets or sets the AutoReverse of the Storyboard.
        /// </summary>
        public bool AutoReverse
        {
            get { return this._storyboard.AutoReverse; }
            set
            {
                this._storyboard.AutoReverse = value;
                NotifyPropertyChanged("AutoReverse");
            }
        }

        /// <summary>
        /// Gets or sets the name of the ModelElement in the AnimationXml that this Storyboard is on.
        /// </summary>
        public String ModelElementName
        {
            get { return _modelElementName; }
            set { _modelElementName = value; }
        }

        /// <summary>
        /// Gets or sets the Canvas in the Front Panel Canvas Visual Tree where this control and it's visual storybard or selected element reside.
        /// </summary>
        public Canvas TopLevelCanvas
        {
            get { return _topLevelCanvas; }
            set { _topLevelCanvas = value; }
        }

        /// <summary> 
        /// Gets or sets wheter the Animation is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isexpanded; }
            set
            {
                _isexpanded = value;
                NotifyPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Gets or sets the selected FrameworkElement of the animation.
        /// </summary>
        public FrameworkElement SelectedElement { get; set; }

        /// <summary>
        /// Gets or set the scroll offset of the animation.
        /// </summary>
        public double ScrollOffset { get; set; }

        /// <summary>
        /// Placeholder for writing the Storyboard as XML; performs no action.
        /// </summary>
        /// <param name="writer">The XmlWriter</param>
        /// <param name="transformCount">The number of transforms allowed.</param>
        public void WriteAnimation(XmlWriter writer, ref int transformCount)
        {
        }

        
    }
}
