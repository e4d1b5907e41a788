/*
 * A property-inspector control that shows the properties every inspected object has, grouped into
 * categories and narrowed by a search box, and writes edits back to those objects. Refresh copies
 * InspectedObjects into the target list, rebuilds the name box, type header and property values,
 * and BuildAvailableProperties groups the values into categories and applies the filter. A user
 * edit to a value's Value is pushed to the targets in transactions grouped by edit context. A
 * target's own change notification flows back into the matching value, while
 * _currentUpdatingProperty suppresses the echo of an edit being pushed. A refresh requested while
 * keyboard focus is inside the control is deferred until focus leaves, and a drop-down built from
 * the designer's element tree lets the user change the designer selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Divelements.SandRibbon;
using Keyboard = System.Windows.Input.Keyboard;
using MenuItem = Divelements.SandRibbon.MenuItem;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A UI control for editing the properties of objects
    /// </summary>
    public partial class PropertyEditor : UserControl
    {
        /// <summary>
        /// The DependencyProperty for InspectedObjects.
        /// </summary>
        public static readonly DependencyProperty InspectedObjectsProperty =
            DependencyProperty.Register("InspectedObjects",
                typeof(IEnumerable<IPropertyEdit>),
                typeof(PropertyEditor),
                new PropertyMetadata(
                    (sender, e) =>
                    {
                        // Forwards the change so collection-change subscriptions move from the old
                        // sequence to the new one before the view is rebuilt.
                        var editor = sender as PropertyEditor;
                        if (editor != null) editor.OnInspectedObjectsChanged(e);
                    }));

        /// <summary>
        /// Dependency Property for IconRegistry
        /// </summary>
        public static readonly DependencyProperty IconRegistryProperty =
            DependencyProperty.Register("IconRegistry",
                typeof(IPropertyEditorIconRegistry),
                typeof(PropertyEditor),
                null);

        /// <summary>
        /// Dependency Property for CategoryOrder
        /// </summary>
        public static readonly DependencyProperty CategoryOrderProperty =
            DependencyProperty.Register("CategoryOrder",
                typeof(IComparer<Category>),
                typeof(PropertyEditor),
                new PropertyMetadata(
                    (sender, e) =>
                    {
                        // Forwards the change so the category collection is recreated with the new
                        // comparer.
                        var editor = sender as PropertyEditor;
                        if (editor != null) editor.OnCategoryOrderChanged(e);
                    }));

        /// <summary>
        /// Dependency Property for PropertyContainerStyle
        /// </summary>
        public static readonly DependencyProperty PropertyContainerStyleProperty =
            DependencyProperty.Register("PropertyContainerStyle",
                typeof(Style),
                typeof(PropertyEditor),
                null);

        /// <summary>
        /// Dependency Property for CategoryEditors
        /// </summary>
        public static readonly DependencyProperty CategoryEditorsProperty =
            DependencyProperty.Register("CategoryEditors",
                typeof(CategoryEditorRegistry),
                typeof(PropertyEditor),
                null);

        #region Member Data and Properties

        /// <summary>
        /// Property Value Editor Registry, used to resolve which editors to show for each property
        /// </summary>
        [Import]
        public IPropertyValueEditorRegistry PropertyValueEditorRegistry { get; set; }

        /// <summary>
        /// Backs the name text box; OnNameChanged listens to it, so every programmatic write
        /// detaches that handler first to keep it from being sent to SetName.
        /// </summary>
        private readonly DataModel<string> _nameSource;
        /// <summary>
        /// Holds _search as one of its predicates (added in the constructor), so changing the
        /// search string and calling RunFilter re-evaluates every category.
        /// </summary>
        private readonly PropertyFilter _filter;
        private readonly SearchStringFilterPredicate _search;

        /// <summary>
        /// One value per displayable property, each subscribed to OnPropertyValuePropertyChanged;
        /// BuildAvailableProperties unsubscribes them all before clearing so discarded values can
        /// no longer push edits to targets.
        /// </summary>
        private readonly List<PropertyValue> _availablePropertyValues;
        /// <summary>
        /// A copy of InspectedObjects taken by RefreshTargetObjects; changes to the source sequence
        /// only reach it through a collection-changed Refresh.
        /// </summary>
        private readonly List<IPropertyEdit> _propertyTargets;

        /// <summary>
        /// An ordered list of all property values
        /// </summary>
        private List<PropertyValue> PropertyValues
        {
            get { return _availablePropertyValues; }
        }

        #endregion

        #region Property Values

        /// <summary>
        /// With exactly one target the target's own value is used; with several, a
        /// MultiPropertyValue wraps one per-target value each. Not reached with zero targets,
        /// because the intersection is null then and no entry is registered.
        /// </summary>
        private PropertyValue CreatePropertyValue(PropertyEntry entry)
        {
            return TargetObjects.Count == 1
                ? TargetObjects.First().GetPropertyValue(entry)
                : new MultiPropertyValue(entry, TargetObjects.Select(propertyEdit => propertyEdit.GetPropertyValue(entry)));
        }

        /// <summary>
        /// Subscribes before adding so every value in the list is already wired to push user edits.
        /// </summary>
        private void RegisterPropertyEntry(PropertyEntry entry)
        {
            var next = CreatePropertyValue(entry);
            RegisterForPropertyValuePropertyChanged(next);
            _availablePropertyValues.Add(next);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool CanDisplayProperty(PropertyEntry entry)
        {
            // A property is shown only if it is always browsable, writable and has an editor; for
            // example a browsable read-only property is dropped even when it has an editor.
            if (entry.Browsable != EditorBrowsableState.Always) return false;
            if (entry.IsReadOnly) return false;
            if (entry.PropertyValueEditor == null) return false;
            return true;
        }

        /// <summary>
        /// Builds the list of properties and categories to show
        /// </summary>
        private void BuildAvailableProperties()
        {
            // Detaching the old values first prevents a stale value from propagating an edit after
            // it leaves the list.
            foreach (var property in _availablePropertyValues)
            {
                UnregisterForPropertyValuePropertyChanged(property);
            }
            _availablePropertyValues.Clear();

            // Null when there are no targets, which leaves the list empty and makes the
            // no-properties message appear.
            var intersection = FindPropertyIntersection();
            if (intersection != null)
            {
                foreach (var entry in intersection)
                {
                    RegisterPropertyEntry(entry);
                }
            }
            // Categories must be rebuilt before filtering, since RunFilter walks _categories and
            // then updates the no-properties message.
            BuildCategories();
            RunFilter();
        }

        /// <summary>
        /// Determines if the editor needs to show a message that says no properties are available
        /// </summary>
        private void UpdateNoPropertiesText()
        {
            // The message shows and the list hides exactly when no category holds a property that
            // passes the filter, including when there are no categories at all.
            if (SomeCategoryHasVisibleProps())
            {
                _noPropertiesText.Visibility = Visibility.Collapsed;
                ValueDisplay.Visibility = Visibility.Visible;
            }
            else
            {
                _noPropertiesText.Visibility = Visibility.Visible;
                ValueDisplay.Visibility = Visibility.Collapsed;
            }
        }

        private bool SomeCategoryHasVisibleProps()
        {
            foreach (var category in _categories)
            {
                if (category.Properties.Any(prop => prop.Parent.MatchesFilter)) return true;
            }
            return false;
        }

        /// <summary>
        /// Assigns property values to the category tree
        /// </summary>
        private void BuildCategories()
        {
            // Categories are reused across rebuilds: each is first marked unused, those that
            // receive a group get fresh properties, and those left empty are removed below.
            foreach (var category in _categories)
            {
                category.MarkAllPropertiesUnused();
            }

            // Groups by category name in first-seen order; for example values in categories A, B,
            // A give two groups, A holding two values and B one.
            var propsWithCategories =
                _availablePropertyValues.GroupBy(property => property.Parent.CategoryName);
            foreach (var asGroup in propsWithCategories)
            {
                // An existing category with this name is reused so its open state and place in the
                // collection are kept.
                var category = _categories.FindCategory(asGroup.Key);
                if (category == null)
                {
                    category = CreateNewCategory(asGroup.Key);
                    _categories.Add(category);
                }

                category.SetPropeties(asGroup);
                // Category editors are attached only when a registry has been set.
                if (CategoryEditors != null)
                {
                    category.SetCategoryEditors(CategoryEditors.GetCategoryEditorsForCategory(category));
                }
            }

            // Remove empty categories, but while searching don't overwrite
            //  user's custom open state
            foreach (var category in _categories.Where(category => category.IsEmpty).ToArray())
            {
                // The ToArray snapshot above lets categories be removed from _categories inside
                // this loop. Outside a search the open state is saved so the category reopens the
                // same way if it reappears; during a search every category is forced open, so
                // saving then would overwrite the user's choice.
                if (!IsSearching)
                    _categoryNormalOpenState[category.CategoryName] = category.IsOpened;
                _categories.Remove(category);
            }
        }

        /// <summary>
        /// During a search a new category starts open to match the others; otherwise it takes the
        /// last saved state for its name, or closed if none was saved, so a category that was
        /// closed, removed and later reappears comes back closed.
        /// </summary>
        private Category CreateNewCategory(string categoryName)
        {
            var category = new Category(categoryName);
            var userOpenState = IsSearching;
            if (!IsSearching)
            {
                if (!_categoryNormalOpenState.TryGetValue(categoryName, out userOpenState))
                    userOpenState = false;
            }
            category.IsOpened = userOpenState;
            return category;
        }

        /// <summary>
        /// True for any non-empty search string.
        /// </summary>
        private bool IsSearching
        {
            get
            {
                return !string.IsNullOrEmpty(_search.SearchString);
            }
        }

        /// <summary>
        /// Per category name: written when a search starts and when a category is removed outside a
        /// search, read when a search ends and when a category is created.
        /// </summary>
        private readonly Dictionary<string, bool> _categoryNormalOpenState = new Dictionary<string, bool>();
        /// <summary>
        /// Not readonly because OnCategoryOrderChanged replaces it with a collection using a
        /// different comparer.
        /// </summary>
        private CategoryCollection _categories = new CategoryCollection();

        /// <summary>
        /// For one target its displayable entries are returned; for several, the first target's
        /// list seeds the result and each later list is intersected in, so targets with {A, B, C}
        /// and {B, C, D} give {B, C}. Intersect matches entries by their own equality, and the
        /// Where filters run lazily when the caller enumerates.
        /// </summary>
        private IEnumerable<PropertyEntry> FindPropertyIntersection()
        {
            IEnumerable<PropertyEntry> intersect = null;
            if (SingleTarget != null)
            {
                intersect = FindPropertyEditors(SingleTarget.Properties).Where(property => CanDisplayProperty(property));
            }
            else
            {
                foreach (var propertyTarget in TargetObjects)
                {
                    var props = FindPropertyEditors(propertyTarget.Properties).Where(property => CanDisplayProperty(property));

                    // The first target seeds the intersection, since intersecting with an empty
                    // start would always yield nothing.
                    intersect = intersect == null ? props : intersect.Intersect(props);
                }
            }
            return intersect;
        }

        /// <summary>
        /// Assigns an editor from the registry by property type to each entry that has none,
        /// changing the entry itself, and returns every entry; entries still without an editor are
        /// dropped later by CanDisplayProperty. Needs PropertyValueEditorRegistry to be set
        /// whenever some entry lacks an editor.
        /// </summary>
        private IEnumerable<PropertyEntry> FindPropertyEditors(IEnumerable<PropertyEntry> entries)
        {
            var attributed = new List<PropertyEntry>();
            foreach (var property in entries)
            {
                if (property.PropertyValueEditor == null)
                {
                    property.PropertyValueEditor = PropertyValueEditorRegistry.GetPropertyValueEditorForType(property.PropertyType);
                }
                attributed.Add(property);
            }
            return attributed;
        }

        /// <summary>
        /// Splits the targets into batches by edit context: the first remaining target's context is
        /// begun, PushEdits sets and removes every remaining target that context can batch, and the
        /// inner transaction commits, repeating until none remain; the outer transaction then
        /// commits. For targets T1, T2, T3 where T1 and T3 share a context, this gives the batches
        /// {T1, T3} and {T2}.
        /// </summary>
        private void PropagateValue(PropertyEntry entry, object value)
        {
            using (var transaction = new PropertyEditorTransaction())
            {
                // A copy, because PushEdits removes targets from this list as they are handled.
                var targets = new List<IPropertyEdit>(TargetObjects);
                while (targets.Count != 0)
                {
                    var target = targets.First();
                    var context = target.GetPropertyEditContext();
                    if (context != null)
                    {
                        // A context that cannot batch its own target would leave that target in
                        // the list, so PushEdits would remove nothing and this loop would never
                        // end.
                        if (!context.CanBatch(target))
                            throw new InvalidOperationException(
                                "target returned a context which it cannot handle");
                        transaction.BeginCurrent(context);
                    }
                    // Each pass must remove at least one target for the loop to finish.
                    PushEdits(entry, value, context, targets);
                    if (context != null)
                    {
                        transaction.CommitCurrent();
                    }
                }
                transaction.Commit();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void PushEdits(PropertyEntry entry, object value, IPropertyEditContext context, List<IPropertyEdit> targets)
        {
            var targetsCopy = targets.ToArray();
            foreach (var target in targetsCopy)
            {
                if (context == null) // this is kind of an edge case, but we should do something
                {
                    targets.Remove(target);
                    target.SetPropertyValue(entry, value);
                    return;
                }
                if (!context.CanBatch(target))
                    continue;
                targets.Remove(target);
                target.SetPropertyValue(entry, value);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This is a good place to catch exceptions from property sets")]
        void OnPropertyValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // We want to know when the user edits a Value, and propagate it down to the target.
            if (e.PropertyName != "Value") return;
            // The handler is attached only to values in _availablePropertyValues, so the sender is
            // one of them.
            var propertyValue = sender as PropertyValue;
            // Marks the property being pushed so OnInspectedObjectPropertyChanged ignores the
            // targets' echo of this same change.
            _currentUpdatingProperty = propertyValue.Parent.PropertyName;
            try
            {
                PropagateValue(propertyValue.Parent, propertyValue.Value);
            }
            catch (Exception)
            {
                // If any target rejects the value, the shown value is reset to what the targets
                // hold, with this handler detached so the reset is not itself propagated.
                propertyValue.PropertyChanged -= OnPropertyValuePropertyChanged;
                var mpv = propertyValue as MultiPropertyValue;
                if (mpv != null)
                {
                    // A multi-target value is reloaded from every target's current value.
                    mpv.Refresh(TargetObjects.Select(propertyEdit => propertyEdit.GetPropertyValue(mpv.Parent)));
                }
                else
                {
                    // A single-target value is overwritten with that target's current value.
                    propertyValue.Value = TargetObjects.First().GetPropertyValue(propertyValue.Parent).Value;
                }
                propertyValue.PropertyChanged += OnPropertyValuePropertyChanged;
            }
            finally
            {
                // Cleared even on failure, so later changes from the targets are not ignored.
                _currentUpdatingProperty = null;
            }
        }

        #endregion

        #region Name property 

        private void OnNameChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a single nameable target can be renamed; with several targets the box holds a
            // message and this handler does nothing.
            var nameableTarget = SingleTarget as INameable;
            if (nameableTarget != null)
            {
                // The name is set and then read back, so the box shows whatever name the target
                // ends up with; the handler is detached around the read-back so it does not call
                // SetName again.
                nameableTarget.SetName(_nameSource.Value);
                _nameSource.PropertyChanged -= OnNameChanged;
                _nameSource.Value = nameableTarget.GetName();
                _nameSource.PropertyChanged += OnNameChanged;
            }
        }

        private void UpdateNameSource()
        {
            // The handler is detached in try/finally so programmatic writes never reach SetName
            // and it is reattached even if GetName or the format throws.
            try
            {
                _nameSource.PropertyChanged -= OnNameChanged;
                var nameableTarget = SingleTarget as INameable;
                if (nameableTarget != null)
                {
                    _nameSource.Value = nameableTarget.GetName();
                }
                else
                {
                    // Empty for zero targets; otherwise the resource format gets the count, so a
                    // single target that is not nameable still gets the message with a count of 1.
                    var name = TargetObjects.Count() == 0 ? string.Empty : string.Format(CultureInfo.InvariantCulture, (string)Resources["MultiObjectMessage"], TargetObjects.Count());
                    _nameSource.Value = name;
                }
            }
            finally
            {
                _nameSource.PropertyChanged += OnNameChanged;
            }
        }

        private void UpdateObjectNameDisplay()
        {
            // Only a single nameable target gets an editable, two-way box; otherwise the box is
            // read-only and one-way so the count message cannot be typed over and sent back.
            BindingMode bindingMode;
            if (SingleTarget is INameable)
            {
                ObjectNameDisplay.IsReadOnly = false;
                bindingMode = BindingMode.TwoWay;
            }
            else
            {
                ObjectNameDisplay.IsReadOnly = true;
                bindingMode = BindingMode.OneWay;
            }
            // The binding is recreated on every Refresh because the mode can change with the
            // targets.
            var binding = new Binding("Value") { Source = _nameSource, Mode = bindingMode };
            ObjectNameDisplay.SetBinding(TextBox.TextProperty, binding);
        }

        #endregion

        /// <summary>
        /// Gets or sets the objects this <see cref="PropertyEditor"/> is showing properties for.
        /// </summary>
        public IEnumerable<IPropertyEdit> InspectedObjects
        {
            get
            {
                return (IEnumerable<IPropertyEdit>)GetValue(InspectedObjectsProperty);
            }
            set
            {
                SetValue(InspectedObjectsProperty, value);
            }
        }

        private List<IPropertyEdit> TargetObjects
        {
            get { return _propertyTargets; }
        }

        /// <summary>
        /// Tolerates null, since an inspected sequence need not raise collection-change events.
        /// </summary>
        private void RegisterForCollectionChanged(INotifyCollectionChanged ncc)
        {
            if (ncc != null)
                ncc.CollectionChanged += OnCollectionOfTargetObjectsChanged;
        }

        private void UnregisterForCollectionChanged(INotifyCollectionChanged ncc)
        {
            if (ncc != null)
                ncc.CollectionChanged -= OnCollectionOfTargetObjectsChanged;
        }

        private void RegisterForPropertyValuePropertyChanged(PropertyValue value)
        {
            value.PropertyChanged += OnPropertyValuePropertyChanged;
        }

        private void UnregisterForPropertyValuePropertyChanged(PropertyValue value)
        {
            value.PropertyChanged -= OnPropertyValuePropertyChanged;
        }

        private void OnInspectedObjectsChanged(DependencyPropertyChangedEventArgs e)
        {
            // Unhooking the old sequence first stops it from triggering refreshes after it is
            // replaced.
            UnregisterForCollectionChanged(e.OldValue as INotifyCollectionChanged);
            RegisterForCollectionChanged(e.NewValue as INotifyCollectionChanged);
            Refresh();
        }

        /// <summary>
        /// Unsubscribes from the previous targets before clearing so objects no longer inspected
        /// stop calling back; a null InspectedObjects leaves the list empty.
        /// </summary>
        private void RefreshTargetObjects()
        {
            TargetObjects.ForEach(p => p.PropertyChanged -= OnInspectedObjectPropertyChanged);
            TargetObjects.Clear();
            if (InspectedObjects != null)
                _propertyTargets.AddRange(InspectedObjects);
            TargetObjects.ForEach(p => p.PropertyChanged += OnInspectedObjectPropertyChanged);
        }

        #region Target Type Icon and Name

        private void UpdateTypeNameDisplay()
        {
            string typeDisplayString;
            var inspectedTypes = GetInspectedTypes();
            // Counts distinct reflected types, so two targets of one type and one of another give
            // 2 and the multi-type message with 2.
            var count = inspectedTypes.Count();
            if (count == 1)
            {
                typeDisplayString = inspectedTypes.First().Name;
            }
            else if (count == 0)
            {
                typeDisplayString = string.Empty;
            }
            else
            {
                typeDisplayString = string.Format(CultureInfo.InvariantCulture, (string)Resources["MultiTypeMessage"], count);
            }

            UpdateHeaderImage(inspectedTypes);

            TypeNameDisplay.Text = typeDisplayString;
        }

        private void UpdateHeaderImage(IEnumerable<Type> inspectedTypes)
        {
            // With no icon registry the header image is cleared; otherwise the default,
            // single-type or multi-type image is chosen by the same count as the text.
            ImageSource source = null;

            if (IconRegistry != null)
            {
                var count = inspectedTypes.Count();
                if (count == 0)
                {
                    source = IconRegistry.DefaultImage;
                }
                else if (count == 1)
                {
                    source = IconRegistry.GetImageForType(inspectedTypes.First());
                }
                else
                {
                    source = IconRegistry.MultiTypeImage;
                }
            }
            else
            {
                source = null;
            }
            _headerImage.Source = source;
        }

        /// <summary>
        /// Lazy, so every Count, First or Distinct on the result walks TargetObjects again.
        /// </summary>
        private IEnumerable<Type> GetInspectedTypesWithDupes()
        {
            foreach (var pe in TargetObjects)
            {
                yield return pe.ReflectedType;
            }
        }

        private IEnumerable<Type> GetInspectedTypes()
        {
            var dupesAllowed = GetInspectedTypesWithDupes();
            // Zero targets give an empty sequence; otherwise duplicates are removed while keeping
            // first-seen order.
            if (dupesAllowed.Count() == 0)
            {
                return Enumerable.Empty<Type>();
            }
            return dupesAllowed.Distinct();
        }
        #endregion

        #region Selection Stuff

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "o", Justification = "TODO")]
        public static IPropertyEdit[] GetSelectedObjects(DependencyObject o)
        {
            // Walks visual parents upward from the given element and returns a copy of the nearest
            // PropertyEditor's targets; a null start or no PropertyEditor ancestor gives an empty
            // array.
            while (o != null)
            {
                if (o is PropertyEditor)
                    return ((PropertyEditor)o).TargetObjects.ToArray();
                o = VisualTreeHelper.GetParent(o);
            }
            return new IPropertyEdit[] { };
        }

        private IPropertyEdit SingleTarget
        {
            get
            {
                // Null for zero or several targets, which the name, intersection and echo checks
                // rely on.
                if (TargetObjects.Count != 1) return null;
                return TargetObjects[0];
            }
        }

        #endregion

        /// <summary>
        /// The <see cref="IPropertyEditorIconRegistry"/> to use when getting icons to show for this editor.
        /// </summary>
        public IPropertyEditorIconRegistry IconRegistry
        {
            get
            {
                return (IPropertyEditorIconRegistry)GetValue(IconRegistryProperty);
            }
            set
            {
                SetValue(IconRegistryProperty, value);
            }
        }

        /// <summary>
        /// The order to present Categories in.
        /// </summary>
        /// <remarks>
        /// Categories are defined arbitrarily by using the <see cref="CategoryAttribute"/> on each property.
        /// </remarks>
        public IComparer<Category> CategoryOrder
        {
            get
            {
                return (IComparer<Category>)GetValue(CategoryOrderProperty);
            }
            set
            {
                SetValue(CategoryOrderProperty, value);
            }
        }

        private void OnCategoryOrderChanged(DependencyPropertyChangedEventArgs e)
        {
            var asNewComparer = e.NewValue as IComparer<Category>;
            // The existing categories are moved into the new collection so open states and
            // contents survive the reorder.
            var oldCategories = _categories;
            if (asNewComparer != null)
            {
                _categories = new CategoryCollection(asNewComparer);
            }
            else
            {
                _categories = new CategoryCollection();
            }

            _categories.AddMany(oldCategories);

            // Reassigned because the field now refers to a different collection object.
            ValueDisplay.ItemsSource = _categories;
        }

        /// <summary>
        /// The container style for property items and CategoryEditor instances.
        /// </summary>
        public Style PropertyContainerStyle
        {
            get
            {
                return (Style)GetValue(PropertyContainerStyleProperty);
            }
            set
            {
                SetValue(PropertyContainerStyleProperty, value);
            }
        }

        /// <summary>
        /// The registry used to create an instance of each CategoryEditor.
        /// </summary>
        public CategoryEditorRegistry CategoryEditors
        {
            get
            {
                return (CategoryEditorRegistry)GetValue(CategoryEditorsProperty);
            }
            set
            {
                SetValue(CategoryEditorsProperty, value);
            }
        }

        private void RunFilter()
        {
            // Applies the filter to each category, then recalculates the no-properties message
            // from the result.
            foreach (var category in _categories)
            {
                category.ApplyFilter(_filter);
            }
            UpdateNoPropertiesText();
        }

        #region Handler for keys
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in a single-line text box moves focus to the editor itself, so the box loses
            // focus and its lost-focus binding update can take place; multi-line boxes keep Enter
            // for new lines.
            if (e.Key == Key.Enter)
            {
                var source = e.OriginalSource as TextBox;
                if (source != null && !source.AcceptsReturn)
                {
                    this.Focus();
                }
            }
        }
        #endregion

        private void HandleLostFocus(object sender, RoutedEventArgs e)
        {
            // Runs the refresh that Refresh deferred while focus was inside.
            if (_refreshPendingFocusChange)
            {
                // in case something refocused us
                Verifier.Verify(!IsKeyboardFocusWithin, () => { throw new InvalidOperationException(); });
                // The flag is cleared before refreshing so this runs once per deferred request,
                // and the control is re-enabled afterwards.
                _refreshPendingFocusChange = false;
                Refresh();
                IsEnabled = true;
            }
        }

        /// <summary>
        /// Default constructor to ensure that we correctly handle RoutedEvents
        /// </summary>
        public PropertyEditor()
        {
            // Registered with handledEventsToo so Enter still reaches HandleKeyDown when a child
            // has already handled the key.
            AddHandler(KeyDownEvent, new KeyEventHandler(HandleKeyDown), true);
            InitializeComponent();
            _propertyTargets = new List<IPropertyEdit>();
            _filter = new PropertyFilter();
            _search = new SearchStringFilterPredicate();
            // Links the search predicate to the filter, so RunFilter reflects every search string
            // change.
            _filter.Predicates.Add(_search);

            _availablePropertyValues = new List<PropertyValue>();
            _nameSource = new DataModel<string>(string.Empty);
            _nameSource.PropertyChanged += OnNameChanged;

            // Relies on OnLostFocus having cleared _isKeyboardFocusWithin, so a deferred Refresh
            // now takes its normal path.
            LostFocus += HandleLostFocus;

            // Shows the initial empty collection; OnCategoryOrderChanged reassigns it when the
            // collection is replaced.
            ValueDisplay.ItemsSource = _categories;
        }

        #region Keyboard Focus Management

        /// <summary>
        /// Tracks focus through the GotFocus and LostFocus overrides; Refresh reads it to decide
        /// whether to defer.
        /// </summary>
        private bool _isKeyboardFocusWithin;
        /// <summary>
        /// Set by a deferred Refresh and consumed by HandleLostFocus.
        /// </summary>
        private bool _refreshPendingFocusChange;

        /// <summary>
        /// Raises the GotFocus event.
        /// </summary>
        /// <param name="e">A RoutedEventArgs that contains event data.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // This must be called before raising this event.
            _isKeyboardFocusWithin = true;
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Raises the LostFocus event.
        /// </summary>
        /// <param name="e">A RoutedEventArgs that contains event data.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // This must be called before raising this event.
            _isKeyboardFocusWithin = false;
            base.OnLostFocus(e);
        }

        private bool IsKeyboardFocusWithin
        {
            get { return _isKeyboardFocusWithin; }
        }
        #endregion

        #region Root Selector

        /// <summary>
        /// Name of the property PropagateValue is currently pushing, or null when no push is
        /// running.
        /// </summary>
        private string _currentUpdatingProperty;

        private FrameworkElement _selectionRoot;

        // Note: Setting this enables the selector only when the root element is editable
        internal FrameworkElement SelectionRoot
        {
            get { return _selectionRoot; }
            set
            {
                _selectionRoot = value;
                // The selector is enabled only when the root visual maps to a model element that
                // can be property-edited.
                var hasElement = _selectionRoot != null && SelectionRootElement is IPropertyEdit;
                _selector.IsEnabled = hasElement;
            }
        }

        private Element SelectionRootElement
        {
            // Null when no root is set; otherwise the model element behind the root visual.
            get { return _selectionRoot == null ? null : DesignerNodeHelpers.GetModelForVisual(_selectionRoot); }
        }

        /// <summary>
        /// With no active selection in the designer the root element counts as selected; otherwise
        /// an element is selected if any selected view maps to it. False when no root is set.
        /// </summary>
        private bool ElementIsSelected(Element e)
        {
            if (SelectionRoot != null)
            {
                var editSite = DocumentEditSite.GetEditSite(SelectionRoot);
                var selectedVisuals = editSite.UserInterface.ActiveSelection.Select(item => item.View);
                if (!selectedVisuals.Any())
                    return ReferenceEquals(e, SelectionRootElement);
                return selectedVisuals.Any(visual => ReferenceEquals(DesignerNodeHelpers.GetModelForVisual(visual), e));
            }
            return false;
        }

        /// <summary>
        /// The text is the indent plus the qualified name, or the element's string form otherwise;
        /// Tag keeps the element for OnSelectedItemActivate.
        /// </summary>
        private MenuItem BuildMenuItem(Element e, string marginString)
        {
            MenuItem item = new MenuItem();
            item.IsChecked = ElementIsSelected(e);
            var qualified = e as IQualifiedObject;
            if(qualified != null)
            {
                item.Text = marginString + qualified.Name;
            }
            else
            {
                item.Text = marginString + e;
            }
            item.Tag = e;
            return item;
        }

        /// <summary>
        /// Adds a menu item for each element that is property-editable and selectable, in
        /// pre-order; only added elements deepen the indent, so a selectable child under an
        /// unlisted panel is indented just four spaces below the listed root.
        /// </summary>
        private void PreOrderHierarchyWalk(Element e, string marginString)
        {
            if (e != null)
            {
                var viewElement = e as IViewElement;
                if (e is IPropertyEdit && viewElement != null && viewElement.Selectable)
                {
                    var item = BuildMenuItem(e, marginString);
                    item.IsTabStop = false;
                    item.Activate += OnSelectedItemActivate;
                    _selector.Items.Add(item);
                    // The extended indent lives in this call's local copy, so it reaches only this
                    // element's descendants and not its siblings.
                    marginString += "    ";
                }

                foreach (Element child in e.Children)
                {
                    PreOrderHierarchyWalk(child, marginString);
                }
            }
        }

        /// <summary>
        /// Choosing the root clears the designer selection, matching ElementIsSelected treating an
        /// empty selection as the root; any other element is selected through the designer's
        /// selection tool.
        /// </summary>
        private void OnSelectedItemActivate(object sender, ActivateEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(SelectionRoot);
            var selectionTool = SelectionTool.GetSelectionTool(editSite.UserInterface.ActiveDocumentEditor.Designer);
            if (selectionTool != null)
            {
                var element = ((FrameworkElement)sender).Tag as Element;
                if (ReferenceEquals(SelectionRootElement, element))
                {
                    selectionTool.DeselectAll();
                    return;
                }
                selectionTool.SelectItem(element, true);
            }
        }

        private void OnSelectorDropDownOpened(object sender, EventArgs e)
        {
            // Rebuilt on every opening so the list reflects the current tree and selection.
            _selector.Items.Clear();
            PreOrderHierarchyWalk(SelectionRootElement, string.Empty);
        }
        #endregion

        #region Targets collection changed

        void OnCollectionOfTargetObjectsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the inspected collection rebuilds everything, subject to focus
            // deferral.
            Refresh();
        }

        #endregion

        #region PropertyValueChanged

        void OnInspectedObjectPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // A Name change on the single target updates the name box.
            if (ReferenceEquals(sender, SingleTarget) && args.PropertyName == "Name")
            {
                UpdateNameSource();
            }
            // Skips the echo of the property this editor is pushing, so the value the user is
            // editing is not reset mid-edit.
            if (args.PropertyName != _currentUpdatingProperty)
            {
                try
                {
                    // Finds the first value with the changed name; changes to properties not
                    // displayed are ignored.
                    var property = _availablePropertyValues.FirstOrDefault(prop => prop.Parent.PropertyName == args.PropertyName);
                    if (property != null)
                    {
                        // Detached while reloading so the reload is not sent back to the targets
                        // as a new edit.
                        property.PropertyChanged -= OnPropertyValuePropertyChanged;
                        var mpv = property as MultiPropertyValue;
                        if (mpv != null)
                        {
                            mpv.Refresh(TargetObjects.Select(propertyEdit => propertyEdit.GetPropertyValue(mpv.Parent)));
                        }
                        else
                        {
                            property.Value = TargetObjects.First().GetPropertyValue(property.Parent).Value;
                        }
                        property.PropertyChanged += OnPropertyValuePropertyChanged;
                    }
                }
                catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// Refreshes the PropertyEditor.
        /// </summary>
        private void Refresh()
        {
            // While focus is inside, the rebuild is deferred and the control disabled until
            // HandleLostFocus runs it and re-enables the control.
            if (IsKeyboardFocusWithin)
            {
                _refreshPendingFocusChange = true;
                IsEnabled = false;
            }
            else
            {
                // The targets are refreshed first because the name, type header and property steps
                // all read TargetObjects.
                RefreshTargetObjects();
                UpdateNameSource();
                UpdateObjectNameDisplay();
                UpdateTypeNameDisplay();
                BuildAvailableProperties();
            }
        }
        #endregion

        #region Search Stuff

        private void OnSearchChanged(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                // The old state is read before the new string is assigned so the start and end of
                // a search can be detected.
                var oldHadText = !string.IsNullOrEmpty(_search.SearchString);
                var newHasText = !string.IsNullOrEmpty(tb.Text);

                _search.SearchString = tb.Text;
                RunFilter();

                // Open states are saved on the switch from empty to non-empty, before every
                // category is forced open below, so the saved values are the ones from before the
                // search.
                if (!oldHadText && newHasText)
                {
                    OnStartedSearching();
                }
                else if (oldHadText && !newHasText)
                {
                    // Clearing the box restores the saved states; typing further characters in an
                    // ongoing search triggers neither save nor restore.
                    OnStoppedSearching();
                }

                if (newHasText)
                {
                    // Open all categories when searching
                    _categories.ForEach(category => category.IsOpened = true);
                }
            }
        }

        // Save open state when searching
        private void OnStartedSearching()
        {
            // Overwrites saved states only for categories present now; other names keep earlier
            // values.
            foreach (var category in _categories)
            {
                _categoryNormalOpenState[category.CategoryName] = category.IsOpened;
            }
        }

        // Restore open state
        private void OnStoppedSearching()
        {
            // Categories with no saved state, such as ones created during the search, stay open.
            foreach (var category in _categories)
            {
                bool normalOpenState;
                if (_categoryNormalOpenState.TryGetValue(category.CategoryName, out normalOpenState))
                {
                    category.IsOpened = normalOpenState;
                }
            }
        }

        #endregion
    }
}
