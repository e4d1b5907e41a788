using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MultiTargetTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Identity class for retrieving a <see cref="TargetCompiler"/>.
    /// </summary>
    public class TargetCompilerIdentity
    {
        /// <summary>
        /// Gets the envoy identifier.
        /// </summary>
        internal ContentId EnvoyIdentifier { get; }

        /// <summary>
        /// Gets the target name.
        /// </summary>
        internal NationalInstruments.Core.QualifiedName TargetName { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="TargetCompilerIdentity"/>.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        public TargetCompilerIdentity(Envoy associatedEnvoy) : this(associatedEnvoy.Identifier, associatedEnvoy.MakeAbsoluteQualifiedName())
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="TargetCompilerIdentity"/>.
        /// </summary>
        /// <param name="envoyIdentifier">The envoy identifier.</param>
        /// <param name="targetName">The target name.</param>
        public TargetCompilerIdentity(ContentId envoyIdentifier, NationalInstruments.Core.QualifiedName targetName)
        {
            // Both parts take part in equality and hashing, so they must not change once the
            // identity is used as a key.
            EnvoyIdentifier = envoyIdentifier;
            TargetName = targetName;
        }

        /// <summary>
        /// Determines whether the specified <see cref="TargetCompilerIdentity"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if this instance equals the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(TargetCompilerIdentity other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // An identity matches only when both the envoy identifier and the target name match;
            // the same envoy under another name is a different identity.
            return EnvoyIdentifier.Equals(other.EnvoyIdentifier) && TargetName.Equals(other.TargetName);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if this instance equals the specified value; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type comparison keeps equality symmetric if a subclass is ever compared with a
            // base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TargetCompilerIdentity)obj);
        }

        /// <summary>
        /// Returns the hashcode for this object.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal identities always hash alike.
            return NationalInstruments.Core.HashCodeHelper.CombineHashCodes(EnvoyIdentifier.GetHashCode(), TargetName.GetHashCode());
        }
    }

    internal sealed class TargetCompilerLookupService : EnvoyService, ITargetCompilerLookup
    {
        public TargetCompiler GetTargetCompilerByIdentity(TargetCompilerIdentity identity)
        {
            // While the project is closing, no compiler is handed out and callers get null.
            if (Project.IsClosing)
            {
                return null;
            }
            // The multi-target compiler is looked up by name alone and never through the envoy
            // dictionary.
            if (identity.TargetName == MultiTargetCompiler.MultiTargetCompilerName)
            {
                return Project.GetMultiTargetCompiler();
            }
            Content envoyWithIdentifier;
            var transactionRecruiter = Project.TransactionRecruiter;
            // The identifier dictionary and the envoy's services are read under the model read
            // lock so the model cannot change during the lookup.
            using (Project.AcquireModelReadLock())
            {
                if (transactionRecruiter.IdentifierDictionary.TryGetValue(identity.EnvoyIdentifier, out envoyWithIdentifier))
                {
                    // Takes the first compiler service that the envoy inherits; if there is none,
                    // reading Compiler fails.
                    var compiler = ((Envoy)envoyWithIdentifier).QueryInheritedService<ITargetCompilerServices>().FirstOrDefault().Compiler;
                    // The envoy can be found while its compiler now answers to another identity,
                    // for example after the target is renamed; a stale identity then yields null
                    // rather than the wrong compiler.
                    if (!compiler.TargetCompilerIdentity.Equals(identity))
                    {
                        return null;
                    }
                    return compiler;
                }
            }
            return null;
        }
    }
}
