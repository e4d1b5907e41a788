using System;
using System.Diagnostics;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Linking dependency of a licensed component on its license definition (ComponentIRBuilder adds it). The
    /// <see cref="ComponentLicenseLinkingMessageHandler"/> reports the component's callers while the license
    /// requirements are not met.
    /// </summary>
    [DebuggerDisplay("Name = {Name}")]
    public class ComponentLicenseLinkingDependency : LinkingMessageDfirDependency, IEquatable<ComponentLicenseLinkingDependency>
    {
        /// <summary>
        /// The dependency type, shared by the factory method and the message handler.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.ComponentLicenseLinkingDependency";

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLicenseLinkingDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The name of the license definition depended upon.</param>
        public ComponentLicenseLinkingDependency(DfirDependencyName dependeeName)
            : base(dependeeName, false)
        {
        }

        /// <inheritdoc />
        public override string DependencyType => DependencyTypeName;

        /// <inheritdoc />
        public override string DependencyTypeForLinkingMessage => DependencyTypeName;

        /// <summary>
        /// Creates an instance of <see cref="ComponentLicenseLinkingDependency"/>.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns>The dependency.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency CreateDependency(DfirDependencyCreationArguments args)
        {
            return new ComponentLicenseLinkingDependency(args.DependeeName);
        }

        /// <inheritdoc />
        public bool Equals(ComponentLicenseLinkingDependency other)
        {
            return EqualsCore(other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is ComponentLicenseLinkingDependency actual && Equals(actual);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
