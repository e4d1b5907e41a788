using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Interface[@name='INodeSelectorUsage']/*"/>
    public interface INodeSelector
    {
        /// <include file="DocExamples.xml" path="DocExample/Interface[@name='INodeSelectorUsage']/*"/>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Select", Justification = "TODO")]
        int Select(IList<Node> nodeList);
    } 
}
