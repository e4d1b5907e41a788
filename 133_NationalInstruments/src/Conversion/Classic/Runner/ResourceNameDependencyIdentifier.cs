namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Identifies the grouping of all dependencies on a resource name.
    /// </summary>
    public class ResourceNameDependencyIdentifier : DependencyIdentifier
    {
        /// <summary>
        /// Two <see cref="ResourceNameDependencyIdentifier"/> are always equal.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals( object obj )
        {
            // Any two instances compare equal, so every resource-name dependency collapses into
            // one key when used in a hash set or dictionary.
            return obj is ResourceNameDependencyIdentifier;
        }

        /// <summary>
        /// All <see cref="ResourceNameDependencyIdentifier"/> have the same hash code.
        /// </summary>
        /// <returns>0</returns>
        public override int GetHashCode()
        {
            // A constant hash keeps this consistent with Equals, which treats all instances as the
            // same.
            return 0;
        }
        
        /// <summary>
        /// The operator == compares the left and right. This is the default implementation of equals.
        /// </summary>
        public static bool operator ==( ResourceNameDependencyIdentifier left, ResourceNameDependencyIdentifier right )
        {
            // Two non-null operands are always equal, and two nulls are equal too; only a null
            // paired with a non-null differs.
            return ( (object)left == null ) == ( (object)right == null );
        }

        /// <summary>
        /// The operator != uses the equals operator and negates the result. This is the default implementation of equals.
        /// </summary>
        public static bool operator !=( ResourceNameDependencyIdentifier left, ResourceNameDependencyIdentifier right )
        {
            return !( left == right );
        }
    }
}
