using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): moves the .NET type names a file stores from one dotted name to another (309's
// MocCommon schema and 351's VI schema move the front panel host methods from LabVIEW.FrontPanelRuntime to
// PanelRuntime).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Replaces a dotted part of the .NET type and assembly names in a file's attribute values, in files older than
    /// the mutation's version: the old part is replaced where it stands as whole name segments, so with the old part
    /// "LabVIEW.FrontPanelRuntime" and the new part "PanelRuntime", "NationalInstruments.LabVIEW.FrontPanelRuntime.Host"
    /// becomes "NationalInstruments.PanelRuntime.Host" and "LabVIEW.FrontPanelRuntimeExtras" is kept.
    /// </summary>
    public class DotNetTypeMutation : IXmlMutation
    {
        private readonly Regex _oldName;
        private readonly string _newName;

        /// <summary>
        /// Initializes a new instance of the <see cref="DotNetTypeMutation"/> class.
        /// </summary>
        /// <param name="oldName">The dotted part of the names that is replaced.</param>
        /// <param name="newName">The part it is replaced with.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public DotNetTypeMutation(string oldName, string newName, string version, DateTime dateAdded)
        {
            _oldName = new Regex(@"(?<![\w])" + Regex.Escape(oldName) + @"(?![\w])");
            _newName = newName;
            Version = version.Parse();
            DateAdded = dateAdded;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;
            foreach (var attribute in rootElement.DescendantsAndSelf().SelectMany(element => element.Attributes()))
            {
                string value = _oldName.Replace(attribute.Value, _newName.Replace("$", "$$"));
                if (value != attribute.Value)
                {
                    attribute.Value = value;
                    mutated = true;
                }
            }
            return mutated;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only.
            addedNamespaces = null;
            return false;
        }
    }
}
