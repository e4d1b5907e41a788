using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents the type of a data value reference.
    /// </summary>
    public class DataValueRefnumType : ContainerRefnumType, IEquatable<DataValueRefnumType>
    {
        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor receive this exact class rather than a base refnum
            // class.
            visitor.VisitDataValueRefnumType(this);
        }

        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor"></param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch; it must name the same visitor
            // member as the void form.
            return visitor.VisitDataValueRefnumType(this);
        }

        /// <summary>
        /// If we're an external reference.
        /// </summary>
        public bool IsExternal { get; set; }

        #region IEquatable<DataValueRefnumType> Members

        /// <summary>
        /// IEquatable<DataValueRefnumType>.Equals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(DataValueRefnumType other)
        {
            // A null argument is never equal, so x.Equals(null) returns false instead of throwing.
            if (other is null)
            {
                return false;
            }

            // Comparing an instance with itself skips the field comparison.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only IsExternal decides equality. Two instances with the same flag compare equal
            // whatever else their base classes hold.
            return this.IsExternal.Equals(other.IsExternal);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The "as" cast gives null for any other runtime type, so those objects compare
            // unequal.
            DataValueRefnumType other = obj as DataValueRefnumType;
            if (other == null)
            {
                return false;
            }

            // This hands off to the typed overload so both Equals paths stay consistent.
            return this.Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is built from the same single field that Equals compares, so equal
            // instances hash alike.
            return this.IsExternal.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator ==(DataValueRefnumType left, DataValueRefnumType right)
        {
            // Object.Equals handles the null cases before calling the virtual Equals, so this
            // operator never calls itself recursively.
            return Object.Equals(left, right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is not equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator !=(DataValueRefnumType left, DataValueRefnumType right)
        {
            // This is kept as the exact negation of the == operator above.
            return !Object.Equals(left, right);
        }
        #endregion
    }
}
