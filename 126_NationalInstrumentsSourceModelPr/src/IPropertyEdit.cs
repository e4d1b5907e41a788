using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Required for a <see cref="PropertyGrid"/> to know the types of property displayed.
    /// </summary>
    /// <remarks>
    /// <para>This interface is very useful for another custom editor implementation: <see cref="CategoryEditor"/>.
    /// In order to control which categories an editor may apply it must have information about the underlying
    /// items being edited. In addition, this is useful for any object which may be categorized under
    /// multiple categories.</para>
    /// <para>Types implementing this interface are specifically required to fire change notification for all
    /// changes, so this interface is also used when objects need to be synchronized, and when we want to undo or
    /// redo property changes.</para>
    /// </remarks>
    public interface IPropertyEdit : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the type of the edit type.
        /// </summary>
        Type ReflectedType { get; }

        /// <summary>
        /// Returns the collection of <see cref="PropertyEntry"/>s corresponding to the underlying type.
        /// </summary>
        IEnumerable<PropertyEntry> Properties { get; }

        /// <summary>
        /// Gives the <see cref="PropertyGrid"/> a hook to set values within the type itself.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "val", Justification = "TODO")]
        void SetPropertyValue(PropertyEntry prop, Object val);

        /// <summary>
        /// Gives the <see cref="PropertyGrid"/> a hook to get <see cref="PropertyValue"/>s within the type itself.
        /// </summary>
        PropertyValue GetPropertyValue(PropertyEntry prop);

        /// <summary>
        /// Gets the <see cref="IPropertyEditContext"/> object for this instance.
        /// </summary>
        /// <returns>
        /// Query the item for a <see cref="IPropertyEditContext"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IPropertyEditContext GetPropertyEditContext();

        /// <summary>
        /// Inserts the given item into the specified collection <paramref name="entry"/>.
        /// </summary>
        void InsertElement(PropertyEntry entry, int index, object newItem);

        /// <summary>
        /// Removes the given item from the specified collection <paramref name="entry"/>.
        /// </summary>
        void RemoveElement(PropertyEntry entry, int index);

        /// <summary>
        /// Replaces the given item from the specified collection <paramref name="entry"/>.
        /// </summary>
        void ReplaceElement(PropertyEntry entry, int index, object newItem);
    }
}
