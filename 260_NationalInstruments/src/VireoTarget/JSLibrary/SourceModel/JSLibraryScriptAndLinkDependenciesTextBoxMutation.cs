/*
 * Forward file mutation that moves each JavaScript library element's ScriptAndLinkDependencies
 * attribute into a new DependenciesTextBox child element. Every matching library element, the root
 * included, gets the child, even when it had no such attribute. The return value reports whether
 * any library element was found, and no namespaces are added.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using Version = System.Version;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    internal class JSLibraryScriptAndLinkDependenciesTextBoxMutation : ForwardMutation
    {
        /// <summary>
        /// The version string and date are passed straight to the base mutation.
        /// </summary>
        public JSLibraryScriptAndLinkDependenciesTextBoxMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            addedNamespaces = null;

            XName jsLibraryXName = XName.Get("JavaScriptLibrary", "http://www.ni.com/JavaScriptLibrary");
            // DescendantsAndSelf also matches when the root itself is the library element; the
            // child added in the loop has a different local name, so it is never matched.
            foreach (XElement library in rootElement.DescendantsAndSelf(jsLibraryXName))
            {
                XElement dependenciesTextBox = new XElement(XName.Get("DependenciesTextBox", "http://www.ni.com/JavaScriptLibrary"));
                XAttribute dependenciesTextBoxAttribute = library.Attribute("ScriptAndLinkDependencies");
                // Without the attribute the child is still added, just with no
                // ScriptAndLinkDependencies value.
                if (dependenciesTextBoxAttribute != null)
                {
                    dependenciesTextBox.SetAttributeValue("ScriptAndLinkDependencies", dependenciesTextBoxAttribute.Value);
                    // Removed from the library so the value exists only on the new child.
                    dependenciesTextBoxAttribute.Remove();
                }
                library.Add(dependenciesTextBox);
                // Set per library element found, so a document without library elements returns
                // false unchanged.
                mutated = true;
            }

            return mutated;
        }
    }
}
