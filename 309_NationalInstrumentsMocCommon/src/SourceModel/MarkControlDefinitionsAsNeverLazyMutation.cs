using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Mutation for marking <see cref="ControlDefinition"/> we serialize as NotLazy and NotLazyDeep.
    /// </summary>
    internal sealed class MarkControlDefinitionsAsNeverLazyMutation : IXmlMutation
    {
        /// <inheritdoc/>
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc/>
        public DateTime DateAdded => new DateTime(2016, 11, 11);

        /// <inheritdoc/>
        public Version Version => VersionExtensions.Parse("4.8.0f0");

        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            addedNamespaces = null;

            // Every ControlDefinition element, including the root itself, gets its parent's
            // Bindings attribute extended; elements with no parent or no Bindings attribute
            // are skipped.
            foreach (var controlDefElement in rootElement.DescendantsAndSelf(XName.Get("ControlDefinition", "http://www.ni.com/MocCommon")))
            {
                var bindingsAttribute = controlDefElement.Parent?.Attribute(XName.Get("Bindings"));
                if (bindingsAttribute == null)
                {
                    continue;
                }
                // Appends rather than replaces, so existing bindings survive; running twice adds
                // the NeverLazy entry twice.
                string newBindingsValue = bindingsAttribute.Value + ",{http://www.ni.com/PlatformFramework}NeverLazy";
                bindingsAttribute.Value = newBindingsValue;
                mutated = true;
            }

            // False when no ControlDefinition was found, telling the caller the document is
            // unchanged.
            return mutated;
        }
    }
}
