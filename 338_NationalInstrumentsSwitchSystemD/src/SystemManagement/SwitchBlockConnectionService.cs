/*
 * Reparents discovered content during discovery connection by mapping it to its resource, asking
 * the back end for that resource's link parent, and mapping the parent back to model content.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    internal class SwitchBlockConnectionService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd, IDiscoveryConnectionContext context)
        {
            var assoc = context.GetAssociatedResourceForContent(content);
            var link = backEnd.GetLinkParentForResource(assoc);
            // Reparenting happens only when the link parent maps to content that is an IProcess;
            // otherwise the content is left as it is.
            if (context.GetAssociatedContentForResource(link) is IProcess linkContent)
            {
                context.ReparentContent(linkContent, content);
            }
        }
    }
}
