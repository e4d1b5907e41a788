using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Generates the item containers (elements) for binding to array data.
    /// </summary>
    internal sealed class ArrayElementGenerator
    {
        /// <summary>
        /// Never null: the constructor assigns through the property setter, which rejects null.
        /// </summary>
        private IValueProvider _privateBackingFieldForProperty_ElementDefaultValueProvider;
        private DataTemplate _privateBackingFieldForProperty_ElementTemplate;

        // We attach index data to the item container for use in item container generation.
        private static readonly DependencyProperty ElementIndexProperty = DependencyProperty.RegisterAttached(
            "ElementIndex",
            typeof(ArrayElementIndex),
            typeof(ArrayElementGenerator),
            new PropertyMetadata(null));

        // We track which containers are bound to which index to allow us to re-use
        // the container in later realizations involving that index.
        private readonly Dictionary<ArrayElementIndex, ArrayElement> _elementCache = new Dictionary<ArrayElementIndex, ArrayElement>();
        // When we update an element's data in response to a data change the element raises
        // a data changed event. To prevent re-entrancy issues, we use a scoped flag indicate
        // to our event handler when we're in such an operation.
        private readonly Action<ArrayElementIndex, object> _elementDataChangeHandler;
        /// <summary>
        /// Must be created before ElementDefaultValueProvider is first assigned. The setter's
        /// change handler calls RebindDataToElements, which calls SetFlag even when the cache is
        /// empty.
        /// </summary>
        private readonly ScopedFlag _refreshingElementDataBindings;

        // Tracks elements generated within a generation session 
        private Stack<ArrayElement> _generationCache;

        /// <summary>
        /// Only a new reference triggers a rebind. Edits made in place to the same array are not
        /// picked up by SetArrayData.
        /// </summary>
        private Array _array;

        /// <summary>
        /// Gets or sets the value provider for the element default value.
        /// </summary>
        /// <value>The element default value provider.</value>
        public IValueProvider ElementDefaultValueProvider
        {
            get
            {
                return this._privateBackingFieldForProperty_ElementDefaultValueProvider;
            }

            set
            {
                // Null is rejected here, so the constructor's defaultValueProvider argument must
                // also be non-null.
                DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
                // Assigning the same provider again does nothing, and no elements are rebound.
                if (!EqualityComparer<IValueProvider>.Default.Equals(this._privateBackingFieldForProperty_ElementDefaultValueProvider, value))
                {
                    IValueProvider oldValue = this._privateBackingFieldForProperty_ElementDefaultValueProvider;
                    this._privateBackingFieldForProperty_ElementDefaultValueProvider = value;
                    // Only elements whose index is outside the array are rebound. Allocated
                    // elements keep their array values.
                    this.ElementDefaultValueProviderChanged(oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the element template.
        /// </summary>
        /// <value>The element template.</value>
        public DataTemplate ElementTemplate
        {
            get
            {
                return this._privateBackingFieldForProperty_ElementTemplate;
            }

            set
            {
                // Null is accepted and is passed to every cached element as is.
                if (!EqualityComparer<DataTemplate>.Default.Equals(this._privateBackingFieldForProperty_ElementTemplate, value))
                {
                    DataTemplate oldValue = this._privateBackingFieldForProperty_ElementTemplate;
                    this._privateBackingFieldForProperty_ElementTemplate = value;
                    this.ElementTemplateChanged(oldValue);
                }
            }
        }

        /// <summary>
        /// Returns the element index attached to the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The element index.</returns>
        private static ArrayElementIndex GetElementIndex(ArrayElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Returns null for an element that never had an index attached, or whose index was
            // cleared by Remove.
            return (ArrayElementIndex)element.GetValue(ArrayElementGenerator.ElementIndexProperty);
        }

        /// <summary>
        /// Attaches the specified index to the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The element index.</param>
        private static void SetElementIndex(ArrayElement element, ArrayElementIndex value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ArrayElementGenerator.ElementIndexProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayElementGenerator"/> class.
        /// </summary>
        /// <param name="elementDataChangeHandler">The element data change handler.</param>
        /// <param name="defaultValueProvider">The default value provider.</param>
        public ArrayElementGenerator(Action<ArrayElementIndex, object> elementDataChangeHandler, IValueProvider defaultValueProvider)
        {
            _elementDataChangeHandler = elementDataChangeHandler;
            _refreshingElementDataBindings = new ScopedFlag(this.GetType().Name + " Refreshing Element Data Bindings");
            ElementDefaultValueProvider = defaultValueProvider;
        }

        /// <summary>
        /// Clears all cached data about previous item containers and 
        /// resets the generator to its initial state.
        /// </summary>
        public void Clear()
        {
            // Takes a snapshot because Remove deletes from _elementCache. Enumerating the
            // dictionary while it changes would throw InvalidOperationException.
            ArrayElement[] elementsBoundToData = _elementCache.Values.ToArray();
            // Inside a generation session, every cleared element is also pushed onto the reuse
            // stack.
            elementsBoundToData.ForEach(Remove);
        }

        /// <summary>
        /// Sets the array that represents the list data to populate the collection.
        /// </summary>
        /// <param name="array">The array representing the items data.</param>
        public void SetArrayData(Array array)
        {
            // If the array hasn't changed, then we don't need to do anything.
            if (object.ReferenceEquals(_array, array))
            {
                return;
            }

            _array = array;
            RebindDataToElements(_elementCache.Values);
        }

        /// <summary>
        /// Returns the <see cref="ArrayElementIndex"/> associated with the generated element.
        /// </summary>
        /// <param name="generatedElement">The generated element.</param>
        /// <returns>The <see cref="ArrayElementIndex"/> or <c>ArrayElementIndex.Empty</c> if the element doesn't represent a valid array index.</returns>
        public static ArrayElementIndex IndexFromElement(UIElement generatedElement)
        {
            // Anything that is not an ArrayElement, or carries no index, maps to
            // ArrayElementIndex.Empty rather than null.
            var elementIndex = (generatedElement as ArrayElement)
                .GetValueOrDefault(e => GetElementIndex(e));
            return elementIndex ?? ArrayElementIndex.Empty;
        }

        /// <summary>
        /// Prepares the generator to start generating item containers.
        /// </summary>
        public void BeginGeneration()
        {
            // Containers removed after this call can be reused by Generate until EndGeneration.
            // Each session starts with an empty stack.
            _generationCache = new Stack<ArrayElement>();
        }

        /// <summary>
        /// Generates an item container for the specified array index.  The container will display
        /// the item data from the array.
        /// </summary>
        /// <param name="index">The array index.</param>
        /// <param name="isNewlyRealized">true if the element is newly created; otherwise, false.</param>
        /// <returns>The item container.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Matches IItemContainerGenerator virtualization pattern.")]
        public FrameworkElement Generate(ArrayElementIndex index, out bool isNewlyRealized)
        {
            ArrayElement element;

            // A cached index returns the same container without rebinding, and isNewlyRealized is
            // false.
            isNewlyRealized = !_elementCache.TryGetValue(index, out element);

            if (isNewlyRealized)
            {
                // Outside a generation session, or when nothing has been removed, a fresh
                // container is created.
                element = _generationCache != null && _generationCache.Any() ?
                    _generationCache.Pop() :
                    new ArrayElement();
                // Set on every realization because a recycled container is not in _elementCache.
                // ElementTemplateChanged never updated it, so its template may be stale.
                element.ElementTemplate = this.ElementTemplate;

                ArrayElementGenerator.SetElementIndex(element, index);
                BindDataToElement(element, index);
                // Add cannot collide here because TryGetValue just reported the index as absent.
                _elementCache.Add(index, element);
            }

            return element;
        }

        /// <summary>
        /// Removes the item container from the cache. Associates the container with the specified index.
        /// </summary>
        /// <param name="generatedElement">The generated element.</param>
        public void Remove(UIElement generatedElement)
        {
            if (generatedElement is ArrayElement element)
            {
                // Read the index before clearing it, because it is the cache key removed below.
                ArrayElementIndex index = ArrayElementGenerator.IndexFromElement(element);
                ArrayElementGenerator.SetElementIndex(element, null);
                UnbindDataFromElement(element);
                _elementCache.Remove(index);
                // Only a generation session keeps the container for reuse. Otherwise it is just
                // dropped.
                _generationCache?.IfNotNull(cache => cache.Push(element));
            }
        }

        /// <summary>
        /// Performs clean up associated with having generated a set of elements.
        /// </summary>
        public void EndGeneration()
        {
            _generationCache = null;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void ElementDefaultValueProviderChanged(IValueProvider oldValue)
        {
            // If Element.IsAllocated is false, the element is using ElementDefaultValueProvider.  To
            // pick up the change in ElementDefaultValueProvider, we need to rebind the element to its data.
            var elementsBoundToUnallocatedData = _elementCache.Values.Where(element => !element.IsAllocated);
            RebindDataToElements(elementsBoundToUnallocatedData);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void ElementTemplateChanged(DataTemplate oldValue)
        {
            // Only cached elements are updated. Recycled ones pick up the template in Generate.
            _elementCache.Values.ForEach(element => element.ElementTemplate = this.ElementTemplate);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "ElementData has same lifetime as control.")]
        private void BindDataToElement(ArrayElement element, ArrayElementIndex index)
        {
            // Yields the array entry when the index lies inside the array, otherwise a value from
            // ElementDefaultValueProvider.
            object value = index.GetDataForIndexInternal(_array, ElementDefaultValueProvider);
            bool isAllocated = index.IsIndexInArrayInternal(_array);
            var elementData = new ArrayElementDataWrapper(index, value, isAllocated);
            if (!index.IsEmpty)
            {
                // We only need to do this extra listening for non-empty item containers.
                // The container for the empty item won't ever be in edit mode, because
                // that would imply that we've already allocated that index to some data.
                elementData.PropertyChanged += OnElementDataChanged;
            }
            // UnbindDataFromElement finds the wrapper through DataContext to unsubscribe, so
            // DataContext must hold the same wrapper.
            element.DataContext = elementData;
            element.ElementData = elementData;
        }

        private void UnbindDataFromElement(ArrayElement element)
        {
            var elementData = element.DataContext as INotifyPropertyChanged;
            if (elementData != null)
            {
                // Removing a handler that was never attached, as for the empty index, is a no-op.
                elementData.PropertyChanged -= OnElementDataChanged;
            }
            element.ElementData = null;
        }

        private void RebindDataToElements(IEnumerable<ArrayElement> elements)
        {
            // While the flag is set, OnElementDataChanged ignores wrapper changes. Refreshed
            // values are therefore not reported back as user edits.
            using (_refreshingElementDataBindings.SetFlag())
            {
                foreach (var element in elements)
                {
                    ArrayElementIndex index = ArrayElementGenerator.GetElementIndex(element);
                    ArrayElementDataWrapper elementData = element.ElementData;
                    object value = index.GetDataForIndexInternal(_array, ElementDefaultValueProvider);
                    // IsAllocated is updated before Value. Both changes are raised under the flag
                    // and are not forwarded.
                    elementData.IsAllocated = index.IsIndexInArrayInternal(_array);
                    // Kept so a value the wrapper refuses can be put back.
                    object currentValue = elementData.Value;
                    try
                    {
                        elementData.Value = value;
                    }
                    catch (ArgumentException e)
                    {
                        // There are situations involving generically-types lists where it is difficult to know
                        // if a type is assignable or not.  In that case we can't call 'CanChangeType' up front.
                        // If user types are unassignable SetArrayValueForIndex will throw and we can catch 
                        // gracefully.
                        elementData.Value = currentValue;
                        // The failure is logged and the loop goes on with the remaining elements.
                        Log.Error(e);
                    }
                }
            }
        }

        private void OnElementDataChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_refreshingElementDataBindings.IsSet)
            {
                return;
            }
            // A change to IsAllocated alone is also forwarded, together with the wrapper's current
            // value.
            var isValuePropertyChanged = e.PropertyName == "Value" || e.PropertyName == "IsAllocated";
            if (isValuePropertyChanged)
            {
                // Only ArrayElementDataWrapper instances are subscribed in BindDataToElement.
                var elementData = sender.AssertType<ArrayElementDataWrapper>();
                _elementDataChangeHandler(elementData.Index, elementData.Value);
            }
        }
    }
}
