using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Extension methods for various System Designer content types.
    /// </summary>
    public static class DocumentModelUtilities
    {
        /// <summary>
        /// Finds the <see cref="IFacade"/> for the specified <see cref="ISystemDocumentContent"/>. 
        /// </summary>
        /// <param name="content">
        /// The <see cref="ISystemDocumentContent"/> to find the <see cref="IFacade"/> for.
        /// </param>
        /// <returns>Facade</returns>
        public static IFacade FindSystemModelFacade(this ISystemDocumentContent content)
        {
            return ((Element)content).FindSystemModelFacade<IFacade>();
        }

        /// <summary>
        /// Finds the <see cref="IFacade"/> for the specified <see cref="Definition"/>. 
        /// </summary>
        /// <param name="definition">
        /// The <see cref="Definition"/> to find the <see cref="IFacade"/> for.
        /// </param>
        /// <returns>Facade</returns>
        public static IFacade FindSystemModelFacade(this Definition definition)
        {
            return definition.FindSystemModelFacade<IFacade>();
        }

        /// <summary>
        /// Finds the <see cref="ISystemDocumentContentManager"/> for the specified
        /// <see cref="ISystemDiagramContent"/>.
        /// </summary>
        /// <param name="content">
        /// The <see cref="ISystemDiagramContent"/> to find the
        /// <see cref="ISystemDocumentContentManager"/> for.
        /// </param>
        /// <returns>SystemDocumentContentManager</returns>
        public static ISystemDocumentContentManager FindSystemDocumentContentManager(this ISystemDiagramContent content)
        {
            return ((Element)content).GetFirstAncestorOfType<ISystemDocumentContentManager>();
        }

        public static ISystemDocumentContentManager FindSystemDocumentContentManager(this ISystemModelContent content)
        {
            return ((Element)content).GetFirstAncestorOfType<ISystemDocumentContentManager>();
        }

        /// <summary>
        /// Notifies the element that one of its properties has changed because of the given dynamic property symbol.
        /// </summary>
        /// <param name="symbol">Dynamic property symbol</param>
        /// <param name="element">Element</param>
        public static void OnSymbolChanged(DynamicPropertySymbol symbol, Element element)
        {
            foreach (string viewName in GetViewNamesForSymbol(symbol, element))
                element.TransactionRecruiter.EnlistPropertyChanged(element, viewName);
        }

        /// <summary>
        /// Gets the view names that should be notified if the given symbol has changed.
        /// </summary>
        /// <param name="symbol">Dynamic property symbol</param>
        /// <param name="element">Element</param>
        /// <returns>Collection of view names that correspond to the given symbol</returns>
        private static IEnumerable<string> GetViewNamesForSymbol(DynamicPropertySymbol symbol, Element element)
        {
            var documentEntry = element as ISystemDiagramContent;
            if (documentEntry is null)
                yield break;

            // Unrooted model content yields no view names, so no property change is enlisted for
            // it.
            if (!documentEntry.SystemModelContent.IsRooted())
                yield break;

            var mapper = documentEntry.SystemModelContent.QueryService<IPropertyMapperService>().FirstOrDefault();
            if (mapper?.UserFacingPropertyMapper != null)
            {
                foreach (string viewName in mapper.UserFacingPropertyMapper.GetViewNamesForSymbol(symbol))
                    yield return viewName;
            }
        }

        /// <summary>
        /// Try to convert a string to a positive int
        /// </summary>
        /// <param name="input">string to be converted</param>
        /// <returns>nullable int</returns> 
        public static int? TryConvertStringToPositiveInt(string input)
        {
            if (input == null)
            {
                return null;
            }

            // Only the first run of digits is taken, so a sign is dropped: "-12px" gives 12 and
            // "abc" gives null.
            Match match = Regex.Match(input, @"\d+");
            if (match.Success)
            {
                try
                {
                    return Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                }
                catch (OverflowException)
                {
                    // Digit runs too large for an int are clamped: "99999999999" gives
                    // Int32.MaxValue.
                    return Int32.MaxValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Try to convert a string to a positive double
        /// </summary>
        /// <param name="input">string to be converted</param>
        /// <returns>nullable double</returns> 
        public static double? TryConvertStringToPositiveDouble(string input)
        {
            if (input == null)
            {
                return null;
            }

            // Like the int version, only the first digit run counts, so a decimal part is lost:
            // "2.5" gives 2.
            Match match = Regex.Match(input, @"\d+");
            if (match.Success)
            {
                return Convert.ToDouble(match.Value, CultureInfo.InvariantCulture);
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the custom content (the custom groups and their leaf rows) of a system hardware document content
        /// from its system model content; other document content has none and is left as it is.
        /// </summary>
        /// <param name="systemDocumentContent">The system document content.</param>
        public static void RegenerateCustomContent(ISystemDocumentContent systemDocumentContent)
        {
            (systemDocumentContent as SystemHardware)?.RegenerateCustomContent();
        }

        /// <summary>
        /// Will change the view facade and minimized state to ensure the
        /// content is visible. Will do in a separate transaction.
        /// </summary>
        /// <param name="systemDocumentContent">The system document content to make visible</param>
        public static void EnsureVisibleTransacted(ISystemDocumentContent systemDocumentContent)
        {
            using (var transaction = systemDocumentContent.FindSystemModelFacade().TransactionManager.BeginTransaction
                ("Ensure content is visible", TransactionPurpose.User))
            {
                EnsureVisible(systemDocumentContent);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Will change the facade and minimized state of the root level hardware
        /// to ensure the content is visible. Should be done in the context of a
        /// transaction.
        /// </summary>
        /// <param name="systemDocumentContent">
        /// The system document content to make visible
        /// </param>
        public static void EnsureVisible(ISystemDocumentContent systemDocumentContent)
        {
            var rootLevelHardware = SystemHardwareUtilities.FindRootLevelHardware(systemDocumentContent);
            // Nothing is changed when the content is itself the root level hardware or has none.
            if (rootLevelHardware is object && !ReferenceEquals(rootLevelHardware, systemDocumentContent))
            {
                EnsureRootHardwareVisible(rootLevelHardware);
                if (SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled &&
                    systemDocumentContent is SystemHardwareDiagram &&
                    rootLevelHardware.PartsViewVerticalSize != PartsViewVerticalSize.FullyExpanded)
                {
                    // Showing a hardware diagram needs the parts view fully expanded, not just
                    // unhidden.
                    rootLevelHardware.PartsViewVerticalSize = PartsViewVerticalSize.FullyExpanded;
                }
            }
        }

        private static void EnsureRootHardwareVisible(SystemHardware rootHardware)
        {
            if (!rootHardware.InPartsView)
            {
                // Switching to the parts view facade is what shows the root hardware's parts.
                rootHardware.ViewFacade = SystemHardwareConstants.PartsViewFacade;
            }

            if (SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled &&
               rootHardware.PartsViewVerticalSize == PartsViewVerticalSize.Minimized)
            {
                // A minimized parts view is raised only to EmptyHidden here; full expansion is
                // left to the caller's case above.
                rootHardware.PartsViewVerticalSize = PartsViewVerticalSize.EmptyHidden;
            }
        }

        public static bool FindProcessThatCanAdopt(ISystemDocumentContent possibleReparentingTarget, IProcess childProcess, out IProcess appropriateParent)
        {
            if (childProcess == null)
            {
                appropriateParent = null;
                return false;
            }

            // The target's model content is cast directly, so a non-process target throws rather
            // than returning false.
            var processThatMightCanAdopt = (IProcess)possibleReparentingTarget.SystemModelContent;
            if (processThatMightCanAdopt.ProcessFactory.CanAdopt(processThatMightCanAdopt, childProcess))
            {
                appropriateParent = processThatMightCanAdopt;
                return true;
            }

            appropriateParent = null;
            return false;
        }

        /// <summary>
        /// Sets if the SM's top level property to the given value for all targets of
        /// this envoy.
        /// </summary>
        /// <param name="envoy">envoy</param>
        /// <param name="value">value</param>
        public static void SetTopLevelValue(this Envoy envoy, bool value)
        {
            var content = envoy.GetAssociatedContent();
            if (content != null)
            {
                using (var transaction = ((Element)content).TransactionManager.BeginTransactionIfNecessary("Set top level",
                TransactionPurpose.NonUser))
                {
                    content.FindSystemModelFacade().SetValue(content, Symbols.TopLevel, value);
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
            }
        }

        /// GetTopLevelValue just returns false if there is no envoy provided
        public static bool GetTopLevelValue(this Envoy envoy)
        {
            bool topLevel = false;
            // Detached or detaching envoys report false without touching their content.
            if (envoy is null || envoy.IsDetachedOrDetaching()) return false;
            var content = envoy.GetAssociatedContent();
            if (content != null)
            {
                content.TryGetValue(Symbols.TopLevel, out topLevel);
            }
            return topLevel;
        }

        public static IEnumerable<ISystemDocumentContentContainer> FindContainersForAllSlotsOfMultiSlotModule(ISystemDocumentContent module, ISystemDocumentContentContainer parentContainer)
        {
            if ((parentContainer as Restricted.SystemDiagram.SourceModel.SystemHardwareDiagram)?.IsSlot == true)
            {
                IEnumerable<ISystemModelContent> slots;
                ISystemDocumentContentManager manager;
                var parentSlot = ((ISystemDocumentContent) parentContainer).SystemModelContent;
                var moduleContent = module.SystemModelContent;

                if (moduleContent.IsRooted())
                {
                    slots = FindContentForAllSlotsOfModule(module.SystemModelContent, parentSlot);
                    manager = module.SystemModelContent.FindSystemDocumentContentManager();
                }
                else
                {
                    // Null model content means a module is being created, so every slot under the
                    // slot's parent is returned; otherwise the module is being deleted and its
                    // span is read from the catalog.
                    slots = moduleContent == null
                        // Creating a model. We will find slots after this node is connected to the hardware
                        ? parentSlot?.Parent.Subprocesses.OfKind<SlotKind>()
                        // Deleting a model, so model content is set to null. Need to retrieve info from the envoy
                        : FindContentForAllSlotsOfDeletedModule(module.SystemModelContent, parentSlot);
                    manager = parentSlot?.FindSystemDocumentContentManager();
                }

                // With no manager no slot can be mapped to its diagram containers, so nothing is
                // yielded.
                if (manager is null)
                {
                    yield break;
                }

                foreach (var slot in slots)
                {
                    if (manager.TryGetSystemDocumentContent(slot, out var slotContents))
                    {
                        foreach (var systemDocumentContentContainer in slotContents.OfType<ISystemDocumentContentContainer>())
                        {
                            yield return systemDocumentContentContainer;
                        }
                    }
                }
            }
        }

        internal static IEnumerable<ISystemModelContent> FindContentForAllSlotsOfModule(ISystemModelContent module, ISystemModelContent parentSlot)
        {
            // metadata for the module content
            var metadata = module.GetMetadata();

            return FindSlotsOfMultiSlotModuleMetadata(module, parentSlot, metadata);
        }

        internal static IEnumerable<ISystemModelContent> FindContentForAllSlotsOfDeletedModule(
            ISystemModelContent module,
            ISystemModelContent parentSlot)
        {
            var catalog = ((Element)parentSlot).FindSystemModelFacade<ISystemFacade>()?.Catalog;
            var catalogItemName = module.GetCatalogItemName();
            var metadata = catalog?.GetMetadata(catalogItemName);

            return FindSlotsOfMultiSlotModuleMetadata(module, parentSlot, metadata);
        }

        private static IEnumerable<ISystemModelContent> FindSlotsOfMultiSlotModuleMetadata(
            ISystemModelContent module,
            ISystemModelContent parentSlot,
            CatalogMetadata metadata)
        {
            var moduleMetadata = metadata != null ? ModuleMetadata.GetFrom(metadata) : null;
            // Only modules spanning more than one slot are expanded; single-slot modules yield
            // nothing here.
            if (moduleMetadata is object && moduleMetadata.ModuleSlotSpan > 1)
            {
                // list of slots we need to check
                var slots = parentSlot?.Parent?.Subprocesses.OfKind<SlotKind>().ToList();

                if (slots is object && slots.Count > 1)
                {
                    // Final index of the slot being hovered in no connectors are present on module
                    int slotHoveredIndex = ListHelper.IndexOf<ISystemModelContent>(slots, parentSlot) - moduleMetadata.ModuleConnectorOffset;

                    // lower bound will be zero until there are enough slots for the given module slot span
                    int lowerBound = Math.Max(slotHoveredIndex, 0);

                    // The end is capped at the slot count, so a module near the last slot yields
                    // fewer slots than its span.
                    for (var i = lowerBound; i < Math.Min(slotHoveredIndex + moduleMetadata.ModuleSlotSpan, slots.Count); i++)
                    {
                        yield return slots.ElementAt(i);
                    }
                }
            }
        }

        internal static ISystemDocumentContentContainer FindFirstDocumentContentContainer(ISystemDocumentContentManager manager, ISystemModelContent content)
        {
            if (manager is object)
            {
                // Walks up the model parents until some ancestor has a document container, so the
                // nearest enclosing container is returned.
                for (; content is object; content = content.Parent)
                {
                    if (manager.TryGetSystemDocumentContent(content, out var slotContent))
                    {
                        if (slotContent.OfType<ISystemDocumentContentContainer>().FirstOrDefault() is ISystemDocumentContentContainer retVal)
                        {
                            return retVal;
                        }
                    }
                }
            }
            return null;
        }
    }
}
