/*
 * Turns a template element's runtime identifier into a CSS selector that matches an element
 * carrying that value as either its ni-template-id or its ni-control-id attribute; one lazily
 * created instance serves every caller.
 */
using System;

using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides a default CSS selector compatible with the web framework for template elements.
    /// </summary>
    public class TemplateElementCssSelectorProvider : IDefaultCssSelectorProvider
    {
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static TemplateElementCssSelectorProvider Instance => _instance.Value;

        /// <inheritdoc/>
        public string GetDefaultCssSelector(UIModel controlModel, IRuntimeIdentifierProvider runtimeIdentifierProvider)
        {
            var templateElementId = runtimeIdentifierProvider.GetRuntimeIdentifier(controlModel);
            // A null or empty identifier throws rather than yielding a selector that matches
            // nothing.
            if (string.IsNullOrEmpty(templateElementId))
            {
                throw new InvalidOperationException(
                    "Cannot generate an array element default CSS selector without a control ID");
            }
            // For identifier abc the result is [ni-template-id='abc'], [ni-control-id='abc'], a
            // selector list matching either attribute.
            return $"[ni-template-id='{templateElementId}'], [ni-control-id='{templateElementId}']";
        }

        private TemplateElementCssSelectorProvider()
        {
        }

        private static readonly Lazy<TemplateElementCssSelectorProvider> _instance =
            new Lazy<TemplateElementCssSelectorProvider>(() => new TemplateElementCssSelectorProvider());
    }
}
