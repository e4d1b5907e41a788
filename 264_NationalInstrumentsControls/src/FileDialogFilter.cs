using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines a filter for the file dialog
    /// </summary>
    public class FileDialogFilter : IEquatable<FileDialogFilter>
    {
        /// <summary>
        /// Get or sets the filters extensions.
        /// Extensions are normally separated by semicolon.
        /// </summary>
        [TypeConverter(typeof(ExtensionListConverter))]
        public IEnumerable<string> Extensions { get; set; }
        /// <summary>
        /// Get or sets the label of the filter.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialogFilter"/> class.
        /// </summary>
        public FileDialogFilter()
            : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialogFilter"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="extensions">The extensions.</param>
        public FileDialogFilter(string label, params string[] extensions)
        {
            // A null label becomes empty, so the default constructor and a null label give filters
            // that compare equal.
            Label = label ?? String.Empty;
            // The array is copied into a new list, so later changes to the caller's array do not
            // affect the filter.
            Extensions = extensions != null ? new List<string>(extensions) : Default<string>.EmptyList;
        }

        /// <summary>
        /// Determines whether the specified <see cref="FileDialogFilter"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified <see cref="FileDialogFilter" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(FileDialogFilter other)
        {
            // The as-cast in Equals(object) sends non-filter objects here as null, which are
            // therefore unequal.
            if (other == null) { return false; }
            if (this == other) { return true; }
            // Extensions are compared in order, so the same extensions listed in a different order
            // are not equal.
            return Label == other.Label && Extensions.SequenceEqual(other.Extensions);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as FileDialogFilter);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Overflow in the hash arithmetic is meant to wrap instead of throw.
            unchecked
            {
                int extensionsHash = 0;
                if (Extensions != null)
                {
                    foreach (var extension in Extensions)
                    {
                        // The hash folds the extensions in order, matching the ordered comparison
                        // in Equals. A null entry counts as 0.
                        extensionsHash = (extensionsHash * 31) ^ (extension != null ? extension.GetHashCode() : 0);
                    }
                }
                // Both properties have public setters, so changing them after the filter is stored
                // in a hashed collection changes its hash.
                return (extensionsHash * 397) ^ (Label != null ? Label.GetHashCode() : 0);
            }
        }
    }
}
