using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
	/// <summary>
	/// This upgrade runs forward on older saved panels and rewrites each typedef target name in
	/// place.
	/// </summary>
	internal sealed class ClusterModelDependencyUpdateMutation : IXmlMutation
	{
        static readonly Version _version = VersionExtensions.Parse("4.0.0d6");
        static readonly DateTime _dateAdded = new DateTime(2015, 9, 21);

        /// <summary>
        /// Gets the attributes of the mutation
        /// </summary>
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.DocumentationSupplied; }
        }

        /// <summary>
        /// Gets the date the mutation was added.
        /// </summary>
        public DateTime DateAdded
        {
            get { return _dateAdded; }
        }

        /// <summary>
        /// Gets the version of the panel that this mutation is intended for.
        /// </summary>
        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Invokes the mutation in the forward direction, updating the model from an older version to newer.
        /// This merely adds needed ":ControlDefinition" to the end of each TargetName.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">The dictionary added namespaces and their versions.</param>
        /// <returns>True if changes were warranted by the mutation, otherwise false.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<String, Version> addedNamespaces)
        {
            bool changed = false;
            addedNamespaces = null;

            // DescendantsAndSelf also finds a Cluster at the root and any nested clusters.
            foreach (var cluster in rootElement.DescendantsAndSelf(XName.Get("Cluster", "http://www.ni.com/PanelCommon")))
            {
                foreach (XElement typeDefintionTargets in cluster.Elements(XName.Get("p.TypeDefinitionTargets", "http://www.ni.com/PanelCommon")))
                {
                    foreach (XElement target in typeDefintionTargets.Elements(XName.Get("TypeDefintionTarget", "http://www.ni.com/PanelCommon")))
                    {
                        // A target without a TargetName attribute makes this throw a
                        // NullReferenceException.
                        var targetAttribute = target.Attribute("TargetName");
                        // The suffix is added only when it is missing, so running the upgrade
                        // twice does not double it. For example, "A" becomes "A:ControlDefinition"
                        // on the first run and stays that way after.
                        if (!targetAttribute.Value.EndsWith(":ControlDefinition", StringComparison.Ordinal))
                        {
                            targetAttribute.Value = targetAttribute.Value + ":ControlDefinition";
                            changed = true;
                        }
                    }
                }
            }
            // Returning true only when a name was actually rewritten tells the caller whether the
            // document changed.
            return changed;
        }

        /// <summary>
        /// There is no requirement to implement this mutation in the backward direction. And to do so causes
        /// the mutation to fire when it shouldn't.
        /// </summary>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<String, Version> addedNamespaces)
        {
            // Callers must not ask for a backward mutation; this throws instead of returning
            // false.
            throw new NotImplementedException();
        }
	}
}
