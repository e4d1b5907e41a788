using System;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// This interface is used for CollectionEdit because a property of object type can
    /// be assigned a String value, with some of the same name-tracking logic surrounding
    /// the list.  Decorating the property with this attribute solves this problem.
    /// </summary>
    public interface INameable
    {
        /// <summary>
        /// Fetches the name of the object.
        /// </summary>
        /// <returns>
        /// The name of the object.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        String GetName();

        /// <summary>
        /// Sets the name of the object.
        /// </summary>
        /// <param name="name">
        /// The new name of the object.
        /// </param>
        void SetName(String name);
    }
}
