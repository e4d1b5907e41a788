/*
 * Keeps a read-only list of the Cursor objects found in CursorsSource, and lets template buttons
 * add cursors to that source or remove them from it. Setting CursorsSource goes through
 * CursorsSourceChangedShim to OnCursorsSourceChanged, which swaps in a CollectionHandler chosen by
 * the source's notification interface and rebuilds the list. Handlers for notifying sources call
 * back into SourceCollectionChanged, which patches the list from the first differing position. For
 * plain enumerables, the handler's Add and Remove update the list directly. The add and subtract
 * buttons are enabled only when the source is a growable, writable IList, and each click edits the
 * source through the current handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Displays a tabular legend of a <see cref="Graph" /> control's cursors.
    /// </summary>
    [TemplatePart(Name = "PART_SubtractElement", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_CursorDataGrid", Type = typeof(DataGrid))]
    [TemplatePart(Name = "PART_AddElement", Type = typeof(ButtonBase))]
    public class CursorLegend : Control
    {
        /// <summary>
        /// Default brushes built once in InitializeInstance; the same instances are assigned to
        /// every cursor the add button creates.
        /// </summary>
        private GradientBrush _defaultFill;
        private Brush _defaultStroke;

        /// <summary>
        /// Read-only view handed out by Cursors; it wraps _filteredCursors, so callers see its
        /// changes without being able to edit it.
        /// </summary>
        private readonly ReadOnlyNotifyingCollection<Cursor> _privateBackingFieldForProperty_Cursors;
        /// <summary>
        /// Holds only the Cursor items of the current source, in source order; it is changed by
        /// OnCursorsSourceChanged, SourceCollectionChanged and the handler's Add and Remove.
        /// </summary>
        private readonly NotifyingCollection<Cursor> _filteredCursors = new NotifyingCollection<Cursor>();

        /// <summary>
        /// Starts as the shared fallback handler, so CanAddElements and GetCursors can be called
        /// before any source is set.
        /// </summary>
        private CollectionHandler _collectionHandler = CollectionHandler.NullHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorLegend" /> class.
        /// </summary>
        public CursorLegend()
        {
            _privateBackingFieldForProperty_Cursors =
                new ReadOnlyNotifyingCollection<Cursor>(_filteredCursors);
            DefaultStyleKey = typeof(CursorLegend);
            InitializeInstance();
        }

        /// <summary>
        /// Invoked whenever the application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part is swapped by keeping the previous instance so its Click handler can be
            // removed before the new one is attached; otherwise reapplying the template would
            // leave handlers on discarded buttons.
            var oldAddElement = AddElement;
            _AddElement = GetTemplateChild("PART_AddElement") as ButtonBase;
            InitializeAddElement(oldAddElement, AddElement);
            var oldSubtractElement = SubtractElement;
            _SubtractElement = GetTemplateChild("PART_SubtractElement") as ButtonBase;
            InitializeSubtractElement(oldSubtractElement, SubtractElement);
            // The data grid gets no handler; it is only read when the subtract button is clicked,
            // to find the selected cursors.
            _CursorDataGrid = GetTemplateChild("PART_CursorDataGrid") as DataGrid;
        }


        /// <summary>
        /// Gets the collection of cursors displayed in the cursor legend.
        /// </summary>
        /// <value>The collection of cursors displayed in the cursor legend.</value>
        public ReadOnlyNotifyingCollection<Cursor> Cursors
        {
            get { return _privateBackingFieldForProperty_Cursors; }
        }


        /// <summary>
        /// Gets or sets the <see cref="System.Collections.IEnumerable"/> containing all cursors that can be displayed in this legend.
        /// </summary>
        public IEnumerable CursorsSource
        {
            get { return (IEnumerable)GetValue(CursorsSourceProperty); }
            set { SetValue(CursorsSourceProperty, value); }
        }

        /// <summary>
        /// Invoked when the <see cref="CursorsSource"/> property changes.
        /// </summary>
        /// <param name="oldSource">The old value of the <see cref="CursorsSource"/> property.</param>
        /// <param name="newSource">The new value of the <see cref="CursorsSource"/> property.</param>
        protected virtual void OnCursorsSourceChanged(object oldSource, object newSource)
        {
            // The old handler is flagged off and detached, so late events from the previous
            // source are ignored.
            _collectionHandler.Unsubscribe();
            // Create picks the handler by interface and subscribes it; a null source, or one that
            // is not IEnumerable, falls back to NullHandler.
            _collectionHandler = CollectionHandler.Create(newSource, this);

            // Both buttons follow one rule: they are enabled only when the new source is an IList
            // that is neither read-only nor fixed-size.
            var isEnabled = _collectionHandler.CanAddElements();
            AddElement.IfNotNull(b => b.IsEnabled = isEnabled);
            SubtractElement.IfNotNull(b => b.IsEnabled = isEnabled);

            // The whole list is rebuilt from the new source, with non-Cursor items dropped.
            _filteredCursors.ReplaceAll(_collectionHandler.GetCursors());
        }

        /// <summary>
        /// Brings _filteredCursors in line with sourceCursors while leaving the matching leading
        /// items in place. The first position where the lists differ by reference, or where the
        /// source has run out, starts a replacement of the whole remaining tail. For example, a
        /// list A,B,C checked against source A,D has B,C replaced by D at index 1. Checked against
        /// source A,B, the test at index 2 replaces C with nothing.
        /// </summary>
        private void SourceCollectionChanged(IList<Cursor> sourceCursors)
        {
            for (int i = 0; i < _filteredCursors.Count; i++)
            {
                // The count test comes first, so a shorter source is never indexed past its end.
                if (i == sourceCursors.Count || !ReferenceEquals(sourceCursors[i], _filteredCursors[i]))
                {
                    _filteredCursors.ReplaceRange(i, _filteredCursors.Count - i, sourceCursors.Skip(i));
                    break;
                }
            }

            // After a tail replacement the counts already match, so this runs only when no
            // mismatch was found inside the current list, such as list A,B against source A,B,C;
            // the extra source items are then appended.
            if (_filteredCursors.Count < sourceCursors.Count)
            {
                _filteredCursors.AddRange(sourceCursors.Skip(_filteredCursors.Count));
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        void InitializeAddElement(ButtonBase oldAddElement, ButtonBase newAddElement)
        {
            oldAddElement.IfNotNull(b => b.Click -= AddButton_Click);

            if (newAddElement != null)
            {
                newAddElement.Click += AddButton_Click;
                // Enabled state is also set here, not only in OnCursorsSourceChanged, because the
                // template can be applied after the source was set.
                newAddElement.IsEnabled = _collectionHandler.CanAddElements();
            }
        }
        
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        void InitializeSubtractElement(ButtonBase oldSubtractElement, ButtonBase newSubtractElement)
        {
            oldSubtractElement.IfNotNull(b => b.Click -= SubtractButton_Click);

            if (newSubtractElement != null)
            {
                newSubtractElement.Click += SubtractButton_Click;
                newSubtractElement.IsEnabled = _collectionHandler.CanAddElements();
            }
        }

        private void SubtractButton_Click(object sender, RoutedEventArgs e)
        {
            if (CursorDataGrid != null && CursorDataGrid.SelectedItems != null)
            {
                // The selection is copied first, because removing cursors from the source can
                // update the grid and its SelectedItems while they would still be iterated.
                var selectedItems = CursorDataGrid.SelectedItems.Cast<object>().ToArray();

                foreach (var cursor in selectedItems)
                {
                    // Each selected object is passed as is; the handler removes it from the source
                    // only when that source is a writable IList.
                    _collectionHandler.Remove(cursor);
                }
            }
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            // New cursors do not snap to data, and they all share the default brush instances.
            var cursor = new Cursor
                             {
                                 SnapToData = false,
                                 TargetBrush = _defaultFill,
                                 CrosshairBrush = _defaultStroke
                             };

            // Only string labels are compared; cursors whose labels are other objects or null do
            // not block a name.
            var currentCursorNames =
                Cursors.Select(cursor1 => cursor1.Label as string)//we assume the labels are strings here
                       .WhereNotNull()
                       .ToArray();

            // Candidate numbers start at Count + 1, and the range length keeps the last candidate
            // at int.MaxValue. With three cursors labeled Cursor 1, Cursor 2 and Cursor 4, the
            // search starts at 4, finds Cursor 4 taken and picks Cursor 5.
            cursor.Label =
                Enumerable.Range(Cursors.Count + 1, int.MaxValue - Cursors.Count)
                          .Select(i => string.Format(CultureInfo.CurrentCulture, "Cursor {0}", i))
                          .Where(name => !currentCursorNames.Contains(name))
                          .First();

            // The cursor reaches Cursors through the handler: by a collection event for notifying
            // sources, or by the handler's own list update for plain enumerables.
            _collectionHandler.Add(cursor);
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static CursorLegend()
        {
            // The default value is null, and every change is routed through
            // CursorsSourceChangedShim.
            CursorsSourceProperty =
                DependencyProperty.Register("CursorsSource", typeof(IEnumerable), typeof(CursorLegend),
                                            new PropertyMetadata(null, CursorsSourceChangedShim));
        }

        /// <summary>
        /// Identifies the <see cref="CursorsSourceProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CursorsSourceProperty;


        ButtonBase _AddElement;
        ButtonBase AddElement
        {
            get
            {
                return
                    _AddElement;
            }
        }


        ButtonBase _SubtractElement;
        ButtonBase SubtractElement
        {
            get
            {
                return
                    _SubtractElement;
            }
        }


        DataGrid _CursorDataGrid;
        DataGrid CursorDataGrid
        {
            get
            {
                return
                    _CursorDataGrid;
            }
        }

        /// <summary>
        /// Builds the default brushes: a radial gradient from yellow at the center to dark gray at
        /// the edge, and a solid dark gray stroke.
        /// </summary>
        void InitializeInstance()
        {
            _defaultFill = new RadialGradientBrush();
            var collection = new GradientStopCollection();
            var color = new GradientStop {Color = Colors.Yellow, Offset = 0};
            var stopColor = new GradientStop {Color = Colors.DarkGray, Offset = 1};

            collection.Add(color);
            collection.Add(stopColor);

            _defaultFill.GradientStops = collection;

            _defaultStroke = new SolidColorBrush(Colors.DarkGray);
        }

        /// <summary>
        /// Wraps one source object and hides how its changes are observed; a new instance is
        /// created for each source change, apart from the shared NullHandler fallback.
        /// </summary>
        private abstract class CollectionHandler
        {
            /// <summary>
            /// True when the source raises events that end in SourceCollectionChanged; when false,
            /// Add and Remove must update the parent's list themselves.
            /// </summary>
            protected abstract bool NotificationEnabled { get; }

            protected abstract void Subscribe();

            private bool _subscribed = true;

            protected CollectionHandler()
            {}

            /// <summary>
            /// Shared fallback over an empty source with no parent; its Subscribe does nothing.
            /// </summary>
            public static CollectionHandler NullHandler = new EnumerableCollectionHandler
                                                              {
                                                                  Source = Internal.Default<object>.EmptyArray
                                                              };

            public static CollectionHandler Create(object source, CursorLegend parent)
            {
                var handler = NullHandler;
                // INotifyCollectionChanging is tested first, so a source that implements both
                // interfaces is watched only through CollectionChanging.
                if (source is INotifyCollectionChanging)
                {
                    handler = new NotifyingCollectionHandler {Source = source, Parent = parent};
                }
                else if (source is INotifyCollectionChanged)
                {
                    handler = new NotifyCollectionHandler { Source = source, Parent = parent };
                }
                else if (source is IEnumerable)
                {
                    handler = new EnumerableCollectionHandler { Source = source, Parent = parent };
                }
                // Subscribing happens after Source and Parent are assigned, since the event path
                // reads both.
                handler.Subscribe();
                return handler;
            }

            private class NotifyingCollectionHandler : CollectionHandler
            {
                protected override bool NotificationEnabled
                {
                    get { return true; }
                }

                protected override void Subscribe()
                {
                    ((INotifyCollectionChanging)Source).CollectionChanging += SourceCollectionChanged;
                }
            }

            private class NotifyCollectionHandler : CollectionHandler
            {
                protected override bool NotificationEnabled
                {
                    get { return true; }
                }

                protected override void Subscribe()
                {
                    ((INotifyCollectionChanged)Source).CollectionChanged += SourceCollectionChanged;
                }
            }

            private class EnumerableCollectionHandler : CollectionHandler
            {
                protected override bool NotificationEnabled
                {
                    get { return false; }
                }

                protected override void Subscribe()
                {}
            }

            public void Unsubscribe()
            {
                _subscribed = false;
                var changing = Source as INotifyCollectionChanging;
                if (changing != null)
                {
                    changing.CollectionChanging -= SourceCollectionChanged;
                }
                var changed = Source as INotifyCollectionChanged;
                if (changed != null)
                {
                    changed.CollectionChanged -= SourceCollectionChanged;
                }
            }

            public bool CanAddElements()
            {
                var list = Source as IList;

                // An array passes the read-only test but is fixed-size, so it is rejected here.
                return list != null && !list.IsReadOnly && !list.IsFixedSize;
            }

            public void Add(object item)
            {
                var list = Source as IList;
                if (list != null && !list.IsReadOnly)
                {
                    list.Add(item);
                    // Without change events the parent's list would never see the new item, so it
                    // is added there directly; the non-generic IList cast lets an object be
                    // passed.
                    if (!NotificationEnabled)
                    {
                        ((IList)Parent._filteredCursors).Add(item);
                    }
                }
            }

            public void Remove(object item)
            {
                var list = Source as IList;
                if (list != null && !list.IsReadOnly)
                {
                    list.Remove(item);
                    // Mirrors the removal on the parent's list when no event will report it.
                    if (!NotificationEnabled)
                    {
                        ((IList)Parent._filteredCursors).Remove(item);
                    }
                }
            }

            public IEnumerable<Cursor> GetCursors()
            {
                // A null source yields an empty sequence, and OfType drops null entries and
                // anything that is not a Cursor.
                return (Source as IEnumerable ?? Internal.Default<object>.EmptyArray).OfType<Cursor>();
            }

            protected CursorLegend Parent { get; private set; }

            protected object Source { get; private set; }

            /// <summary>
            /// Both event kinds end here; the event arguments are ignored, and the full source is
            /// reread and handed to the parent as a snapshot array.
            /// </summary>
            protected void SourceCollectionChanged(object sender, EventArgs args)
            {
               if (_subscribed)
               {
                   Parent.SourceCollectionChanged(GetCursors().ToArray());
               }
            }
        }


        static void CursorsSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var currentInstance = (CursorLegend)d;
            e.OldValue.SafeSubpropertyChanged(currentInstance.CursorsSourceSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(currentInstance.CursorsSourceSubpropertyChanged_SL, true);
            // The casts succeed because the dependency property only holds IEnumerable values or
            // null.
            currentInstance.OnCursorsSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue);
        }

        /// <summary>
        /// Reruns the full source change with the current source as both the old and the new value,
        /// which replaces the handler and rebuilds the list.
        /// </summary>
        void CursorsSourceSubpropertyChanged_SL(object sender, EventArgs e)
        {
            var value = CursorsSource;

            OnCursorsSourceChanged(value, value);
        }
    }
}
