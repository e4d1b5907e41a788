using System;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A class that contains all the necessary information for creating a Dfir.
    /// </summary>
    public struct DfirCreationArguments : IEquatable<DfirCreationArguments>
    {
        private readonly CompileSpecification _compileSpecification;
        private readonly ICompilableModel _sourceModel;
        private readonly Envoy _buildSpecSource;
        private readonly ReflectionCancellationToken _reflectionCancellationToken;
        private readonly Action<DfirRoot, MocReflector, MocPlugin> _prebuildTransform;
        private readonly CompileCancellationToken _compileCancellationToken;

        /// <summary>
        /// Constructor for the package of Dfir creation arguments.
        /// </summary>
        public DfirCreationArguments(CompileSpecification compileSpecification, ICompilableModel sourceModel, Envoy buildSpecSource, ReflectionCancellationToken reflectionCancellationToken, IDfirTransform prebuildTransform, CompileCancellationToken compileCancellationToken)
        {
            // Only the build spec inside the compile specification is checked; the build spec
            // source is left unchecked, and null there means the default build spec.
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, nameof(BuildSpec));
            Verifier.VerifyArgumentIsNotNull(sourceModel, nameof(sourceModel));
            Verifier.VerifyArgumentIsNotNull(reflectionCancellationToken, nameof(reflectionCancellationToken));
            Verifier.VerifyArgumentIsNotNull(compileCancellationToken, nameof(compileCancellationToken));

            _compileSpecification = compileSpecification;
            _sourceModel = sourceModel;
            _buildSpecSource = buildSpecSource;
            _reflectionCancellationToken = reflectionCancellationToken;
            // The prebuild transform runs first and the plug-in initializes the root afterwards,
            // so initialization always sees the transformed root. If prebuildTransform is null,
            // only the initialization runs.
            _prebuildTransform = (dfirRoot, mocReflector, mocPlugin) =>
            {
                prebuildTransform?.Execute(dfirRoot, compileCancellationToken);
                mocPlugin.InitializeDfirRoot(dfirRoot, compileSpecification, sourceModel, mocReflector);
            };
            _compileCancellationToken = compileCancellationToken;
        }

        /// <summary>
        /// The build spec.
        /// </summary>
        public BuildSpec BuildSpec => _compileSpecification.BuildSpec;

        /// <summary>
        /// The compile specification.
        /// </summary>
        public CompileSpecification CompileSpecification => _compileSpecification;

        /// <summary>
        /// The source model.
        /// </summary>
        public ICompilableModel SourceModel => _sourceModel;

        /// <summary>
        /// The build spec source. null indicates that the source is the default build spec.
        /// </summary>
        public Envoy BuildSpecSource => _buildSpecSource;

        /// <summary>
        /// The reflection cancellation token.
        /// </summary>
        public ReflectionCancellationToken ReflectionCancellationToken => _reflectionCancellationToken;

        /// <summary>
        /// A method responsible to perform pre-build tasks on the Dfir root before the final build.
        /// This always includes initializing the Dfir root, and is optionally intended to apply some
        /// transformation to the source model that might affect the Dfir root.
        /// </summary>
        public Action<DfirRoot, MocReflector, MocPlugin> PrebuildTransform => _prebuildTransform;

        /// <summary>
        /// The compile cancellation token.
        /// </summary>
        public CompileCancellationToken CompileCancellationToken => _compileCancellationToken;

        /// <inheritdoc/>
        public bool Equals(DfirCreationArguments other)
        {
            unchecked
            {
                 // Because the stored delegate is a new closure from each construction, two
                 // separately built argument sets compare equal only if they share that delegate,
                 // in practice copies of one value.
                 return Equals(_compileCancellationToken, other._compileCancellationToken)
                        && Equals(_prebuildTransform, other._prebuildTransform)
                        && Equals(_reflectionCancellationToken, other._reflectionCancellationToken)
                        && Equals(_buildSpecSource, other._buildSpecSource)
                        && Equals(_sourceModel, other._sourceModel)
                        && _compileSpecification.Equals(other._compileSpecification);
            }
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            return obj is DfirCreationArguments && Equals((DfirCreationArguments)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = _compileCancellationToken?.GetHashCode() ?? 0;
                // The delegate's hash is included to match Equals, which compares the delegate as
                // well.
                hashCode = (hashCode * 397) ^ (_prebuildTransform?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (_reflectionCancellationToken?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (_buildSpecSource?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (_sourceModel?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ _compileSpecification.GetHashCode();
                return hashCode;
            }
        }

        /// <inheritdoc/>
        public static bool operator ==(DfirCreationArguments left, DfirCreationArguments right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc/>
        public static bool operator !=(DfirCreationArguments left, DfirCreationArguments right)
        {
            return !left.Equals(right);
        }
    }
}
