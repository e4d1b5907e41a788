using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A <see cref="DfirDependency"/> that will be computed during compilation and stored in a
    /// <see cref="ProducedJointArtifact"/> for use during the pre-deployment algorithm. Interface definition is not guaranteed to be complete until after compilation.
    /// Concrete classes should inherit from this class and implement <see cref="DfirDependency.GetDependeeName"/>,
    /// <see cref="DependencyTypeForLinkingMessage"/>, and <see cref="DfirDependency.RemapForNewDiagram"/> if they require it.
    /// </summary>
    public abstract class LinkingMessageDfirDependency : DfirDependency
    {
        /// <inheritdoc />
        protected LinkingMessageDfirDependency(DfirDependencyName dependeeName, bool mustBeDeployed)
            : base(dependeeName, mustBeDeployed)
        {
        }

        /// <summary>
        /// Specifies the dependency type as it pertains for to the out-of-context deployment algorithm. This string must match the string in the "Name" element in the VIDE.xml file corresponding to the "requires" element containing this dependency type.
        /// Example: for "variable", <see cref="NationalInstruments.Linking.TypeNames.Dependency.Global"/> would be returned.
        /// </summary>
        public abstract string DependencyTypeForLinkingMessage { get; }

        /// <summary>
        /// Any keygroups on the method(s) called to process the message
        /// </summary>
        [Obsolete("Dependency Rearchitecture", false)]
        internal virtual IEnumerable<string> MessageHandlerKeywords
        {
            get { return Enumerable.Empty<string>();}
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(base.GetHashCode(), DependencyTypeForLinkingMessage.GetHashCode()),
                MessageHandlerKeywords);
        }

        /// <inheritdoc/>
        protected override bool EqualsCore(DfirDependency other)
        {
            var c = other as LinkingMessageDfirDependency;
            return c != null
                   && base.EqualsCore(other)
                   && DependencyTypeForLinkingMessage.Equals(c.DependencyTypeForLinkingMessage)
                   && MessageHandlerKeywords.NullSafeSequenceEqual(c.MessageHandlerKeywords);
        }
    }
}
