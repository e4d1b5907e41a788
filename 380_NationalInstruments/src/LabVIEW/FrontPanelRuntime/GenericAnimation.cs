using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// GenericAnimation class created to contain one (1) instance of a Storyboard along with meta-data about the precise use of the animation.
    /// </summary>
    public class GenericAnimation : INotifyPropertyChanged
    {
        /// <summary>
        /// RepeatBehavior and AutoReverse have no fields of their own; they live on this
        /// storyboard, so replacing Storyboard replaces them too.
        /// </summary>
        private Storyboard _storyboard;
        private string _name;
        private EventInfoEventType _trigger;
        private string _propertyTrigger;
        private Canvas _topLevelCanvas;
        private string _modelElementName;
        private bool _isexpanded;

        /// <summary>
        /// Empty constructor - sets up the storyboard and nothing else.
        /// </summary>
        public GenericAnimation()
        {
            // The parameterless and FrameworkElement constructors leave Storyboard non-null and
            // empty; Trigger takes its default of NoEvent.
            _storyboard = new Storyboard();
        }

        /// <summary>
        /// Copy constructor for creating a new GenericAnimation from another GenericAnimation.  Makes a deep copy
        /// of the Storyboard, and then copies Events and other meta-data.
        /// </summary>
        /// <param name="orig">The Storyboard to make a deep copy from.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "orig", 
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "TODO")]
        public GenericAnimation(GenericAnimation orig)
        {
            // PropertyChanged can have no subscribers yet inside a constructor, so these property
            // assignments raise nothing.
            Storyboard = new Storyboard();
            Storyboard.AutoReverse = orig.Storyboard.AutoReverse;
            Storyboard.RepeatBehavior = orig.Storyboard.RepeatBehavior;

            // Each child is rebuilt as a new timeline so the copy owns its timelines, and editing
            // one animation's children does not change the other's.
            foreach (Timeline t in orig.Storyboard.Children)
            {
                Timeline d = null;
                if (t is DoubleAnimation)
                {
                    DoubleAnimation o = new DoubleAnimation();
                    // From and To are nullable; a null stays null in the copy, so the animation
                    // still starts or ends at the property's current value.
                    o.BeginTime = (t as DoubleAnimation).BeginTime;
                    o.Duration = (t as DoubleAnimation).Duration;
                    o.From = (t as DoubleAnimation).From;
                    o.To = (t as DoubleAnimation).To;
                    d = o;
                }
                else if (t is ColorAnimation)
                {
                    ColorAnimation o = new ColorAnimation();
                    o.BeginTime = (t as ColorAnimation).BeginTime;
                    o.Duration = (t as ColorAnimation).Duration;
                    o.From = (t as ColorAnimation).From;
                    o.To = (t as ColorAnimation).To;
                    d = o;
                }
                else if (t is DoubleAnimationUsingKeyFrames)
                {
                    DoubleAnimationUsingKeyFrames dd = new DoubleAnimationUsingKeyFrames();
                    dd.BeginTime = (t as DoubleAnimationUsingKeyFrames).BeginTime;
                    dd.Duration = (t as DoubleAnimationUsingKeyFrames).Duration;
                    foreach (DoubleKeyFrame df in (t as DoubleAnimationUsingKeyFrames).KeyFrames)
                    {
                        // Every copied key frame becomes a linear one, whatever kind the source
                        // frame was; only KeyTime and Value carry over.
                        LinearDoubleKeyFrame nkf = new LinearDoubleKeyFrame();
                        nkf.KeyTime = df.KeyTime;
                        nkf.Value = df.Value;
                        dd.KeyFrames.Add(nkf);
                    }
                    d = dd;

                }
                else if (t is ColorAnimationUsingKeyFrames)
                {
                    ColorAnimationUsingKeyFrames cc = new ColorAnimationUsingKeyFrames();
                    cc.BeginTime = (t as ColorAnimationUsingKeyFrames).BeginTime;
                    cc.Duration = (t as ColorAnimationUsingKeyFrames).Duration;
                    foreach (ColorKeyFrame cf in (t as ColorAnimationUsingKeyFrames).KeyFrames)
                    {
                        LinearColorKeyFrame nkf = new LinearColorKeyFrame();
                        nkf.KeyTime = cf.KeyTime;
                        nkf.Value = cf.Value;
                        cc.KeyFrames.Add(nkf);
                    }
                    d = cc;
                }
                else
                {
                    d = t.Clone();
                }
                // The copy targets the same element name and property path as the source, so both
                // animate the same control once started.
                Storyboard.SetTargetName(d, Storyboard.GetTargetName(t));
                Storyboard.SetTargetProperty(d, Storyboard.GetTargetProperty(t));
                Storyboard.Children.Add(d);
            }
            // The trigger settings and editor state are copied after the children, because they
            // are independent of the storyboard's content.
            Trigger = orig.Trigger;
            PropertyTrigger = orig.PropertyTrigger;
            IsExpanded = orig.IsExpanded;
            ScrollOffset = orig.ScrollOffset;
            ModelElementName = orig.ModelElementName;
            // The canvas is shared by reference between the original and the copy, not duplicated.
            TopLevelCanvas = orig.TopLevelCanvas;
            Name = orig.Name;
        }

        /// <summary>
        /// Animations are created within LabVIEW though, and loaded into a FrontPanel for subsequent modification.  Therefore this constructor
        /// does nothing.
        /// </summary>
        /// <param name="f">The animation XML to parse.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "f",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "f",
            Justification = "TODO")]
        public GenericAnimation(FrameworkElement f)
        {
            // The element argument is ignored; the result holds only an empty storyboard.
            _storyboard = new Storyboard();
        }

        /// <summary>
        /// Utiliy function to find a RotateTransform that is part of a TransformGroup, but not a transform that LabVIEW created
        /// itself.  When searching for a location to place an animation transform, we want to find one that is free within
        /// the transform group to avoid conflicts.
        /// </summary>
        /// <param name="transformType">The Type of transform to search for - e.g. RotateTransform.</param>
        /// <param name="tg">The transform group to search.</param>
        /// <param name="first">If true, find the first transform location that is appropriate, otherwise the last one.</param>
        /// <param name="newTransform">A transform to put into a new location, in case one (appropriate one) is not found.</param>
        /// <returns>A location of a transform to load</returns>
        public static int FindTransform(Type transformType, TransformGroup tg, bool first, Transform newTransform)
        {
            // need to find a RotateTransform that is part of the transform group, but not a transform that LabVIEW created, so the Angle
            // can be free to be animated
            bool found = true;
            // The returned index counts every child, matching or not, so it can be used directly
            // to index tg.Children.
            int index = 0;
            foreach (Transform t in tg.Children)
            {
                // The exact runtime type must match; a subclass of transformType is never reused.
                if (t.GetType() == transformType)
                {
                    // A transform without the flag, or with it false, is treated as someone else's
                    // and is never returned.
                    object isrot = t.GetValue(IsLVAnimationTransformProperty);
                    if (isrot != null && (bool)isrot)
                    {
                        // With first true, the first flagged match is returned. With first false,
                        // the first flagged match only clears found and the second one is
                        // returned. Example: flagged matches at 1 and 4 give 1 or 4.
                        if ((first && found) || ((!first) && (!found)))
                        {
                            return index;
                        }
                        found = false;
                    }
                }
                index++;
            }
            // The flag is set before adding so later searches recognise this transform as
            // reusable. If nothing qualified, index now equals the old child count, which is the
            // new transform's position: three children, none flagged, gives 3.
            newTransform.SetValue(IsLVAnimationTransformProperty, true);
            tg.Children.Add(newTransform);

            return index;
        }

        /// <summary>
        /// "Attached" property used to determine whether a Transform is being used by LabVIEW-created animations.
        /// </summary>
        public static readonly DependencyProperty IsLVAnimationTransformProperty = DependencyProperty.RegisterAttached("IsLVAnimationTransform", typeof(bool), typeof(GenericAnimation), null);

        /// <summary>
        /// Event to notify any observers that a property of the GenericAnimation is changing.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nothing is raised while there are no subscribers. Except Storyboard, the setters raise
        /// even when the new value equals the old one.
        /// </summary>
        private void NotifyPropertyChanged(string propname)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }

        #region Public Properties

        /// <summary>
        /// The Storyboard being used as part of this GenericAnimation.
        /// </summary>
        public Storyboard Storyboard
        {
            get { return _storyboard; }
            // Reference comparison: assigning the same storyboard raises nothing, and a new one
            // does not raise RepeatBehavior or AutoReverse changes.
            set { if (_storyboard != value) { _storyboard = value; NotifyPropertyChanged("Storyboard"); } }
        }

        /// <summary>
        /// The type of event to associate with this animation - e.g. Click.  See EventInfoEventType for list of valid events.
        /// </summary>
        public EventInfoEventType Trigger
        {
            get { return _trigger; }
            set { _trigger = value; NotifyPropertyChanged("Trigger"); }
        }

        /// <summary>
        /// If the Trigger is PropertyChanged, then the name of the property to observe for changes.
        /// </summary>
        public string PropertyTrigger
        {
            get { return _propertyTrigger; }
            set { _propertyTrigger = value; NotifyPropertyChanged("PropertyTrigger"); }
        }

        /// <summary>
        /// The name to use for this Animation.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }

        /// <summary>
        /// How many times the Storyboard should repeat - e.g. run forever? etc.
        /// </summary>
        public RepeatBehavior RepeatBehavior
        {
            get
            {
                // Reads straight from the current storyboard, so the value follows whatever
                // Storyboard is set to.
                return _storyboard.RepeatBehavior;
            }
            set
            {
                _storyboard.RepeatBehavior = value;
                NotifyPropertyChanged("RepeatBehavior");
            }
        }

        /// <summary>
        /// Should the Storyboard be run both forwards / backwards, or just the whole Storyboard forwards?
        /// </summary>
        public bool AutoReverse
        {
            get
            {
                return _storyboard.AutoReverse;
            }
            set
            {
                _storyboard.AutoReverse = value;
                NotifyPropertyChanged("AutoReverse");
            }
        }

        /// <summary>
        /// The model element that this animation is associated with.  If Trigger is VIStopped, then this ModelElementName is considered to be the
        /// name of the model element that is animated.
        /// </summary>
        public string ModelElementName
        {
            // ModelElementName raises no PropertyChanged, so bound views do not see changes.
            get
            {
                return _modelElementName;
            }
            set
            {
                _modelElementName = value;
            }
        }

        /// <summary>
        /// The Canvas that contains the FrontPanel to associate this animation with.  Used so the animation can find named controls/properties/etc.
        /// </summary>
        public Canvas TopLevelCanvas
        {
            get 
            { 
                return _topLevelCanvas; 
            } 
            // The setter raises no PropertyChanged.
            set 
            { 
                _topLevelCanvas = value; 
            }
        }

        /// <summary>
        ///  Should the animation in FrontPanel User Interface show the tree of animatable properties?
        /// </summary>
        public bool IsExpanded
        {
            get { return _isexpanded; }
            set { _isexpanded = value; NotifyPropertyChanged("IsExpanded"); }
        }

        /// <summary>
        /// internal use - used by the FrontPanel User Interface to select an animation and display its properties.
        /// </summary>
        public FrameworkElement SelectedElement { get; set; }

        /// <summary>
        /// internal use - used by the FrontPanel User Interface to remember where a scroll offset was in the Storyboard tree control.
        /// </summary>
        public double ScrollOffset { get; set; }

        #endregion

        /// <summary>
        /// Called from FrontPanelBuilder - writes storyboard XML.
        /// </summary>
        /// <param name="writer">The XML stream to write to.</param>
        /// <param name="transformCount">The global counter of transforms - updated.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "transformCount",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "writer",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#",
            Justification = "TODO")]
        public void WriteAnimation(XmlWriter writer, ref int transformCount)
        {

        }
    }
}
