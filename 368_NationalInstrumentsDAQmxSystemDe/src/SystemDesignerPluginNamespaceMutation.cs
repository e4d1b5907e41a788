using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Schema mutation class that adapts the model to the current version's expectations.
    /// </summary>
    internal class SystemDesignerPluginNamespaceMutation : IXmlMutation
    {
        /// <summary>
        /// All namespace mutations are forwards-only
        /// </summary>
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.ForwardOnly; }
        }

        /// <summary>
        /// The version the mutation brings the namespace to (the schema's current version): the host runs it for files
        /// declaring the namespace at an older version
        /// </summary>
        public Version Version
        {
            get { return _versionAfter; }
        }

        /// <summary>
        /// When this mutation was added
        /// </summary>
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <summary>
        /// Files at 4.0.0d0 are upgraded to 4.0.0d1 by this mutation.
        /// </summary>
        private static readonly Version _versionBefore = "4.0.0d0".Parse();

        private static readonly Version _versionAfter = "4.0.0d1".Parse();

        private static readonly DateTime _date = new DateTime(2016, 10, 13);

        private static readonly Dictionary<string, string> _namespaceRenames = new Dictionary<string, string>
        {
            { "http://www.ni.com/DAQmx.SystemDesigner/SystemModel", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel" },
        };

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            addedNamespaces = null;

            // A non-short-circuit | is used so both renames always run. The parsable namespace
            // declarations are updated, and every attribute value that contains the old URI is
            // rewritten as well.
            mutated |= MutationUtility.UpdateParseableNamespaces(ref rootElement, _namespaceRenames, _versionAfter, ref addedNamespaces)
                   | MutationUtility.ReplaceAllValueOccurences(ref rootElement, _namespaceRenames);

            return mutated;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Backward mutation is unsupported because Attributes reports ForwardOnly.
            throw new NotSupportedException();
        }
    }
}
