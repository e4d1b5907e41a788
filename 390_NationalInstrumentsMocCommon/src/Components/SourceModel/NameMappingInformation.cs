namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents additional information needed when mapping binary names back to source code names which are used when generating source decorator elements.
    /// </summary>
    public struct NameMappingInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NameMappingInformation"/> struct. 
        /// </summary>
        /// <param name="matchAtNonGlobalNamespace">Whether a binary name should be matched at the non global namespace prefix if one exists.</param>
        public NameMappingInformation(bool matchAtNonGlobalNamespace)
        {
            MatchAtNonGlobalNamespace = matchAtNonGlobalNamespace;
        }

        /// <summary>
        /// Whether a binary name should be matched at the non global namespace prefix if one exists.
        /// </summary>
        public bool MatchAtNonGlobalNamespace { get; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A null argument, or any other type such as a boxed bool, fails this check and counts
            // as unequal.
            if (!(obj is NameMappingInformation))
            {
                return false;
            }

            // This unboxing cannot throw because the type check above passed.
            var other = (NameMappingInformation)obj;
            return MatchAtNonGlobalNamespace == other.MatchAtNonGlobalNamespace;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes only the field Equals compares, so equal values always hash alike; any field
            // added to Equals must be added here too.
            return MatchAtNonGlobalNamespace.GetHashCode();
        }

        /// <summary>
        /// Tests whether objects are equal.
        /// </summary>
        /// <param name="left">Specifies the object to the Left of the operator.</param>
        /// <param name="right">Specifies the object to the Right of the operator.</param>
        /// <returns>Boolean value indicating whether <paramref name="left"/> is equal to <paramref name="right"/>.</returns>
        public static bool operator ==(NameMappingInformation left, NameMappingInformation right)
        {
            // Goes through Equals(object), so the operator and Equals share one definition of
            // equality.
            return left.Equals(right);
        }

        /// <summary>
        /// Tests whether objects are not equal.
        /// </summary>
        /// <param name="left">Specifies the object to the Left of the operator.</param>
        /// <param name="right">Specifies the object to the Right of the operator.</param>
        /// <returns>Boolean value indicating whether <paramref name="left"/> is not equal to <paramref name="right"/>.</returns>
        public static bool operator !=(NameMappingInformation left, NameMappingInformation right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }
    }
}
