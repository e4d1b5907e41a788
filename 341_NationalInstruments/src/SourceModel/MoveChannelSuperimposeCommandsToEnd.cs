/*
 * Moves each Superimpose element that has an Endpoints attribute to the end of the Superimposition
 * element and keeps their relative order. The path runs from Project through the first
 * EnvoyFacadeManager and MappingManager to Superimposition. A missing step returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    internal sealed class MoveChannelSuperimposeCommandsToEnd : ForwardMutation
    {
        public MoveChannelSuperimposeCommandsToEnd(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var projectElement = rootElement.Element(XName.Get("Project", "http://www.ni.com/PlatformFramework"));
            if (projectElement == null)
            {
                return false;
            }

            var envoyFacadeManager = projectElement.Descendants(XName.Get("EnvoyFacadeManager", "http://www.ni.com/SystemDesigner/EnvoyManagement")).FirstOrDefault();
            if (envoyFacadeManager == null)
            {
                return false;
            }

            var mappingManager = envoyFacadeManager.Element(XName.Get("MappingManager", "http://www.ni.com/SystemDesigner/SystemModelCore"));
            if (mappingManager == null)
            {
                return false;
            }

            var superimposition = mappingManager.Element(XName.Get("Superimposition", "http://www.ni.com/SystemDesigner/SystemModelCore"));
            if (superimposition == null)
            {
                return false;
            }

            // The matches are copied to an array so that moving them does not disturb the
            // enumeration.
            var endpoints = superimposition.Elements(XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore"))
                .Where(superimpose => superimpose.Attributes("Endpoints").Any())
                .ToArray();

            foreach (var endpoint in endpoints)
            {
                // Detaching the element first makes Add move this same element; adding an element
                // that still has a parent would insert a copy.
                endpoint.Remove();
                superimposition.Add(endpoint);
            }

            // Reports a change whenever any such element exists, even if it was already at the
            // end.
            return endpoints.Any();
        }
    }
}
