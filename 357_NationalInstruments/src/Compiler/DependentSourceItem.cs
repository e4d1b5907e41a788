using System.Diagnostics;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The source that a LazyDfir depends on including its compile specification and any
    /// information about the phase.
    /// </summary>
    [DebuggerDisplay("DependentSourceItem={_envoy.Name}, CompilePhase={_compilePhase}")]
    public struct DependentSourceItem : IEquatable<DependentSourceItem>
    {
        private readonly Envoy _envoy;
        private readonly CompileSpecification _compileSpecification;
        private readonly CompilePhase _compilePhase;

        /// <summary>
        /// Constructor for a DependentSourceItem.
        /// </summary>
        public DependentSourceItem(Envoy envoy, CompileSpecification compileSpecification, CompilePhase phase)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            _envoy = envoy;
            _compileSpecification = compileSpecification;
            _compilePhase = phase;
        }

        /// <summary>
        /// The source.
        /// </summary>
        public Envoy Envoy => _envoy;

        /// <summary>
        /// The compile specification.
        /// </summary>
        public CompileSpecification CompileSpecification => _compileSpecification;

        /// <summary>
        /// The build spec.
        /// </summary>
        public BuildSpec BuildSpec => CompileSpecification.BuildSpec;

        /// <summary>
        /// The phase.
        /// </summary>
        public CompilePhase CompilePhase => _compilePhase;

        /// <summary>
        /// The envoy and compile specification of this <see cref="DependentSourceItem"/>.
        /// </summary>
        public EnvoyAndCompileSpecification EnvoyAndCompileSpecification => new EnvoyAndCompileSpecification(_envoy, _compileSpecification);

        /// <summary>
        /// This overload of compare is rotational in the sense the compile phase is ignored.
        /// </summary>
        public bool RotationalCompare(DependentSourceItem other)
        {
            // The envoy is compared by reference here, while Equals compares it through Equals,
            // and the compile phase takes no part in this comparison.
            return ReferenceEquals(Envoy, other.Envoy) && CompileSpecification == other.CompileSpecification;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // The envoy is checked for null in the constructor, but a default-constructed
                // struct still holds null, so the hash falls back to 0 for it.
                var hashCode = (_envoy != null ? _envoy.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _compileSpecification.GetHashCode();
                // The phase is mixed into the hash because Equals also compares it, so items that
                // differ only by phase usually land in different buckets.
                hashCode = (hashCode * 397) ^ (int)_compilePhase;
                return hashCode;
            }
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            return obj is DependentSourceItem && Equals((DependentSourceItem)obj);
        }

        /// <inheritdoc />
        public bool Equals(DependentSourceItem other)
        {
            return Equals(_envoy, other._envoy)
                && Equals(_compileSpecification, other._compileSpecification)
                && _compilePhase == other._compilePhase;
        }

        /// <inheritdoc />
        public static bool operator ==(DependentSourceItem item1, DependentSourceItem item2) => item1.Equals(item2);

        /// <inheritdoc />
        public static bool operator !=(DependentSourceItem item1, DependentSourceItem item2) => !(item1 == item2);

        /// <inheritdoc />
        public override string ToString()
        {
            // We're not going to use the full name here. We just want the file name if we are
            // only debugging and assume that will be mostly unique. Figuring out the US2 path
            // is more expensive and is actually undesirable to our customers.
            // FWIW: this can only be used for debugging.
            return Envoy.Name.Last;
        }
    }
}
