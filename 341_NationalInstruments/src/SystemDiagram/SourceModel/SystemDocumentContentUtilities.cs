using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using LocalizedStrings = NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings;
using NationalInstruments.Compiler;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides a collection of public static content-related utilities for the <see cref="ISystemDocumentContent"/>
    /// and <see cref="ISystemModelContent"/> objects.
    /// </summary>
    public static class SystemDocumentContentUtilities
    {
        /// <summary>
        /// Returns Value Symbol boolean
        /// </summary>
        /// <param name="content">ISystemModelContent whose Value Symbol needs to be returned</param>
        /// <returns>Returns Value Symbol boolean</returns>
        public static bool IsHidden(this ISystemModelContent content)
        {
            // The hidden flag is treated as false unless the stored value checks as true, so an
            // unset symbol means visible.
            return content.CheckValueIsTrue(Symbols.Hidden);
        }

        /// <summary>
        /// Returns the Label Text of SystemHardware
        /// </summary>
        /// <param name="content">ISystemModelContent </param>
        /// <returns>Return Label Text of SystemHardware</returns>
        public static string GetMainLabelString(ISystemModelContent content)
        {
            if (!SystemDocumentContent.TryGetSystemDocumentContent(content, out SystemHardware systemHardware))
            {
                // Content that has no system document content has no main label, so callers get an
                // empty string rather than null.
                return string.Empty;
            }

            return LabelService.GetLabelString(systemHardware.MainLabel, content);
        }

        internal static ISystemHardwareContentService GetSystemHardwareContentService(this ISystemDocumentContent content) => GetSystemHardwareContentService(content?.SystemModelContent);

        internal static ISystemHardwareContentService GetSystemHardwareContentService(this ISystemModelContent content)
        {
            // Unrooted content cannot query services or read its definition, so it gets the null
            // service instead of an exception.
            if (!content.IsRooted())
                return NullSystemHardwareContentService.Instance;
            var systemModelContent = (Element)content;
            // Only a service whose binding keywords match the model definition type of this
            // content is used; the first match wins when several bind.
            var bindingKeywords = new BindingKeyword[] { systemModelContent.Definition.ModelDefinitionType };
            var service = content.QueryService<ISystemHardwareContentService>()
                .FirstOrDefault(s => s is IBindableService bindable && BindingKeyword.ShouldBind(bindingKeywords, bindable));
            // (The services are SystemHardwareContentService, which is IBindableService; ISystemHardwareContentService itself isn't.)
            // Callers always get a service object, never null, so they need no null check.
            return service ?? NullSystemHardwareContentService.Instance;
        }

        /// <summary>
        /// Determines whether the software module provided is conflicting with the any software module present in the node.
        /// </summary>
        /// <param name="parent">Parent ISystemModelContent</param>
        /// <param name="child">Child ISystemModelContent</param>
        /// <returns>Returns the result if hardware contains conflicting software. </returns>
        internal static bool ParentProcessContainsConflictingSoftware(this IProcess parent, IProcess child)
        {
            if (!KindUtilities.IsKind<SoftwareKind>(child))
                return false;
            // Only non-software children can never conflict. A sibling conflicts when it is a
            // different process, is shown in the diagram and shares the child's alias name.
            return parent.Subprocesses.Any(x => x != child && x.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram) && x.AliasName == child.AliasName);
        }

        /// <summary>
        /// Checks if the system model content has any document content
        /// </summary>
        /// <param name="systemModelContent">The system model content to verify for document content</param>
        /// <returns>True if systemModelContent has document content, false otherwise.</returns>
        public static bool HasDocumentContent(this ISystemModelContent systemModelContent)
        {
            return systemModelContent.FindSystemDocumentContentManager()
                                     .TryGetSystemDocumentContent(systemModelContent, out _);
        }

        /// <summary>
        /// Checks if any ancestor content of the provided content has document content.
        /// </summary>
        /// <param name="systemModelContent">The content to check for.</param>
        /// <returns>True if any ancestor has document content, false otherwise</returns>
        public static bool HasAncestorWithDocumentContent(ISystemModelContent systemModelContent)
        {
            // The content itself is not checked here, only its ancestors.
            return systemModelContent.AncestorContent.Any(HasDocumentContent);
        }

	    /// <summary>
	    /// Checks if the the provided content or any of its ancestors have document content.
	    /// </summary>
	    /// <param name="systemModelContent">The content to check for.</param>
	    /// <returns>True if the provided content or any ancestors has document content, false otherwise</returns>
	    public static bool HasOrHasAncestorWithDocumentContent(this ISystemModelContent systemModelContent)
	    {
			// Unlike the ancestor-only check, this one includes the content itself.
			return systemModelContent.SelfAndAncestorContent.Any(HasDocumentContent);
	    }

		/// <summary>
		/// Retrieves the hardware component alias from the model. 
		/// </summary>
		/// <param name="content">An instance of <see cref="ISystemModelContent"/> which contains the alias</param>
		/// <returns>The hardware component alias from the model.</returns>
		public static string GetHardwareAlias(this ISystemModelContent content)
        {
            // The return value is ignored because a failed lookup leaves the alias null, which is
            // then turned into an empty string.
            content.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias);
            return hardwareAlias ?? string.Empty;
        }

		/// <summary>
		/// Retrieves the hardware component model name from the model. 
		/// </summary>
		/// <param name="content">An instance of <see cref="ISystemModelContent"/> which contains the model name</param>
		/// <returns>The hardware model name from the model.</returns>
		public static string GetModelName(this ISystemModelContent content)
        {
            // A stored model name that is empty counts as missing, so the catalog display name is
            // used instead.
            if (content.TryGetValue(Symbols.ModelName, out string modelName) && !string.IsNullOrEmpty(modelName))
            {
                return modelName;
            }
            var catalogName = content.GetCatalogItemName();
            // With no palette metadata for the catalog item, the result is an empty string, not
            // null.
            return PaletteDisplayInfoMetadata.GetFromOrDefault(content.GetMetadata(), catalogName)?.DisplayName ?? string.Empty;
        }

        /// <summary>
        /// Retrieves the <see cref="string"/> representation of <see cref="Symbols.ProductFamily"/> symbol.
        /// </summary>
        /// <param name="content">An instance of <see cref="ISystemModelContent"/>.</param>
        /// <returns>The string representation of <see cref="Symbols.ProductFamily"/> symbol.</returns>
        public static string GetProductFamilyLabel(ISystemModelContent content)
        {
            // A stored product family is returned as it is, even when empty; only a missing symbol
            // falls back to the catalog value.
            if (content.TryGetValue(Symbols.ProductFamily, out string value))
            {
                return value;
            }

            var manufacturerFamilyInfo = new AliasNameInfo(content);
            return manufacturerFamilyInfo.CatalogValue ?? string.Empty;
        }

		/// <summary>
		/// Returns the serial number if it is not Counterfeit, return appropriate strings otherwise.
		/// In case the content is not hardware, an empty string is returned
		/// </summary>
		/// <param name="content">An instance of <see cref="ISystemModelContent"/></param>
		/// <returns>Returns the serial number if it is not Counterfeit, return appropriate strings otherwise</returns>
		public static string GetSerialNumberIfValid(ISystemModelContent content)
        {
            // Counterfeit status is checked first, so hardware that is both not genuine and
            // simulated shows the counterfeit label.
            if (content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareNotGenuine))
            {
                return LocalizedStrings.CounterfeitHardware_Label;
            }

            // A simulated device shows the simulated tag instead of any stored serial number.
            if (content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated))
            {
                return LocalizedStrings.SimulatedDeviceTag;
            }

            // A missing or empty serial number gives an empty string.
            return content.TryGetValue(DiscoverySymbols.SerialNumber, out string serialNumber) && !string.IsNullOrEmpty(serialNumber) ? serialNumber : string.Empty;
        }

        /// <summary>
        /// Gets the slot span text.
        /// </summary>
        /// <param name="content">An instance of <see cref="ISystemModelContent"/>.</param>
        /// <returns>String representing slot span value, empty string if slot number is not set.</returns>
        public static string GetSlotNumberText(this ISystemModelContent content)
        {
            if (TryGetFirstSlotNumber(content, out int firstSlot))
            {
                // A span of one or less, or missing module metadata, shows just the single slot
                // number.
                if (TryGetModuleMetadata(content, out var span, out var connectorOffset) && span > 1)
                {
                    // The range starts at the connector slot, which may sit before the recorded
                    // slot. For example, slot 5 with offset 1 and span 3 gives the range 4 to 6.
                    var firstConnectorSlot = firstSlot - connectorOffset;
                    var lastConnectorSlot = firstConnectorSlot + span - 1;

                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SlotRangeLabel, firstConnectorSlot, lastConnectorSlot);
                }

                // Formatted with the current culture by string interpolation.
                return $"{firstSlot}";
            }

            return string.Empty;
        }

        private static bool TryGetFirstSlotNumber(ISystemModelContent content, out int firstSlot)
        {
            if (content.TryGetValue(Symbols.SlotNumber, out int value))
            {
                firstSlot = value;
                return true;
            }
            //In case the content is not yet modelized, if it is hardware,
            //but not modelized, it will not have a slot number.
            //However, in this case we can still get information about
            //the physical properties of the chassis slot in which
            //it is placed, so we can get its slot number
            //by going up the hierarchy.
            if (content.Parent != null && KindUtilities.IsKind<ChassisSlotKind>(content.Parent) && content.Parent.TryGetValue(Symbols.SlotNumber, out int slot))
            {
                // The slot number is borrowed from the parent only when the parent is a chassis
                // slot.
                firstSlot = slot;
                return true;
            }

            // The value -1 means no slot number; callers must check the return value before using
            // it.
            firstSlot = -1;
            return false;
        }

        private static bool TryGetModuleMetadata(ISystemModelContent content, out int span, out int connectorOffset)
        {
            // Metadata is only read from rooted content; unrooted content passes null and so
            // reports no module metadata.
            var moduleMetaData = ModuleMetadata.GetFrom(content.IsRooted() ? content.GetMetadata() : null);
            if (moduleMetaData != null)
            {
                span = moduleMetaData.ModuleSlotSpan;
                connectorOffset = moduleMetaData.ModuleConnectorOffset;
                return true;
            }

            span = 0;
            connectorOffset = 0;
            return false;
        }
    }
}
