using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Used on component definition XML to represent a collection of guidelines.
    /// </summary>
    [CLSCompliant(true)]
    public class GuidelineCollection : FreezableCollection<Guideline>
    {
        //-----------------------------------------------------------------------------------------
        //  STATIC BUT NOT ATTACHED MEMBERS
        //-----------------------------------------------------------------------------------------
        private static GuidelineCollection _empty;

        //-----------------------------------------------------------------------------------------
        //  ATTACHED PROPERTIES
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// The framework attached property backing the VerticalGuidelines property, which abstracts dependency properties of type GuidelineCollection applied to UIElements.
        /// </summary>
        public static readonly DependencyProperty VerticalGuidelinesProperty =
            DependencyProperty.RegisterAttached("VerticalGuidelines", typeof(GuidelineCollection), typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange, OnGuidelinePropertyChanged));

        /// <summary>
        /// The framework attached property backing the HorizontalGuidelines property, which abstracts dependency properties of type GuidelineCollection applied to UIElements.
        /// </summary>
        public static readonly DependencyProperty HorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("HorizontalGuidelines", typeof(GuidelineCollection), typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange, OnGuidelinePropertyChanged));

        /// <summary>
        /// Identifies the ButtonsLocationLeftHorizontalGuidelines Dependency property which is used when measuring Buttons with Location set.
        /// </summary>
        public static readonly DependencyProperty ButtonsLocationLeftHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("ButtonsLocationLeftHorizontalGuidelines", typeof(GuidelineCollection),
                typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(),
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                    OnGuidelinePropertyChanged));

        /// <summary>
        /// Identifies the ButtonsLocationRightHorizontalGuidelines Dependency property which is used when measuring Buttons with Location set.
        /// </summary>
        public static readonly DependencyProperty ButtonsLocationRightHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("ButtonsLocationRightHorizontalGuidelines", typeof(GuidelineCollection),
                typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(),
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                    OnGuidelinePropertyChanged));

        /// <summary>
        /// Identifies the ArrayIndexEditorHiddenHorizontalGuidelines dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrayIndexEditorHiddenHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("ArrayIndexEditorHiddenHorizontalGuidelines", typeof(GuidelineCollection),
                typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(),
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                    OnGuidelinePropertyChanged));

        /// <summary>
        /// Identifies the ArrayIndexEditorShownHorizontalGuidelines dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrayIndexEditorShownHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("ArrayIndexEditorShownHorizontalGuidelines", typeof(GuidelineCollection),
                typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(),
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                    OnGuidelinePropertyChanged));

        /// <summary>
        /// Identifies the ArrayIndexEditorHiddenVerticalGuidelines dependency property which is 
        /// used when measuring ArrayIndexEditor with show mode none
        /// </summary>
        public static readonly DependencyProperty ArrayIndexEditorHiddenVerticalGuidelinesProperty =
            DependencyProperty.RegisterAttached("ArrayIndexEditorHiddenVerticalGuidelines", typeof(GuidelineCollection),
                typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(),
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                    OnGuidelinePropertyChanged));

        /// <summary>
        ///  Identifies the ArrayIndexEditorShownVerticalGuidelines dependency property which is used
        ///  when measuring ArrayIndexEditor with show mode none
        /// </summary>
        public static readonly DependencyProperty ArrayIndexEditorShownVerticalGuidelinesProperty =
            DependencyProperty.RegisterAttached("ArrayIndexEditorShownVerticalGuidelines", typeof(GuidelineCollection),
                typeof(GuidelineCollection),
                new FrameworkPropertyMetadata(new GuidelineCollection(),
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                    OnGuidelinePropertyChanged));

        /// <summary>
        /// Private attached property that holds one GuidelineMonitor per element. Every guideline
        /// property on that element shares this single monitor.
        /// </summary>
        private static readonly DependencyProperty GuidelineMonitorProperty =
            DependencyProperty.RegisterAttached("GuidelineMonitor", typeof(GuidelineMonitor), typeof(GuidelineCollection),
                new PropertyMetadata(null));

        //-----------------------------------------------------------------------------------------
        //  CONSTRUCTION
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Initializes an instance of the <see cref="T:GuidelineCollection"/> class.
        /// </summary>
        public GuidelineCollection()
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="T:GuidelineCollection"/> class using the specified element collection.
        /// </summary>
        /// <param name="guidelines">The collection whose contents are copied to this collection..</param>
        public GuidelineCollection(IEnumerable<Guideline> guidelines)
        {
            // Adds the guidelines one at a time, so each goes through the collection's normal Add
            // path. A null sequence throws here.
            foreach (Guideline g in guidelines)
            {
                Add(g);
            }
        }

        //-----------------------------------------------------------------------------------------
        //  EVENT HANDLERS
        //-----------------------------------------------------------------------------------------

        private static void OnGuidelinePropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // The monitor is created lazily the first time any guideline property on d changes,
            // then reused for all of them.
            GuidelineMonitor monitor = GetGuidelineMonitor(d);
            if (monitor == null)
            {
                monitor = new GuidelineMonitor(d);
                SetGuidelineMonitor(d, monitor);
            }

            // Detach from the old collection before attaching to the new one. Otherwise a replaced
            // collection would keep invalidating the element when it changes.
            if (e.OldValue is GuidelineCollection oldGuidelines)
            {
                monitor.DetachFromGuidelineCollection(oldGuidelines);
            }

            // A null new value only detaches, so clearing the property stops further redraws.
            if (e.NewValue is GuidelineCollection newGuidelines)
            {
                monitor.AttachToGuidelineCollection(newGuidelines);
            }
        }

        //-----------------------------------------------------------------------------------------
        //  TRANSLATING PUBLIC METHODS
        //-----------------------------------------------------------------------------------------

        private static GuidelineMonitor GetGuidelineMonitor(DependencyObject obj)
        {
            return (GuidelineMonitor)obj.GetValue(GuidelineMonitorProperty);
        }

        private static void SetGuidelineMonitor(DependencyObject obj, GuidelineMonitor value)
        {
            obj.SetValue(GuidelineMonitorProperty, value);
        }

        //-----------------------------------------------------------------------------------------
        //  PUBLIC STATIC PROPERTIES
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Gets a blank guideline array. Guaranteed to be frozen (immutable).
        /// </summary>
        /// <value>An empty guideline.</value>
        public static GuidelineCollection Empty
        {
            // Lazy creation without a lock. Two threads could each build an instance, but both are
            // empty and frozen, so either result is fine.
            get
            {
                if (_empty == null)
                {
                    _empty = new GuidelineCollection();
                    // Freezing makes the shared instance immutable. It also means the monitor
                    // never subscribes to it, because it skips frozen collections.
                    _empty.Freeze();
                }

                return _empty;
            }
        }

        //-----------------------------------------------------------------------------------------
        //  PUBLIC METHODS
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Gets the GuidelineCollection representing the vertical guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns>The GuidelineCollection representing the vertical guidelines of this target.</returns>
        public static GuidelineCollection GetVerticalGuidelines(DependencyObject target)
        {
            // Every element that has never set this property gets back the single default
            // collection from the metadata. Adding to that shared collection would affect all such
            // elements.
            return target.GetValue(VerticalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the vertical guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetVerticalGuidelines(DependencyObject target, GuidelineCollection guidelines)
        {
            target.SetValue(VerticalGuidelinesProperty, guidelines);
        }

        /// <summary>
        /// Gets the GuidelineCollection representing the horizontal guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns>A GuidelineCollection with the HorizontalGuidelines for this target.</returns>
        public static GuidelineCollection GetHorizontalGuidelines(DependencyObject target)
        {
            return target.GetValue(HorizontalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the horizontal guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetHorizontalGuidelines(DependencyObject target, GuidelineCollection guidelines)
        {
            target.SetValue(HorizontalGuidelinesProperty, guidelines);
        }

        /// <summary>
        /// Gets the <see cref="GuidelineCollection"/> representing the left <see cref="Button"/> location horizontal guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns></returns>
        public static GuidelineCollection GetButtonsLocationLeftHorizontalGuidelines(DependencyObject target)
        {
            return target.GetValue(ButtonsLocationLeftHorizontalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the left Button Location horizontal guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetButtonsLocationLeftHorizontalGuidelines(DependencyObject target, GuidelineCollection guidelines)
        {
            target.SetValue(ButtonsLocationLeftHorizontalGuidelinesProperty, guidelines);
        }

        /// <summary>
        /// Gets the <see cref="GuidelineCollection"/> representing the right <see cref="Button"/> location horizontal guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns></returns>
        public static GuidelineCollection GetButtonsLocationRightHorizontalGuidelines(DependencyObject target)
        {
            return target.GetValue(ButtonsLocationRightHorizontalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the right Button Location horizontal guidelines of this target.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetButtonsLocationRightHorizontalGuidelines(DependencyObject target, GuidelineCollection guidelines)
        {
            target.SetValue(ButtonsLocationRightHorizontalGuidelinesProperty, guidelines);
        }

        /// <summary>
        /// Gets the GuidelineCollection representing the horizontal guidelines of this target when the hidden ArrayIndexEditor is set.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns>A GuidelineCollection with the HorizontalGuidelines for this target.</returns>
        public static GuidelineCollection GetArrayIndexEditorHiddenHorizontalGuidelines(DependencyObject target)
        {
            return target.GetValue(ArrayIndexEditorHiddenHorizontalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the horizontal guidelines of this target when the hidden ArrayIndexEditor is set.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetArrayIndexEditorHiddenHorizontalGuidelines(DependencyObject target,
            GuidelineCollection guidelines)
        {
            target.SetValue(ArrayIndexEditorHiddenHorizontalGuidelinesProperty, guidelines);
        }

        /// <summary>
        /// Gets the GuidelineCollection representing the horizontal guidelines of this target when there are expanded dimensions
        /// and the ArrayIndexEditor is set to be shown.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns>A GuidelineCollection with the HorizontalGuidelines for this target.</returns>
        public static GuidelineCollection GetArrayIndexEditorShownHorizontalGuidelines(DependencyObject target)
        {
            return target.GetValue(ArrayIndexEditorShownHorizontalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the horizontal guidelines of this target when there are expanded dimensions
        /// and the ArrayIndexEditor is set to be shown.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetArrayIndexEditorShownHorizontalGuidelines(DependencyObject target,
            GuidelineCollection guidelines)
        {
            target.SetValue(ArrayIndexEditorShownHorizontalGuidelinesProperty, guidelines);
        }

        /// <summary>
        /// Gets the GuidelineCollection representing the vertical guidelines of this target when using the hidden ArrayIndexEditor.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns></returns>
        public static GuidelineCollection GetArrayIndexEditorHiddenVerticalGuidelines(DependencyObject target)
        {
            return target.GetValue(ArrayIndexEditorHiddenVerticalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the vertical guidelines of this target when using the hidden ArrayIndexEditor.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetArrayIndexEditorHiddenVerticalGuidelines(DependencyObject target,
            GuidelineCollection guidelines)
        {
            target.SetValue(ArrayIndexEditorHiddenVerticalGuidelinesProperty, guidelines);
        }

        /// <summary>
        /// Gets the GuidelineCollection representing the vertical guidelines of this target when there are expanded dimensions
        /// and the ArrayIndexEditor is set to be shown.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns></returns>
        public static GuidelineCollection GetArrayIndexEditorShownVerticalGuidelines(DependencyObject target)
        {
            return target.GetValue(ArrayIndexEditorShownVerticalGuidelinesProperty) as GuidelineCollection;
        }

        /// <summary>
        /// Sets the GuidelineCollection representing the vertical guidelines of this target when there are expanded dimensions
        /// and the ArrayIndexEditor is set to be shown.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <param name="guidelines">The value to be assigned.</param>
        public static void SetArrayIndexEditorShownVerticalGuidelines(DependencyObject target,
            GuidelineCollection guidelines)
        {
            target.SetValue(ArrayIndexEditorShownVerticalGuidelinesProperty, guidelines);
        }
    }

    /// <summary>
    /// A class to monitor a dependency object for Guideline changes.
    /// </summary>
    public class GuidelineMonitor
    {
        /// <summary>
        /// Held weakly so that a long-lived guideline collection's Changed event does not keep the
        /// element alive.
        /// </summary>
        private readonly WeakReference _target;
        private readonly EventHandler _handler;

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidelineMonitor"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        public GuidelineMonitor(DependencyObject target)
        {
            _target = new WeakReference(target);
            // A single delegate is kept so that the same instance can be removed later with -=. A
            // new lambda each time would never unsubscribe.
            _handler = (s, e) => InvalidateTarget();
        }

        private void InvalidateTarget()
        {
            // Only UIElements can be redrawn. Other dependency objects, or targets already
            // collected, are ignored.
            if (_target.IsAlive && _target.Target is UIElement frameworkElement)
            {
                // Measure, arrange and render are all invalidated, since the guidelines drive
                // layout as well as drawing.
                frameworkElement.InvalidateMeasure();
                frameworkElement.InvalidateArrange();
                frameworkElement.InvalidateVisual();
            }
        }

        /// <summary>
        /// Attaches to the changed event of the Guideline collection.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public void AttachToGuidelineCollection(GuidelineCollection collection)
        {
            // Frozen collections never raise Changed, and adding a handler to one would throw, so
            // they are skipped.
            if (!collection.IsFrozen)
            {
                collection.Changed += _handler;
            }
        }

        /// <summary>
        /// Detaches the changed event of the Guideline collection.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public void DetachFromGuidelineCollection(GuidelineCollection collection)
        {
            // Matches the attach check, so frozen collections, which were never subscribed, are
            // skipped here too.
            if (!collection.IsFrozen)
            {
                collection.Changed -= _handler;
            }
        }
    }
}
