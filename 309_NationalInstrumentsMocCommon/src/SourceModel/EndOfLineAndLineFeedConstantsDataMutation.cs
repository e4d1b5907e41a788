namespace NationalInstruments.MocCommon.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.ExecutionFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Mutation to persist data for End of Line and Line Feed Constants.
    /// </summary>
    internal sealed class EndOfLineAndLineFeedConstantsDataMutation : IXmlMutation
    {
        /// <summary>
        /// Default is to mutate forwards when applied to an older source.
        /// </summary>
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.Forward;
            }
        } // end Attributes
        /// <summary>
        /// Provides the date this mutation was added for ordering mutations
        /// </summary>
        public DateTime DateAdded
        {
            get
            {
                // When this mutation was added.
                return new DateTime(2016, 9, 7);
            }
        } // end DateAdded

        /// <summary>
        /// Provides the version for this mutation. Not actually used anymore other than as a parameter.
        /// </summary>
        public Version Version
        {
            get
            {
                // When was this mutation added (released).
                return VersionExtensions.Parse("4.8.0d0");
            }
        } // end Version

        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Only forward upgrade is supported; downgrading throws.
            throw new NotSupportedException();
        } // end MutateBackward

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutated = false;

            // Every Literal in the tree, including the root itself, is checked; literals without a
            // Facade attribute are left alone.
            rootElement.DescendantsAndSelf(XName.Get("Literal", NationalInstruments.SourceModel.XmlNamespaces.MocCommon)).ForEach(literal =>
            {
                var facadeAttribute = literal.Attribute("Facade");
                if (facadeAttribute != null)
                {
                    if (facadeAttribute.Value.Equals("End of Line Constant"))
                    {
                        // Stores the escaped, quoted text, not the raw characters. First() throws
                        // if such a literal has no p.Data descendant.
                        literal.Descendants(XName.Get("p.Data", NationalInstruments.SourceModel.XmlNamespaces.MocCommon)).First().Value = "\"\\r\\n\"";
                        mutated = true;
                    }
                    else if (facadeAttribute.Value.Equals("Line Feed Constant"))
                    {
                        literal.Descendants(XName.Get("p.Data", NationalInstruments.SourceModel.XmlNamespaces.MocCommon)).First().Value = "\"\\n\"";
                        mutated = true;
                    }
                }
            });

            // True only if at least one literal was rewritten, so an unchanged file reports no
            // mutation.
            return mutated;
        } // end MutateFoward
    } // end EndOfLineAndLineFeedConstantsDataMutation
}
