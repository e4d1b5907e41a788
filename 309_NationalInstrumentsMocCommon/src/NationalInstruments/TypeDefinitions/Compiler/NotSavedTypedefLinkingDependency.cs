using System;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Linking dependency to indicate that a dependee's type definition is not saved.
    /// </summary>
    [DebuggerDisplay("Name = {Name}")]
    public class NotSavedTypedefLinkingDependency : LinkingMessageDfirDependency, IEquatable<NotSavedTypedefLinkingDependency>
    {
        /// <summary>
        /// This string is the persisted type key, shared with the factory attribute and the handler
        /// lookup; renaming it breaks loading of stored dependencies.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.NotSavedTypdefLinkingDependency";

        /// <summary>
        /// Initializes a new instance of the <see cref="NotSavedTypedefLinkingDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The name of the thing we depend upon.</param>
        public NotSavedTypedefLinkingDependency(DfirDependencyName dependeeName)
            : base(dependeeName, false)
        {
        }

        /// <inheritdoc />
        public override string DependencyType => DependencyTypeName;

        /// <summary>
        /// Create an instance of <see cref="NotSavedTypedefLinkingDependency"/>.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns>An instance of <see cref="NotSavedTypedefLinkingDependency"/>.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency CreateDependency(DfirDependencyCreationArguments args)
        {
            // Checks that a restored dependency was not flagged as needed at runtime.
            Log.Assert(
                1867754844U,
                !args.IsDependencyNeededAtRuntime,
                "NotSavedTypdefLinkingDependency are not needed at runtime");

            return new NotSavedTypedefLinkingDependency(args.DependeeName);
        }

        /// <summary>
        /// The type of linking dependency this is known as.
        /// </summary>
        public override string DependencyTypeForLinkingMessage
        {
            get
            {
                return DependencyTypeName;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="NotSavedTypedefLinkingDependency" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="NotSavedTypedefLinkingDependency" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="NotSavedTypedefLinkingDependency" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(NotSavedTypedefLinkingDependency other)
        {
            return this.EqualsCore(other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="NotSavedTypedefLinkingDependency" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="NotSavedTypedefLinkingDependency" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is NotSavedTypedefLinkingDependency actual
                ? this.Equals(actual)
                : false;
        }

        /// <summary>
        /// Returns the HashCode
        /// </summary>
        /// <returns> HashCode</returns>
        public override int GetHashCode()
        {
            // Equality adds no fields beyond the base, so the base hash stays consistent with
            // Equals.
            return base.GetHashCode();
        }
    }
}
