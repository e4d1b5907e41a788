using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Structure providing a key for <see cref="ICompilable"/> definitions.
    /// </summary>
    [Serializable]
    public struct CompilableDefinitionName : IEquatable<CompilableDefinitionName>
    {
        /// <summary>
        /// The initial empty <see cref="CompilableDefinitionName"/>.
        /// </summary>
        public static readonly CompilableDefinitionName Empty
            = new CompilableDefinitionName(QualifiedName.Empty, string.Empty);

        /// <summary>
        /// Indicates the lack of a compile component name.
        /// </summary>
        public static readonly string NoComponent = string.Empty;

        /// <summary>
        /// Initializes a new <see cref="CompilableDefinitionName"/> structure,
        /// with the specified <see cref="SourceName"/> and the parameters.
        /// </summary>
        /// <param name="sourceName">
        /// The qualified name representing the source object owning this definition.
        /// </param>
        /// <param name="owningComponentRuntimeName">
        /// Identifies the <see cref="IRuntimeComponentController"/> (e.g. feature or toolkit)
        /// which owns this definition.
        /// </param>
        public CompilableDefinitionName(
            QualifiedName sourceName,
            string? owningComponentRuntimeName) :
            this(
                sourceName,
                owningComponentRuntimeName,
                string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="CompilableDefinitionName"/> structure,
        /// with the specified <see cref="SourceName"/> and the parameters.
        /// </summary>
        /// <param name="sourceName">
        /// The qualified name representing the source object owning this definition.
        /// </param>
        /// <param name="owningComponentRuntimeName">
        /// Identifies the <see cref="IRuntimeComponentController"/> (e.g. feature or toolkit)
        /// which owns this definition.
        /// </param>
        /// <param name="subscope">
        /// If the definition has a subscope, then this value will be set.
        /// </param>
        public CompilableDefinitionName(
            QualifiedName sourceName,
            string? owningComponentRuntimeName,
            string? subscope)
        {
            SourceName = sourceName;
            // Null and empty component names are stored as empty. This keeps ToString from
            // printing null.
            OwningComponentRuntimeName = owningComponentRuntimeName ?? NoComponent;
            Subscope = subscope ?? string.Empty;
        }

        /// <summary>
        /// Creates a new <see cref="CompilableDefinitionName"/> for a sub-definition (e.g. block diagram).
        /// </summary>
        /// <param name="subDefinitionName">The name of the sub-definition.</param>
        /// <returns>A new <see cref="CompilableDefinitionName"/> for the sub-definition.</returns>
        public CompilableDefinitionName CreateSubDefinitionName(string subDefinitionName)
        {
            // If Subscope is "Diagram" and subDefinitionName is "Loop", the result is
            // "Diagram::Loop". With no subscope it is just "Loop". A null name with no subscope
            // becomes empty through the constructor.
            string subscope = string.IsNullOrEmpty(Subscope) ? subDefinitionName : Subscope + "::" + subDefinitionName;
            return new CompilableDefinitionName(SourceName, OwningComponentRuntimeName, subscope);
        }

        /// <summary>
        /// The <see cref="QualifiedName"/> representing the source object owning this definition.
        /// </summary>
        public QualifiedName SourceName { get; private set; }

        /// <summary>
        /// Gets a string indicating the runtime name of the <see cref="IRuntimeComponentController"/>
        /// which contributed the <see cref="IBuilder"/> that produced this <see cref="ICompilable"/>.
        /// </summary>
        public string OwningComponentRuntimeName { get; private set; }

        /// <summary>
        /// Gets the string associated with the subscope.
        /// </summary>
        public string Subscope { get; private set; }

        /// <summary>
        /// Indicates if the <see cref="Subscope"/> is not null or empty.
        /// </summary>
        public bool HasSubscope => !string.IsNullOrEmpty(Subscope);

        /// <summary>
        /// Returns <see langword="true"/> if empty.
        /// </summary>
        public bool IsEmpty => Equals(Empty);

        /// <inheritdoc />
        public bool Equals(CompilableDefinitionName other)
        {
            // The component names and subscopes go through StringsAreEquivalent, so null and empty
            // count as the same key. SourceName relies on QualifiedName's == operator.
            return (SourceName == other.SourceName) &&
                StringsAreEquivalent(OwningComponentRuntimeName, other.OwningComponentRuntimeName) &&
                StringsAreEquivalent(Subscope, other.Subscope);
        }

        // Determine if the two strings are equivilent. Null and empty are considered 'equivilent' to make
        // them interchangable in the cache. It is not necessary to have different strings though because
        // empty and null will produce the same compiled output and we do not want multiple cached outputs
        // for exactly the same compile.
        private static bool StringsAreEquivalent(string? one, string? two)
        {
            // Only null and empty are merged. Any other pair is compared ordinally, so "a" and "A"
            // differ.
            if (string.IsNullOrEmpty(one) && string.IsNullOrEmpty(two))
            {
                return true;
            }

            return string.Equals(one, two, StringComparison.Ordinal);
        }

        /// <inheritdoc />
        public override bool Equals([NotNullWhen(true)] object? obj)
        {
            return (obj is CompilableDefinitionName) && Equals((CompilableDefinitionName)obj);
        }

        /// <inheritdoc />
        /// <remarks>
        /// <para>
        /// Matches the behavior of <see cref="Equals(object)"/>.
        /// </para>
        /// </remarks>
        public override int GetHashCode()
        {
            // OwningComponentRuntimeName is left out of the hash. Names that differ only by
            // component share a hash, but equal names still always hash equal.
            int retVal = SourceName.GetHashCode();

            // Null and empty subscopes both skip this step, so they hash the same. This agrees
            // with StringsAreEquivalent treating them as equal.
            if (!string.IsNullOrEmpty(Subscope))
            {
                retVal = HashCodeHelper.CombineHashCodes(retVal, Subscope);
            }

            return retVal;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // If SourceName displays as "Main", Subscope is "Diagram" and the component is "Core",
            // this gives "Main:Diagram:Core". Without a subscope it gives "Main:Core".
            return $"{SourceName.ToUserVisibleString()}{GetSubscopeUservisibleString()}:{OwningComponentRuntimeName}";
        }

        /// <summary>
        /// Provides a string which <strong>might</strong> by displayed to the end user has some meaningful
        /// representation to them.
        /// </summary>
        /// <returns>A non-empty indication (if fully defined).</returns>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Stable API.")]
        public string ToNameDisplayString()
        {
            string retVal = SourceName.ToUserVisibleString();

            if (HasSubscope)
            {
                // Unlike ToString, this joins with "::" and omits the component, so the same name
                // displays as "Main::Diagram".
                return retVal + "::" + Subscope;
            }

            return retVal;
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <seealso cref="Equals(CompilableDefinitionName)"/>
        public static bool operator ==(CompilableDefinitionName x, CompilableDefinitionName y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <seealso cref="Equals(CompilableDefinitionName)"/>
        public static bool operator !=(CompilableDefinitionName x, CompilableDefinitionName y)
        {
            return !x.Equals(y);
        }

        private object GetSubscopeUservisibleString()
        {
            if (string.IsNullOrEmpty(Subscope))
            {
                return string.Empty;
            }
            else
            {
                // The leading colon is added only when a subscope exists, so ToString never prints
                // an empty segment.
                return ":" + Subscope;
            }
        }
    }
}
