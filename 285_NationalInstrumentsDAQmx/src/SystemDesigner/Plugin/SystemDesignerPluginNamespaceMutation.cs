/*
 * Forward-only mutation for files at the version before the break. It renames the old DAQmx system
 * model namespace in two steps. First, matching ParsableNamespace declarations are renamed and
 * recorded as added at the current schema version. Second, the old namespace text is replaced
 * inside every attribute value of every element, including the root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Renames the old DAQmx system model namespace to the plugin's system model namespace, both in the
    /// parsable namespace declarations and in all attribute values of the system.
    /// </summary>
    internal class SystemDesignerPluginNamespaceMutation : IXmlMutation
    {
        private static readonly Version PreBreakVersion = VersionExtensions.Parse("4.0.0d0");
        /// <summary>
        /// This is the schema's current version. It is recorded against the new namespace name
        /// whenever a declaration is renamed.
        /// </summary>
        private static readonly Version PostBreakVersion = VersionExtensions.Parse(SystemDesignerNamespaceSchema.CurrentVersion);
        private static readonly DateTime Date = new DateTime(2016, 10, 13);
        private static readonly Dictionary<string, string> NamespaceRenames =
                            new Dictionary<string, string>
                            {
                                { "http://www.ni.com/DAQmx.SystemDesigner/SystemModel",
                                  "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel" }
                            };

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.AffectsLoad;


        /// <inheritdoc />
        public Version Version => PreBreakVersion;

        /// <inheritdoc />
        public DateTime DateAdded => Date;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            addedNamespaces = null;

            // This step creates addedNamespaces only when a declaration is actually renamed;
            // otherwise the output stays null.
            mutated |= MutationUtility.UpdateParseableNamespaces(ref rootElement,
                                                                 NamespaceRenames,
                                                                 PostBreakVersion,
                                                                 ref addedNamespaces);
            // Replacement is by substring, so the old namespace is rewritten even where it is
            // embedded inside a longer value such as a Source string.
            mutated |= MutationUtility.ReplaceAllValueOccurences(ref rootElement, NamespaceRenames);

            return mutated;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Downgrading is not supported, so a backward mutation always throws.
            throw new NotSupportedException();
        }
    }
}
