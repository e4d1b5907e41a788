using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class implements a user facing property that synchronizes the value with more than one underlying source.
    /// </summary>
    /// <typeparam name="T">What model this property fronts: <see cref="ISystemModelContent"/> or <see cref="ISystemDocumentContent"/>.</typeparam>
    public abstract class UserFacingProperty<T> : IUserFacingProperty<T>
    {
        private readonly List<DynamicPropertySymbol> _symbols;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFacingProperty{T}"/> class.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        protected UserFacingProperty(DynamicPropertySymbol symbol)
            : this(new[] { symbol })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFacingProperty{T}"/> class.
        /// </summary>
        /// <param name="symbols">The property symbols.</param>
        protected UserFacingProperty(IEnumerable<DynamicPropertySymbol> symbols)
        {
            // The symbols are copied once, so later changes to the passed sequence do not affect
            // matching.
            _symbols = symbols.ToList();

            // Editable by default, and every conversion starts as identity; subclasses and callers
            // replace these as needed.
            CanEdit = true;

            // The get, set, sortable-from-content and filter functions have no default and stay
            // null until assigned.
            ConvertValueFunction = x => x;
            ConvertValueBackFunction = x => x;
            ToSortableFunction = x => x;
        }

        /// <summary>
        /// Gets or sets a function to transform the underlying property value to the value to be exposed to the user.
        /// </summary>
        /// <value>
        /// The convert value function.
        /// </value>
        public Func<object, object> ConvertValueFunction { get; set; }

        /// <summary>
        /// Gets or sets a function to transform the user provided value to the value to be stored in the underlying property.
        /// </summary>
        /// <value>
        /// The convert value back function.
        /// </value>
        public Func<object, object> ConvertValueBackFunction { get; set; }

        /// <summary>
        /// Gets or sets the function to get the value from a content.
        /// </summary>
        /// <value>
        /// The function to get the value from the content.
        /// </value>
        public Func<T, object> GetValueFromContentFunction { get; set; }

        /// <summary>
        /// Gets or sets the function to set the value of the content.
        /// </summary>
        /// <value>
        /// The function to set the value of the content.
        /// </value>
        public Action<T, object> SetValueFromContentFunction { get; set; }

        /// <summary>
        /// Gets or sets the function that takes a property value and returns a sortable version of that value.
        /// </summary>
        /// <value>
        /// The function that provides a sortable value.
        /// </value>
        public Func<object, object> ToSortableFunction { get; set; }

        /// <summary>
        /// Gets or sets the get sortable value function.
        /// </summary>
        /// <value>
        /// The get sortable value function.
        /// </value>
        public Func<T, object> GetSortableValueFromContentFunction { get; set; }

        /// <summary>
        /// Gets or sets the filter function.
        /// </summary>
        /// <value>
        /// The filter function.
        /// </value>
        public Func<T, object> FilterFunction { get; set; }

        /// <summary>
        /// Gets the symbols.
        /// </summary>
        public IEnumerable<DynamicPropertySymbol> Symbols
        {
            get
            {
                return _symbols;
            }
        }

        /// <inheritdoc />
        public string PropertyName { get; set; }

        /// <inheritdoc />
        public string Label { get; set; }

        /// <inheritdoc />
        public bool CanEdit { get; set; }

        /// <summary>
        /// Checks whether the property matches the specified dynamic property symbol.
        /// </summary>
        /// <param name="symbol">The dynamic property symbol.</param>
        /// <returns>True if this represented by this symbol.</returns>
        public virtual bool MatchesSymbol(DynamicPropertySymbol symbol)
        {
            // Uses reference equality or an == overload on DynamicPropertySymbol; a null entry
            // matches a null symbol.
            return _symbols.Any(s => symbol == s);
        }
        
        /// <summary>
        /// Checks whether the property matches the specified dynamic property symbol name.
        /// </summary>
        /// <param name="symbolName">The dynamic property symbol name.</param>
        /// <returns>True if this represented by this symbol.</returns>
        public virtual bool MatchesSymbol(string symbolName)
        {
            // Null symbol entries are skipped so that matching by name does not dereference null.
            return _symbols.Any(s => s != null && symbolName == s.Name);
        }

        /// <summary>
        /// Tries to get the value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="value">The value.</param>
        /// <returns>Whether the property was able to be retrieved from the given content.</returns>
        public abstract bool TryGetValue(T content, out object value);

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The property value.</returns>
        public abstract object GetValue(T content);

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="value">The value.</param>
        public abstract void SetValue(T content, object value);

        /// <summary>
        /// Gets a sortable version of a value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>A sortable version of a value.</returns>
        public abstract object GetSortableValue(T content);

        /// <summary>
        /// Returns true if this property should be used.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>
        /// True if this property should be used.
        /// </returns>
        public abstract bool ShouldFilter(T content);
    }
}
