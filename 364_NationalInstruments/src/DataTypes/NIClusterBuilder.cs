namespace NationalInstruments.DataTypes
{
    using System.Collections.Generic;
    using System.Linq;
    using Restricted.DataTypes;

    /// <summary>
    /// Cluster Type Builder
    /// </summary>
    public class NIClusterBuilder : NIFieldContainerBuilder
    {
        /// <summary>
        /// A new cluster starts with an empty name, because the ValriTorNameBuilder constructor
        /// rejects a null name.
        /// </summary>
        internal NIClusterBuilder(ValriTorFactory factory) : base(string.Empty)
        {
            Factory = factory;
        }

        internal NIClusterBuilder(ValriTor sourceCluster) : base(sourceCluster)
        {
        }

        /// <summary>
        /// DefineField
        /// </summary>
        /// <param name="type">The Type</param> 
        /// <param name="name">The Name</param>
        /// <returns>NIFieldBuilder</returns>
        public NIFieldBuilder DefineField(ValriTor type, string name)
        {
            // The given ValriTor is wrapped so that the field always holds a builder, like the
            // overload that takes a builder.
            var attributedBuilder = new NIAttributedBuilder(type);
            // Fields in a cluster are always public, read-write and non-static.
            return DefineFieldInternal(attributedBuilder, name, NIFieldAccessPolicies.ReadWrite, NIAccessScope.Public, false);
        }

        /// <summary>
        /// DefineField
        /// </summary>
        /// <param name="typeBuilder">The TypeBuilder.</param> 
        /// <param name="name">The Name</param>
        /// <returns>NIFieldBuilder</returns>
        public NIFieldBuilder DefineField(ValriTorBuilder typeBuilder, string name)
        {
            return DefineFieldInternal(typeBuilder, name, NIFieldAccessPolicies.ReadWrite, NIAccessScope.Public, false);
        }

        /// <summary>
        /// CreateTypeInternal Method
        /// </summary>
        /// <returns>ValriTor</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            var entry = Factory.NewComposite();

            // The flag is what tells this composite apart from a class built by the same
            // NewComposite call.
            ValriTor.SetClusterFlag(entry);

            // for the backwards compatiblity
            ValriTor.SetGenericParameters(entry, ValriTor.EmptyTypeList);
            // The composite gets the same neutral generic, base-type, friend and function values a
            // class would carry, so code that reads those properties still finds them set.
            ValriTor.SetGenericTypeDefinition(entry, Factory.InitialGenericTypeDefinitionValue);
            ValriTor.SetBaseType(entry, Factory.InitialBaseTypeDefinitionValue);
            ValriTor.SetFriends(entry, ValriTor.EmptyNameList);
            ValriTor.SetFunctionNames(entry, Enumerable.Empty<string>().ToList().AsReadOnly());
            return CreateTypeInternal(entry);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
          visitor.VisitClusterBuilder(this);
        }
    }
}
