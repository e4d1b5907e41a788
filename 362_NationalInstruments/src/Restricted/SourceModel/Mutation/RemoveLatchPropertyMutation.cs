using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Mutation object to remove unused Latch property from Model elements.
    /// </summary>
    internal class RemoveLatchPropertyMutation : IXmlMutation
    {
        /// <summary>
        /// This version and date are fixed and do not come from the constructor, so every instance
        /// reports the same values.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.9.0d0");
        private static readonly DateTime _date = new DateTime(2016, 11, 5);
        private static readonly string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Models for which the mutation needs to be applied.
        /// </summary>
        private static readonly XName[] _models = 
        {
            // Boolean.
            XName.Get("BooleanControl", ParsableNamespaceName),
            XName.Get("LVRadioButton", ParsableNamespaceName),
            XName.Get("LVCheckBox", ParsableNamespaceName),
            XName.Get("Switch", ParsableNamespaceName),
            XName.Get("BooleanLED", ParsableNamespaceName),
            XName.Get("Button", ParsableNamespaceName),
            XName.Get("LED", ParsableNamespaceName),
            // Html
            XName.Get("HtmlButton", ParsableNamespaceName),
            XName.Get("HtmlBooleanLED", ParsableNamespaceName),
            XName.Get("HtmlBooleanSwitch", ParsableNamespaceName),
            XName.Get("HtmlCheckBox", ParsableNamespaceName),
            
        };


        /// <summary>
        /// Version of the mutation.
        /// </summary>
        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Date added.
        /// </summary>
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <summary>
        /// This method will be called to apply a forward mutation to the rootElement,
        /// </summary>
        /// <param name="rootElement">Root element.</param>
        /// <param name="addedNamespaces">List of namespaces which have been modified.</param>
        /// <returns></returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool modifiedTree = false;

            // Matching is by exact name in the Controls.LabVIEW.Design namespace. Elements with
            // the same local name in any other namespace are not changed.
            foreach (var model in _models)
            {
                foreach (XElement element in rootElement.Descendants(model))
                {
                    // The Latch attribute is looked up with no namespace, so a Latch attribute
                    // that has a namespace stays in place.
                    if (element.Attribute(XName.Get("Latch")) != null)
                    {
                        modifiedTree = true;
                        element.Attribute(XName.Get("Latch")).Remove();
                    }
                }
            }

            return modifiedTree;
        }

        /// <summary>
        /// Backward mutation is not supported.
        /// </summary>
        /// <param name="rootElement">Root element.</param>
        /// <param name="addedNamespaces">List of namespaces which have been modified.</param>
        /// <returns></returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Backward mutation is not supported, so a file cannot be turned back into the older
            // format without the Latch attribute being lost.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Mutation attributes.
        /// </summary>
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.DoNotPrintNamespaceDeclarations; }
        }
    }
}
