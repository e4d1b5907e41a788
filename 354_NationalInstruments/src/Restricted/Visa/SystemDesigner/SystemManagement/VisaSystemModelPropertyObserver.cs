/*
 * Watches vendor and model properties on content and clears that content's cached hardware driver
 * information inside a top-level transaction. Adding or changing a value triggers it, but clearing
 * a value does not. Every callback returns false.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
	[Export(typeof(ISystemModelPropertyObserver))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class VisaSystemModelPropertyObserver : ISystemModelPropertyObserver
	{
		public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
		{
			ClearDriverInformationIfVendorOrModelChanged(content, addedProperty);
			return false;
		}

		public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol dynamicProperty, object oldValue, object newValue)
		{
			ClearDriverInformationIfVendorOrModelChanged(content, dynamicProperty);
			return false;
		}

		public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
		{
			return false;
		}

		private void ClearDriverInformationIfVendorOrModelChanged(ISystemModelContent content, DynamicPropertySymbol dynamicProperty)
		{
			// Only VendorName and ModelName trigger the clearing; changes to any other property
			// are ignored.
			if (dynamicProperty == DiscoverySymbols.VendorName
				|| dynamicProperty == Symbols.ModelName)
			{
				content.FindSystemModelFacade().TransactionManager.TransactTopLevelAndDiscard("Clear driver information.", () =>
				{
					NationalInstruments.SystemDiagram.SourceModel.HardwareDriverCache.ClearDriverInformation(content);
				});
			}
		}
	}
}
