using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Marks a type which can be instantiated to build up a list of space-delimited targets for the designer.
    /// </summary>
    public interface ICategoryEditorMetadataView
    {
        /// <summary>
        /// Returns a list of space-delimited categories for the designer.
        /// </summary>
        string TargetCategory { get; }
    }

    /// <summary>
    /// Denotes a type which can be instantiated to build up a list of UI assets for the designer.
    /// </summary>
    public interface ITypeBasedPropertyValueEditorMetadataView
    {
        /// <summary>
        /// Gets the type for which the decorated class can handle and display information.
        /// </summary>
        IEnumerable<Type> SupportedPropertyType { get; }
    }

    /// <summary>
    /// Denotes a type which can be instantiated to build up a list of UI assets for the designer.
    /// </summary>
    public interface IConditionalPropertyValueEditorMetadataView
    {
        /// <summary>
        /// Gets the type for which the decorated class can handle and display information.
        /// </summary>
        IEnumerable<Type> SupportedPropertyType { get; }
    }
}
