using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Class that contains a source item and a compile specification.
    /// </summary>
    public struct EnvoyAndCompileSpecification : IEquatable<EnvoyAndCompileSpecification>
    {
        private readonly Envoy _envoy;
        private readonly CompileSpecification _compileSpecification;

        /// <summary>
        /// Constructor for an EnvoyAndCompileSpecification.
        /// </summary>
        public EnvoyAndCompileSpecification(Envoy envoy, CompileSpecification compileSpecification)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            _envoy = envoy;
            _compileSpecification = compileSpecification;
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

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // This combines the same two fields that Equals compares, with the same multiplier
                // of 397 that DependentSourceItem uses, but it leaves out the phase.
                return ((_envoy != null ? _envoy.GetHashCode() : 0) * 397) ^ (_compileSpecification != null ? _compileSpecification.GetHashCode() : 0);
            }
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            return obj is EnvoyAndCompileSpecification && Equals((EnvoyAndCompileSpecification)obj);
        }

        /// <inheritdoc />
        public bool Equals(EnvoyAndCompileSpecification other)
        {
            return Equals(_envoy, other._envoy)
                && Equals(_compileSpecification, other._compileSpecification);
        }

        /// <inheritdoc />
        public static bool operator ==(EnvoyAndCompileSpecification item1, EnvoyAndCompileSpecification item2) => item1.Equals(item2);

        /// <inheritdoc />
        public static bool operator !=(EnvoyAndCompileSpecification item1, EnvoyAndCompileSpecification item2) => !(item1 == item2);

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
