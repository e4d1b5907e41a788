/*
 * Runs as a forward file mutation that turns every Comment element inside a system diagram into a
 * DocumentationNode. For each comment it adds an Instance to the MappingManager, with a Symbols
 * child that carries the comment text, and adds a Superimpose entry pointing at that instance. It
 * then deletes the comment. Processing stops with false unless the file is a project file and
 * contains a SystemDiagram with a SystemDiagramRootDiagram and an EnvoyFacadeManager. It returns
 * true only when at least one comment was converted, which tells the caller the file's version
 * must be raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MetaDiagram;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SouceModel.Mutation;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class MutateCommentToDocumentationNodeOnSystemDiagram : ForwardMutation
    {
        #region Constants

        private const string MocCommonNamespace = "http://www.ni.com/MocCommon";
        private const string PathPropertyName = @"Path";
        private const string DescriptionPropertyName = @"DocumentationNode.Description";
        private const string IsTitleVisiblePropertyName = @"DocumentationNode.IsTitleVisible";
        private const string IsSubtitleVisiblePropertyName = @"DocumentationNode.IsSubtitleVisible";
        private const string IsImageVisiblePropertyName = @"DocumentationNode.IsImageVisible";

        #endregion

        #region Private Members
        /// <summary>
        /// The Comment element name that gets replaced; all other names below point to the elements
        /// that receive the new node.
        /// </summary>
        private readonly XName _commentXName = XName.Get("Comment", MocCommonNamespace);
        private readonly XName _systemDiagramXName = XName.Get("SystemDiagram",
            "http://www.ni.com/SystemDesigner/SystemDiagram");
        private readonly XName _systemDiagramRootDiagramXName = XName.Get("SystemDiagramRootDiagram",
            "http://www.ni.com/SystemDesigner/SystemDiagram");
        private readonly XName _superimpositionXName = XName.Get("Superimposition",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        private readonly XName _superimposeXName = XName.Get("Superimpose",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        private readonly XName _mappingManagerXName = XName.Get("MappingManager",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        private readonly XName _instanceXName = XName.Get("Instance",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        private readonly XName _symbolsXName = XName.Get("Symbols",
            "http://www.ni.com/SystemDesigner/SystemModelCore");
        private readonly XName _envoyFacadeManagerXName = XName.Get("EnvoyFacadeManager",
            "http://www.ni.com/SystemDesigner/EnvoyManagement");

        #endregion

        #region Static Members
        /// <summary>
        /// The Path attribute uses the dynamic-property namespace, while the four DocumentationNode
        /// settings below share the decoration system model namespace.
        /// </summary>
        private static readonly XName _pathAttributeName = XName.Get(PathPropertyName, ParsableProxyDynamicPropertyNamespace.XmlNamespace.ToString());
        private static readonly XName _descriptionAttributeName = XName.Get(DescriptionPropertyName, "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");
        private static readonly XName _isTitleVisibleAttributeName = XName.Get(IsTitleVisiblePropertyName, "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");
        private static readonly XName _isSubtitleVisibleAttributeName = XName.Get(IsSubtitleVisiblePropertyName, "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");
        private static readonly XName _isImageVisibleAttributeName = XName.Get(IsImageVisiblePropertyName, "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");
        #endregion


        public MutateCommentToDocumentationNodeOnSystemDiagram(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No new namespace declarations are reported, because all the names written here are
            // given in full.
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var needsVersionUpdate = false;
            //Is this input file a SystemDiagram file? If not stop processing.
            var systemDiagramElement = rootElement.Descendants(_systemDiagramXName).FirstOrDefault();

            if (systemDiagramElement == null)
                return false;

            // The root diagram is only checked for presence and is not read afterwards.
            var systemDiagramRootDiagram = systemDiagramElement.Descendants(_systemDiagramRootDiagramXName).FirstOrDefault();

            if (systemDiagramRootDiagram == null)
                return false;

            //We need some stuff to proceed. If it isn't found stop processing.
            var envoyFacadeManagerElement = systemDiagramElement.Descendants(_envoyFacadeManagerXName).FirstOrDefault();
            if (envoyFacadeManagerElement == null)
                return false;


            // First throws if no MappingManager lies under the EnvoyFacadeManager, or no
            // Superimposition lies under the MappingManager. There is no early false return for
            // these two cases.
            var mappingManagerElement = envoyFacadeManagerElement.Descendants(_mappingManagerXName).First();
            var superimpositionElement = mappingManagerElement.Descendants(_superimpositionXName).First();

            // New Ids start after the largest content Id already in the diagram: with a maximum of
            // 41, the first converted comment gets 42, the next 43, and so on.
            uint instanceId = MutationHelpers.FindMaxContentId(systemDiagramElement) + 1;

            // The comments are copied into a list first, because each one is removed inside the
            // loop and changing the tree would disturb a lazy Descendants enumeration.
            foreach (var comment in systemDiagramElement.Descendants(_commentXName).ToList())
            {
                // Any comment found means the file changed, so the flag is set before the
                // conversion.
                needsVersionUpdate = true;

                //Stash the original comment for later use
                var oldCommentText = comment.Value;

                //Create Documentation Node and superimpose it.
                var newInstance = new XElement(_instanceXName);
                // The same Id links this Instance to the Superimpose entry created below through
                // its Source attribute.
                newInstance.SetAttributeValue("Id", instanceId);
                newInstance.SetAttributeValue("Source", XName.Get("DocumentationNode", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"));

                var newSymbols = new XElement(_symbolsXName);
                // Builds the symbol path as the DocumentationNode name in braces-qualified form
                // followed by the plain DocumentationNode name.
                newSymbols.SetAttributeValue(_pathAttributeName, "[{" + DecorationSystemModelNamespaceSchema.XmlNamespace + @"}DocumentationNode]" + @"DocumentationNode");
                // The comment's combined text becomes the node description; title, subtitle and
                // image visibility are all written as False.
                newSymbols.SetAttributeValue(_descriptionAttributeName, oldCommentText);
                newSymbols.SetAttributeValue(_isTitleVisibleAttributeName, "False");
                newSymbols.SetAttributeValue(_isSubtitleVisibleAttributeName, "False");
                newSymbols.SetAttributeValue(_isImageVisibleAttributeName, "False");

                newInstance.Add(newSymbols);
                // AddFirst puts each new instance at the front, so with comments A then B, B's
                // instance ends up before A's in the MappingManager.
                mappingManagerElement.AddFirst(newInstance);

                var newSuperimpose = new XElement(_superimposeXName);
                newSuperimpose.SetAttributeValue("Source", instanceId);
                // Superimpose entries are appended, so they keep the comment order, unlike the
                // instances.
                superimpositionElement.Add(newSuperimpose);

                //remove the comment
                comment.Remove();

                // The Id moves forward per comment, so each converted comment gets a distinct Id.
                instanceId++;
            }

            return needsVersionUpdate;
        }
    }
}
