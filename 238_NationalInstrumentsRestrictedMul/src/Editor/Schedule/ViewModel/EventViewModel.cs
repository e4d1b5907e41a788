using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.VirtualCanvas;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel
{
   /// <summary>
   /// Display state of one event block: its timing numbers as text, its colours, and its place and
   /// size on the canvas.
   /// </summary>
   public class EventViewModel : ViewModelBase, IVirtualChild
   {
      #region Type Fields

      private int _duration;
      private int _iteration;
      private Rect _eventBounds;
      private EventView _visual;

      #endregion

      #region Properties

      public EventViewModel(int eventStartTime, int duration, string actorName, string description, int iteration,
                            Color eventColor, Color eventBorderColor, double height, int firingCount,
                            int singleFiringExecutionTime)
      {
         // Starts as a zero-size rect at the origin. Height is set from the constructor below;
         // position and length are set afterwards through the properties.
         _eventBounds = new Rect();
         _duration = duration;
         _iteration = iteration;

         // StartTime has a private setter, so the start time stays fixed after construction.
         StartTime = eventStartTime;
         ActorName = actorName;
         Description = description;
         EventColor = eventColor;
         EventBorderColor = eventBorderColor;
         EventHeight = height;
         FiringCount = firingCount;
         SingleFiringExecutionTime = singleFiringExecutionTime;
      }


      /// <summary>
      /// The name of the Actor
      /// </summary>
      public string ActorName { get; set; }

      /// <summary>
      /// The Actor Description
      /// </summary>
      public string Description { get; set; }

      /// <summary>
      /// The duration of the event
      /// </summary>
      public int Duration
      {
         get { return _duration; }
         set
         {
            _duration = value;
            OnPropertyChanged("Duration");
         }
      }

      /// <summary>
      /// The duration of the event as string
      /// </summary>
      public string DurationString
      {
         get { return _duration.ToString(CultureInfo.InvariantCulture); }
      }

      /// <summary>
      /// The color of the event
      /// </summary>
      public Color EventColor { get; set; }

      /// <summary>
      /// The border color of the event
      /// </summary>
      public Color EventBorderColor { get; set; }

      /// <summary>
      /// The solid color brush of the event's border
      /// </summary>
      public Brush EventBorderBrush
      {
         // Builds a new brush on every read, from the current EventBorderColor.
         get { return new SolidColorBrush(EventBorderColor); }
      }

      /// <summary>
      /// The height of the event
      /// </summary>
      public double EventHeight
      {
         get { return _eventBounds.Height; }
         // Changed in place on the struct field. A negative height throws ArgumentException.
         set { _eventBounds.Height = value; }
      }

      /// <summary>
      /// The length of the event
      /// </summary>
      public double EventLength
      {
         get { return _eventBounds.Width; }
         set
         {
            // Rect is a struct changed in place through the field. A negative length throws
            // ArgumentException.
            _eventBounds.Width = value;
            OnPropertyChanged("EventLength");
         }
      }

      /// <summary>
      /// The x-position of the event
      /// </summary>
      public double EventXPosition
      {
         get { return _eventBounds.X; }
         set
         {
            _eventBounds.X = value;
            OnPropertyChanged("EventXPosition");
         }
      }

      /// <summary>
      /// The y-position of the event
      /// </summary>
      public double EventYPosition
      {
         get { return _eventBounds.Y; }
         set { _eventBounds.Y = value; }
      }

      /// <summary>
      /// Visibility of FiringCountString
      /// </summary>
      public Visibility FiringCountStringVisibility
      {
         // With FiringCount 3 the "x3" label is visible. With 1 or 0 it is not.
         get { return (FiringCount > 1).ToVisibility(); }
      }

      /// <summary>
      /// The number of firings of the actor that this event represents
      /// </summary>
      public int FiringCount { get; set; }

      /// <summary>
      /// The number of firings of the actor as string, combined with the multiplication sign
      /// </summary>
      public string FiringCountString
      {
         // For FiringCount 4 this gives "x4". Invariant culture keeps the digits independent of
         // the user's locale.
         get { return "x" + FiringCount.ToString(CultureInfo.InvariantCulture); }
      }

      /// <summary>
      /// The iteration of the event
      /// </summary>
      public int Iteration
      {
         get { return _iteration; }
         set
         {
            _iteration = value;
            OnPropertyChanged("Iteration");
         }
      }

      /// <summary>
      /// The single firing execution time
      /// </summary>
      public int SingleFiringExecutionTime { get; set; }

      /// <summary>
      /// The execution time of a single firing as string
      /// </summary>
      public string SingleFiringExecutionTimeString
      {
         get { return SingleFiringExecutionTime.ToString(CultureInfo.InvariantCulture); }
      }

      /// <summary>
      /// The start time of the event
      /// </summary>
      public int StartTime { get; private set; }

      /// <summary>
      /// The start time as string
      /// </summary>
      public string StartTimeString
      {
         get { return StartTime.ToString(CultureInfo.InvariantCulture); }
      }

      #endregion

      #region IVirtualChild Implementation

      /// <summary>
      /// The Bounds of the VirtualChild
      /// </summary>
      public Rect Bounds
      {
         // Returns a copy of the struct, so callers cannot move or resize the event through it.
         get { return _eventBounds; }
      }

      /// <summary>
      /// Notify that the bounds changed.
      /// </summary>
      public event EventHandler BoundsChanged;

      /// <summary>
      /// The Visual for this VirtualChild
      /// </summary>
      public UIElement Visual
      {
         get { return _visual; }
      }

      /// <summary>
      /// Create visual for come child attached to this vo
      /// </summary>
      public UIElement CreateVisual(NationalInstruments.Design.VirtualCanvas parent)
      {
         // Builds the view once and reuses it until DisposeVisual is called. The parent argument
         // is not used.
         return _visual ?? (_visual = new EventView {DataContext = this});
      }

      /// <summary>
      /// Dispose of Visual object bound to this VirtualChild
      /// </summary>
      public void DisposeVisual()
      {
         // Only drops the reference, so the next CreateVisual builds a fresh view.
         _visual = null;
      }

      /// <summary>
      /// Performs the work of notifying that the bounds changed.
      /// </summary>
      protected virtual void OnBoundsChanged()
      {
         if (BoundsChanged != null)
         {
            BoundsChanged(this, EventArgs.Empty);
         }
      }

      #endregion
   }
}
