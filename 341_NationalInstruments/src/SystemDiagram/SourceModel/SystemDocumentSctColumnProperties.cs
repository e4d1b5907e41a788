using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents the SCT column properties for <see cref="SystemDocumentSctDataSource"/>.
    /// </summary>
    public struct SystemDocumentSctColumnProperties
    {
        /// <summary>
        /// Gets/Sets how the column name should be displayed.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets/Sets the tooltip text to show when hovering over the column name.
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// Gets/Sets the weight to apply to the column.
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// Gets/Sets whether or not the column in ReadOnly.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Determines if the two <see cref="SystemDocumentSctColumnProperties"/> are equal.
        /// </summary>
        /// <param name="first">First <see cref="SystemDocumentSctColumnProperties"/>.</param>
        /// <param name="second">Second <see cref="SystemDocumentSctColumnProperties"/>. </param>
        /// <returns>true if the properties are equal otherwise false.</returns>
        public static bool operator ==(SystemDocumentSctColumnProperties first, SystemDocumentSctColumnProperties second)
        {
            // Equality uses only Weight and IsReadOnly; DisplayName and ToolTip are ignored.
            return first.Equals(second);
        }

        /// <summary>
        /// Determines if the two <see cref="SystemDocumentSctColumnProperties"/> are not equal.
        /// </summary>
        /// <param name="first">First <see cref="SystemDocumentSctColumnProperties"/>.</param>
        /// <param name="second">Second <see cref="SystemDocumentSctColumnProperties"/>.</param>
        /// <returns>true if the properties are not equal otherwise false.</returns>
        public static bool operator !=(SystemDocumentSctColumnProperties first, SystemDocumentSctColumnProperties second)
        {
            // Defined through == so the two operators always agree.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether the current instance of <see cref="SystemDocumentSctColumnProperties"/> is equal to the given object.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> that has to be checked for equality.</param>
        /// <returns>True if equal, otherwise false</returns>
        public override bool Equals(object obj)
        {
            // The cast throws for a null or non-matching object instead of returning false.
            var systemDocumentSctColumnProperties = (SystemDocumentSctColumnProperties)obj;
            // Must compare the same fields that GetHashCode combines, so equal values hash alike.
            return systemDocumentSctColumnProperties.Weight.Equals(Weight) &&
                   systemDocumentSctColumnProperties.IsReadOnly == IsReadOnly;
        }

        /// <summary>
        /// Returns the hashcode for the <see cref="SystemDocumentSctColumnProperties"/>.
        /// </summary>
        /// <returns>Hashcode for the <see cref="SystemDocumentSctColumnProperties"/>.</returns>
        public override int GetHashCode()
        {
            // Only Weight and IsReadOnly are hashed, matching the fields Equals compares.
            return HashCodeHelper.CombineHashCodes(Weight.GetHashCode(),
                    IsReadOnly.GetHashCode());
        }
    }
}
