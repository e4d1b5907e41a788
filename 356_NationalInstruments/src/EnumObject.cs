using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// Represents an object constructed from one or more enumerations.
    /// </summary>
    [Serializable]
    public abstract partial class EnumObject : IComparable
    {
        private const string LogCategory = "EnumObject";

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumObject"/> class.
        /// </summary>
        protected EnumObject()
        {
        }

        /// <summary>
        /// Gets the underlying type of an <see cref="EnumObject"/> derived type.
        /// </summary>
        /// <value>
        /// The underlying type of an <see cref="EnumObject"/> derived type, or <see langword="null"/> if the type does not patially inherit from an <see cref="EnumObject"/>.
        /// </value>
        public abstract Type UnderlyingType
        {
            get;
        }

        private Type SafeUnderlyingType
        {
            get
            {
                // A null UnderlyingType falls back to the runtime type, so Name, CompareTo and
                // Equals never dereference null.
                return this.UnderlyingType ?? this.GetType();
            }
        }

        /// <summary>
        /// Gets a name suitable for identification of the derived type in a list of enumerated <see cref="EnumObject"/> objects.
        /// </summary>
        /// <value>
        /// A name suitable for identification of the derived type in a list of enumerated <see cref="EnumObject"/> objects.
        /// </value>
        /// <remarks>
        /// <para>
        /// <see cref="Name"/> is used by the <see cref="ToString"/> method to return a string representation of the object.
        /// It may include any  string as long as it does not contain a colon ":" or a comma ",". If the derived type is used with a type converter, then
        /// the type converter may impose even more restrictions to the name.
        /// </para>
        /// <para>
        /// <note type="inheritinfo">
        /// <see cref="Name"/> must be unique for a single type.
        /// </note>
        /// </para>
        /// </remarks>
        public virtual string Name
        {
            get
            {
                // The default name is the type name, so every instance of a derived type that does
                // not override Name shares one name.
                return this.SafeUnderlyingType.Name;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object..
        /// </returns>
        /// <remarks>
        /// <note type="inheritinfo">
        /// This method returns a string equal to <see cref="Name" />.
        /// </note>
        /// </remarks>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <param name="obj">Instance of <see cref="EnumObject" /> to compare with this instance.</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and the <paramref name="obj" /> parameter.
        /// </returns>
        /// <remarks>
        /// <para>
        /// Comparison is based on base type, name, and parameter values.
        /// </para>
        /// </remarks>
        public int CompareTo(object obj)
        {
            // Null is allowed and sorts lowest; any other non-EnumObject argument throws instead
            // of comparing unequal.
            if (obj != null && !(obj is EnumObject))
            {
                throw ExceptionBuilder.ObjectMustBeEnumObject("obj");
            }

            EnumObject other = (EnumObject)obj;
            int result;
            if (other == null)
            {
                // "this" is greater
                result = 1;
            }
            else if (this.UnderlyingType != other.UnderlyingType)
            {
                // compare based on underlying types
                result = string.CompareOrdinal(SafeUnderlyingType.FullName, other.SafeUnderlyingType.FullName);
            }
            else
            {
                // compare based on names
                result = string.CompareOrdinal(Name, other.Name);
            }

            // compare based on parameter type values
            if (result == 0)
            {
                // Parameters only break ties; a type or name difference decides the order first.
                result = CompareParameters(other);
            }

            // The result is normalized to -1, 0 or 1, whatever range CompareParameters returns.
            int sign = Math.Sign(result);
            return sign;
        }

        /// <summary>
        /// Compares two parameter collections.
        /// </summary>
        /// <param name="other">The other <see cref="EnumObject"/> to compare parameters with.</param>
        /// <returns>Zero if <see langword="this"/> equals <paramref name="other"/>, etc.</returns>
        /// <remarks>
        /// <para>
        /// This method is called by <see cref="CompareTo"/>.
        /// </para>
        /// </remarks>
        protected virtual int CompareParameters(EnumObject other)
        {
            return 0;
        }

        /// <summary>
        /// Returns whether this instance and a specified <see cref="EnumObject"/> represent the same value.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        /// <returns>
        /// <see langword="true" /> if <paramref name="obj" /> represents the same value as this instance; otherwise, <see langword="false" />.
        /// </returns>
        /// <remarks>
        /// <para>
        /// This is not an actual <see cref="object"/> equality comparison in terms of reference equality. In fact, if the underlying
        /// types are not inherited from <see cref="EnumObject"/>, but they do represent the same value, this method returns <see langword="true"/>.
        /// </para>
        /// <para>
        /// Equality is based on base type, name, and parameter values.
        /// </para>
        /// </remarks>
        public override bool Equals(object obj)
        {
            // A non-EnumObject argument becomes null here and compares as greater, so Equals
            // returns false for it without throwing.
            int result = this.CompareTo(obj as EnumObject);
            // When Name is the default type name it cannot tell instances apart, so equality falls
            // back to reference identity. ReferenceEquals holds for the default getter because it
            // returns the same string object both times.
            if (result == 0 && ReferenceEquals(Name, this.SafeUnderlyingType.Name))
            {
                result = ReferenceEquals(this, obj) ? 0 : 1;
            }

            return result == 0;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing the ToString text keeps equal values in one bucket as long as ToString stays
            // equal to Name.
            return EqualityComparer<string>.Default.GetHashCode(this.ToString());
        }
    }
}
