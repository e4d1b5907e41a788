using System;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Function that gets the BuildSpecId from a BuildSpecification.
    /// </summary>
    /// <param name="buildSpec">The BuildSpecification.</param>
    /// <summary>
    /// This is the key used to uniquely identify a compiled element in the compiled code cache database.
    /// </summary>
    internal sealed class CompileCacheEntryTableKey : IEquatable<CompileCacheEntryTableKey>
    {
        /// <summary>
        /// Create a CompileCacheEntryTableKey by passing in the compile specification and a function
        /// that defines how to calculate the build spec id from the buildspec.
        /// </summary>
        /// <param name="compileSpecification">Compile specification.</param>
        /// <param name="getBuildSpecId">Function that calculates the build spec id from the compile specification.</param>
        public CompileCacheEntryTableKey(CompileSpecification compileSpecification, GetBuildSpecIdFunction getBuildSpecId)
        {
            CompileSpecification = compileSpecification;
            ExtendedQualifiedName = (ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(CompileSpecification.Name)).ToSerializedString();
            GetBuildSpecId = getBuildSpecId;
        }

        /// <summary>
        /// Create a CompileCacheEntryTableKey using a build spec id and extended qualified named.
        /// </summary>
        /// <param name="buildSpecId">Build spec id.</param>
        /// <param name="extendedQualifiedName">Extended qualified name.</param>
        public CompileCacheEntryTableKey(long buildSpecId, string extendedQualifiedName)
        {
            _buildSpecId = buildSpecId;
            ExtendedQualifiedName = extendedQualifiedName;
        }
        
        public string ExtendedQualifiedName { get; }

        private long _buildSpecId;

        private GetBuildSpecIdFunction GetBuildSpecId { get; }
        private CompileSpecification CompileSpecification { get; }

        public long BuildSpecId
        {
            get
            {
                // Zero means not yet computed: the id is fetched lazily and cached, and a result
                // of 0 is recomputed on every read.
                if (_buildSpecId == 0)
                {
                    // Only keys built from a compile specification reach here with 0; a key built
                    // from an id of 0 has no function and would fail.
                    _buildSpecId = GetBuildSpecId(CompileSpecification.BuildSpec);
                }
                return _buildSpecId;
            }
        }

        public bool Equals(CompileCacheEntryTableKey other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Reading other.BuildSpecId may call its id function, so comparing keys can compute
            // build spec ids.
            if (NonZeroBuildSpecIdEquals(other.BuildSpecId) &&
                ExtendedQualifiedName == other.ExtendedQualifiedName)
            {
                return true;
            }

            // Keys with no usable id still match when they refer to the same compile specification
            // instance.
            return NonNullCompileSpecificationsEquals(other.CompileSpecification);
        }

        private bool NonZeroBuildSpecIdEquals(long other)
        {
            return BuildSpecId != 0 && BuildSpecId == other;
        }

        private bool NonNullCompileSpecificationsEquals(CompileSpecification other)
        {
            return CompileSpecification != null && CompileSpecification == other;
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }

            return Equals(other as CompileCacheEntryTableKey);
        }

        public override int GetHashCode()
        {
            // The hash uses only the name, because equal keys may differ in build spec id
            // resolution; all equal keys share the same name string.
            return ExtendedQualifiedName.GetHashCode();
        }
    }
}
