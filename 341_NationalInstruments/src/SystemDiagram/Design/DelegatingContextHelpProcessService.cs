/*
 * Resolves context help for a content item by first passing it through a caller-supplied selector,
 * so help can be looked up for related content, then asking ContextHelpHelper.
 */
using System;
using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
	internal sealed class DelegatingContextHelpProcessService : IContextHelpProcessService
	{
		private readonly Func<ISystemModelContent, ISystemModelContent> _contentSelector;

		public DelegatingContextHelpProcessService(Func<ISystemModelContent, ISystemModelContent> contentSelector)
		{
			// The selector is not checked for null here; a null selector fails only when
			// GetContextHelpIdInfo invokes it.
			_contentSelector = contentSelector;
		}

		public IContextHelpInfoService GetContextHelpIdInfo(string domain, string mocName, ISystemModelContent content)
		{
			return ContextHelpHelper.GetContextHelpIdInfo(domain, mocName, _contentSelector.Invoke(content));
		}
	}
}
