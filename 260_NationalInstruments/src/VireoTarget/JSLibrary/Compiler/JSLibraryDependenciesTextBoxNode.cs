using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    /// <summary>
    /// DFIR node that contains the dependencies textbox for the JSLibrary on its non diagram graph
    /// </summary>
    public class JSLibraryDependenciesTextBoxNode : NonDiagramNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dfirRoot">Root dfir that this non diagram node belongs to</param>
        /// <param name="scriptAndLinkDependenciesHtml">Html string for all of the script and link tags specified in the dependencies textbox of the library</param>
        /// <param name="jsLibraryDependencies">Direct dependencies of the library</param>
        /// <param name="parent">Parent of this node, null if it's a root</param>
        internal JSLibraryDependenciesTextBoxNode(DfirRoot dfirRoot, string scriptAndLinkDependenciesHtml, IEnumerable<JSLibraryDependencyData> jsLibraryDependencies, NonDiagramNode parent)
            : base(dfirRoot, parent)
        {
            // Both values are kept exactly as given and are never recomputed from the library
            // definition later.
            JSLibraryDependencies = jsLibraryDependencies;
            ScriptAndLinkDependenciesHtml = scriptAndLinkDependenciesHtml;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rootToCopy">Root to copy</param>
        /// <param name="copyInfo">Copy info</param>
        private JSLibraryDependenciesTextBoxNode(JSLibraryDependenciesTextBoxNode rootToCopy, NodeCopyInfo copyInfo) : base(rootToCopy, copyInfo)
        {
            // The copy shares the same dependency sequence and HTML string references as the
            // original, so both copies see the same data.
            JSLibraryDependencies = rootToCopy.JSLibraryDependencies;
            ScriptAndLinkDependenciesHtml = rootToCopy.ScriptAndLinkDependenciesHtml;
        }

        /// <summary>
        /// Direct dependencies of the library/>
        /// </summary>
        internal IEnumerable<JSLibraryDependencyData> JSLibraryDependencies { get; }
        
        /// <summary>
        /// HTML string for all of the script and link tags specified in the dependencies textbox of the library
        /// </summary>
        internal string ScriptAndLinkDependenciesHtml { get; }

        /// <summary>
        /// Override since there are no children for this node
        /// </summary>
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // The node is a leaf: the HTML is stored as a single string, not as child nodes.
            return Enumerable.Empty<NonDiagramNode>();
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            // Copies go through the private constructor so the dependencies and HTML carry over
            // unchanged.
            return new JSLibraryDependenciesTextBoxNode(this, copyInfo);
        }
    }
}
