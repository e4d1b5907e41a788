using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
    /// <summary>
    /// Helper methods for Vision command UI controls
    /// </summary>
    internal static class VisionCommandHelpers
    {
        /// <summary>
        /// Updates a static text field based on discoverable property from SSE.
        /// </summary>
        /// <param name="parameter">The parameter to update.</param>
        /// <param name="content">The content useed to get the value.</param>
        /// <param name="getTextValue">The action used to get text from the content.</param>
        /// <returns>"true" to indicate success.</returns>
        internal static bool UpdateStaticTextField(this ICommandParameter parameter, IProvideSystemDocumentContent content, Func<ISystemModelContent, string> getTextValue)
        {
            // Discovered hardware content is preferred, and the design-time content is the
            // fallback. A null content leaves monitorItem null.
            var monitorItem = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content?.SystemModelContent)
                   ?? content?.SystemModelContent;

            // When nothing is found the text stays unchanged, yet the method still returns true.
            if (monitorItem != null)
            {
                string textValue = getTextValue(monitorItem);
                // An empty or null value is shown as the standard not-available text instead of a
                // blank field.
                TextCommandParameter.SetText(parameter, string.IsNullOrEmpty(textValue) ? SystemDiagramConstants.UserValueNotAvailable : textValue);
            }

            return true;
        }
    }
}
