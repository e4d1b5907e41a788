/*
 * Gives a front panel runtime owner a name-control provider when its panel is initialized, unless
 * it already has one. InitializePanel builds a target from the owner's application reference, then
 * hands that target and every imported provider to one proxy, which is set on the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	[ExportInitializeRuntimePanel]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class ApplyNameControlProvidersToRuntimePanel : IInitializeRuntimePanel
	{
		[ImportMany]
		public IEnumerable<Lazy<INameControlProvider>> NameControlProviders { get; set; }

		public void InitializePanel(IRuntimePanel runtimePanel)
		{
			var frontPanelRuntimeOwner = runtimePanel as FrontPanelRuntimeOwner;
			if (frontPanelRuntimeOwner != null)
			{
				// Skipping when a provider is already set keeps a repeated initialization from
				// replacing it.
				if (NameControlProviderRuntimeHelper.GetNameProvider(frontPanelRuntimeOwner) == null)
				{
					var panelAsUiElement = runtimePanel as UIElement;

					var nameControlTarget = new NameControlTarget(frontPanelRuntimeOwner.ApplicationReferenceProvider);
					// Select is deferred, so each Lazy value is created only when the proxy
					// enumerates the sequence.
					var nameControlProviderProxy = new NameControlProviderProxy(nameControlTarget, NameControlProviders.Select(l => l.Value));
					NameControlProviderRuntimeHelper.SetNameProvider(panelAsUiElement, new[] { nameControlProviderProxy });
				}
			}
		}

		private class NameControlTarget : INameControlTarget
		{
			private ApplicationReference _targetApplicationReference;

			public NameControlTarget(IApplicationReferenceProvider applicationReferenceProvider)
			{
				// The reference is read once here, so the target keeps this value even if the
				// provider's reference changes later.
				_targetApplicationReference = applicationReferenceProvider.ApplicationReference;
			}

			public ApplicationReference TargetApplicationReference
			{
				get { return _targetApplicationReference; }
			}

			public string PersistentSystemId
			{
				get { return string.Empty; }
			}

			public string TargetAddress
			{
				get { return null; }
			}
		}
	}
}
