using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class implements a user facing property that returns a contant value when interrogated.
    /// </summary>
    public class UserFacingConstantProperty : IUserFacingProperty<ISystemModelContent>
    {
        private readonly object _constantValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFacingConstantProperty" /> class.
        /// </summary>
        /// <param name="value">The constant value.</param>
        public UserFacingConstantProperty(object value)
        {
            _constantValue = value;
        }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>
        /// The name of the property.
        /// </value>
        public string PropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        public string Label
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether this instance can edit.
        /// </summary>
        /// <value>
        ///   <c>true</c> always return false as this property can't be edited.
        /// </value>
        public bool CanEdit
        {
            get
            {
                // Always false, matching SetValue, which always throws.
                return false;
            }
        }

        /// <summary>
        /// Tries to get the value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> always.</returns>
        public bool TryGetValue(ISystemModelContent content, out object value)
        {
            // Content is ignored: every content gets the same value, and the read always succeeds,
            // even when that value is null.
            value = _constantValue;
            return true;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The constant value that this property was initialized with.</returns>
        public object GetValue(ISystemModelContent content)
        {
            return _constantValue;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="System.InvalidOperationException">Always, as this property can't be set.</exception>
        public void SetValue(ISystemModelContent content, object value)
        {
            throw new InvalidOperationException("Attempt to set a UserFacingConstantProperty.");
        }

        /// <summary>
        /// Checks whether the property matches the specified dynamic property symbol.
        /// </summary>
        /// <param name="symbol">The dynamic property symbol.</param>
        /// <returns><c>false</c> always.</returns>
        public bool MatchesSymbol(DynamicPropertySymbol symbol)
        {
            // A constant is never tied to a symbol, so symbol change lookups never find it.
            return false;
        }

        /// <summary>
        /// Checks whether the property matches the specified dynamic property symbol name.
        /// </summary>
        /// <param name="symbolName">The dynamic property symbol name.</param>
        /// <returns><c>false</c> always.</returns>
        public bool MatchesSymbol(string symbolName)
        {
            return false;
        }

        /// <summary>
        /// Gets the sortable version of the value.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The value.</returns>
        public object GetSortableValue(ISystemModelContent content)
        {
            return GetValue(content);
        }

        /// <summary>
        /// Determines whether this property should be used.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>
        /// <c>true</c> if the constant value is not a boolean OR the constant value is boolean and it is true; otherwise, <c>false</c>.
        /// </returns>
        public bool ShouldFilter(ISystemModelContent content)
        {
            // Non-boolean values, including null, give true; a boolean value gives itself, so a
            // constant false filters out.
            return !(_constantValue is bool) || (bool)_constantValue;
        }
    }
}
