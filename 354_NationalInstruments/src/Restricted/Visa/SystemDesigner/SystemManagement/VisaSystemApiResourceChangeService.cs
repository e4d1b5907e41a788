/*
 * Translates between System API property bags and VISA system model content in both directions.
 * UpdateContentFromBag copies discovered attributes into content only when the bag names VISA as
 * its top expert. It also cleans the hardware identifier so the model name no longer repeats the
 * vendor. ApplyChangeToBag goes the other way for deployment: on Add it writes connection settings
 * and device flags, and in every supported mode it writes serial settings. On refresh it tags
 * unmatched content with the VISA driver name, the value the expert check in UpdateContentFromBag
 * looks for.
 */
using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
	internal class VisaSystemApiResourceChangeService : SystemApiResourceChangeService
	{
		/// <summary>
		/// Keeps the text before the first comma, trimmed; for example "Xyz Inc, Ltd" gives "Xyz
		/// Inc", and a name with no comma is only trimmed.
		/// </summary>
		private string TruncateAfterComma(string name)
		{
			int idx = name.IndexOf(',');
			return idx >= 0 ? name.Substring(0, idx).Trim() : name.Trim();
		}
		
		/// <summary>
		/// Deletes each space-separated word of wordsToRemove wherever it occurs in stringToFormat,
		/// even inside a longer word, then collapses the leftover spaces. Example: removing "Xyz
		/// Inc" from "Xyz Inc 3000" gives " Inc 3000", then "  3000", and after splitting and
		/// joining "3000".
		/// </summary>
		private string RemoveWords(string wordsToRemove, string stringToFormat)
		{
			char[] separators = { ' ' };
			foreach (string word in wordsToRemove.Split(separators, StringSplitOptions.RemoveEmptyEntries))
			{
				stringToFormat = stringToFormat.Replace(word, String.Empty);
			}

			return string.Join(" ", stringToFormat.Split(separators, StringSplitOptions.RemoveEmptyEntries));
		}
		
		protected override void UpdateContentFromBag(
			ISystemApiBackEnd backEnd, 
			ISystemModelContent content,
			IReadOnlyPropertyBag bag, 
			IDiscoveryModificationContext context)
		{
			// Bags claimed by another driver are skipped, so content is only written from bags
			// whose DriverProgName0 is "ni-visa".
			if (!VisaSystemManagementUtilities.IsVisaHighestWeightedExpert(bag))
				return;

			HardwareIdentifier id = bag.GetHardwareIdentifier();
			if (id != null)
			{
				context.SetValue(content, Symbols.HardwareIdentifier, FixupIdentifier(id));
			}

			context.UpdateSymbolFromBag(bag, AttributeTag.DriverItemName0, VisaSymbols.VisaResourceName, content);
			// Each call maps one bag attribute to one VISA symbol. The lambda converts the
			// property value to the symbol's type, here an int address.
			context.UpdateSymbolFromBag(bag,  AttributeTag.GpibPrimary, VisaSymbols.GpibPrimaryAddress, content, x => ( int ) x);
			context.UpdateSymbolFromBag(bag, AttributeTag.GpibSecondary, VisaSymbols.GpibSecondaryAddress, content, x => ( int ) x);
			context.UpdateSymbolFromBag(bag, AttributeTag.PciPxiBus, VisaSymbols.PciBus, content, x => ( uint ) x);
			context.UpdateSymbolFromBag(bag, AttributeTag.PciPxiDevice, VisaSymbols.PciDevice, content, x => ( uint ) x);
			context.UpdateSymbolFromBag(bag, AttributeTag.SerialPortBinding, VisaSymbols.SerialPortBinding, content);
			context.UpdateSymbolFromBag(bag, AttributeTag.TcpPrimaryHostname, VisaSymbols.Hostname, content);
			context.UpdateSymbolFromBag(bag, AttributeTag.TcpAddrIP0, VisaSymbols.TcpipIPv4Address, content);
			context.UpdateSymbolFromBag(bag, AttributeTag.UsbInterface, VisaSymbols.UsbInterfaceNumber, content, x => (uint)x);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.IsCompliant4882, VisaSymbols.Is4882Compliant, content);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialPortDescription, VisaSymbols.SerialPortDescription, content);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.TcpLanDeviceName, VisaSymbols.LanDeviceName, content);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.TcpSocketPort, VisaSymbols.PortNumber, content, x => ( uint ) x);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialBaud, VisaSymbols.BaudRate, content, x => (uint)x);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialDataBits, VisaSymbols.DataBits, content, x => (uint)x);
			// Enum symbols are filled by reading the raw value as uint and casting it to the
			// matching serial enum.
			context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialFlowCtrl, VisaSymbols.FlowControl, content, x => (SerialFlowControlModes)(uint)x.Value);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialParity, VisaSymbols.Parity, content, x => (SerialParity)(uint)x.Value);
			context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialStopBits, VisaSymbols.StopBits, content, x => (SerialStopBits)(uint)x.Value);
		}

		private HardwareIdentifier FixupIdentifier(HardwareIdentifier identifier)
		{
			// Vendor and model are both cut at the first comma before the vendor's words are
			// stripped from the model. BusType, VendorId and ProductId are copied unchanged.
			var vendorName = TruncateAfterComma(identifier.VendorName);
			var modelName = TruncateAfterComma(identifier.ModelName);
			modelName = RemoveWords(vendorName, modelName);
			return new HardwareIdentifier(vendorName, modelName, identifier.BusType, identifier.VendorId, identifier.ProductId);
		}

		/// <summary>
		/// Deployment accepts only Add, Modify and RefreshFromBag; any other mode is reported as
		/// unsupported.
		/// </summary>
		protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
		{
			return mode == ResourceChangeMode.Add ||
			       mode == ResourceChangeMode.Modify ||
			       mode == ResourceChangeMode.RefreshFromBag;
		}
		
		protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
		{
			// Connection settings and the device flag are written only when the resource is first
			// added.
			if (changeDescriptor.Mode == ResourceChangeMode.Add)
			{
				bag.UpdateBagFromChangeDescriptor(AttributeTag.SerialPortBinding, VisaSymbols.SerialPortBinding, changeDescriptor, x => (SysProperty)x);
				bag.UpdateBagFromChangeDescriptor(AttributeTag.TcpPrimaryHostname, VisaSymbols.Hostname, changeDescriptor, x => (SysProperty)x);
				bag.UpdateBagFromChangeDescriptor(AttributeTag.TcpAddrIP0, VisaSymbols.TcpipIPv4Address, changeDescriptor, x => (SysProperty)x);
				bag.UpdateBagFromChangeDescriptor(VisaCustomTags.TcpLanDeviceName, VisaSymbols.LanDeviceName, changeDescriptor, x => (SysProperty)x);
				bag.UpdateBagFromChangeDescriptor(VisaCustomTags.TcpSocketPort, VisaSymbols.PortNumber, changeDescriptor, x => (SysProperty)x);
				
				// The serial binding is checked first, so a bag with both a serial binding and an
				// IPv4 address gets the serial bus type value. With neither present,
				// ConnectsToBusType is left untouched.
				if (bag.ContainsProperty(AttributeTag.SerialPortBinding))
				{
					bag[AttributeTag.ConnectsToBusType] = (SysProperty)5u;
				}
				else if (bag.ContainsProperty(AttributeTag.TcpAddrIP0))
				{
					bag[AttributeTag.ConnectsToBusType] =(SysProperty)6u;
				}
				bag[AttributeTag.ItemIsDevice] = (SysProperty) true;
			}
			
			// Only RefreshFromBag passes true as the applyIfUndefined argument of each serial
			// setting update below; Add and Modify pass false.
			bool applyIfUndefined = changeDescriptor.Mode == ResourceChangeMode.RefreshFromBag;

			// Serial settings are written in every supported mode, not only on Add.
			bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialBaud, VisaSymbols.BaudRate, changeDescriptor, x => (SysProperty)x, applyIfUndefined);
			bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialDataBits, VisaSymbols.DataBits, changeDescriptor, x => (SysProperty)x, applyIfUndefined);
			// Enum values are converted to uint before wrapping, the reverse of the casts in
			// UpdateContentFromBag.
			bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialFlowCtrl, VisaSymbols.FlowControl, changeDescriptor, x => (SysProperty)(uint)x, applyIfUndefined);
			bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialParity, VisaSymbols.Parity, changeDescriptor, x => (SysProperty)(uint)x, applyIfUndefined);
			bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialStopBits, VisaSymbols.StopBits, changeDescriptor, x => (SysProperty)(uint)x, applyIfUndefined);

			// Mark VISA as the driver when no matching discovery content exists.
			if (applyIfUndefined && (DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(changeDescriptor.Content) == null))
			{
				// The value written is the constant IsVisaHighestWeightedExpert compares against,
				// so a later UpdateContentFromBag on this bag passes the expert check.
				bag.SetProperty(AttributeTag.DriverProgName0, (SysProperty)VisaSystemManagementUtilities.VisaExpertName, false);
			}
		}
	}
}
