/*
 * Upgrades saved system diagram XML so that SystemHardware elements for modules containing a
 * target are switched from icon view to parts view. MutateForward walks every SystemHardware
 * element in the tree. It uses the catalog to decide whether the element's SystemModelContent path
 * names a module catalog item that has a target process. For such elements shown in icon view, it
 * copies the size stored on the PartsView facade child into the element's Bounds and sets Facade
 * to PartsView. It returns true if at least one element changed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class UpdateFacadeForModuleWithTargetMutation : ForwardMutation
    {
        private const string Namespace = "http://www.ni.com/SystemDesigner/SystemDiagram";
        private const string SystemHardwareElementName = "SystemHardware";
        private const string SystemModelContentAttributeName = "SystemModelContent";
        private const string SizeAttributeName = "Size";
        private const string BoundsAttributeName = "Bounds";
        private const string FacadeAttributeName = "Facade";
        private const string PartsViewFacadeName = "PartsView";
        private const string IconViewFacadeName = "IconView";
        
        private readonly ICatalog _catalog;

        public UpdateFacadeForModuleWithTargetMutation(string version, DateTime dateAdded, ICatalog catalog)
            : base(version, dateAdded)
        {
            _catalog = catalog;
        }

        public override bool MutateForward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
        {
            // This mutation never adds namespaces.
            addedNamespaces = null;
            bool didMutate = false;
            foreach (var element in rootElement.DescendantsAndSelf(XName.Get(SystemHardwareElementName, Namespace)))
            {
                var systemModelContent = element.Attribute(SystemModelContentAttributeName).Value;
                if (IsCatalogItemModuleWithTarget(systemModelContent))
                {
                    var facade = element.Attribute(FacadeAttributeName);
                    // Only elements currently in icon view are converted. An element with no
                    // Facade attribute gives a null value and is skipped too.
                    if (facade?.Value != IconViewFacadeName)
                    {
                        continue;
                    }

                    var partsViewFacadeElement = FindFacadeElementFor(element, PartsViewFacadeName);
                    SMSize partsViewSize;
                    // The element changes only when a PartsView facade child exists and its Size
                    // parses. In every other case it is left as it was.
                    if (partsViewFacadeElement != null &&
                       XmlModelParserHelpers.TryParseSizeXml(partsViewFacadeElement.Attribute(SizeAttributeName).Value, out partsViewSize))
                    {
                        var boundsAttribute = element.Attribute(BoundsAttributeName);
                        SMRect bounds;
                        if (XmlModelParserHelpers.TryParseRectXml(boundsAttribute.Value, out bounds))
                        {
                            // Only width and height change, so the position is kept. For example,
                            // Bounds of x 10, y 20, width 40, height 30 with a PartsView size of
                            // 120 by 80 becomes x 10, y 20, width 120, height 80.
                            bounds.Height = partsViewSize.Height;
                            bounds.Width = partsViewSize.Width;
                            boundsAttribute.Value = bounds.ToXmlString();
                            facade.Value = PartsViewFacadeName;
                            didMutate = true;
                        }
                    }
                }
            }

            return didMutate;
        }

        private bool IsCatalogItemModuleWithTarget(string systemModelContentPath)
        {
            // Captures the first bracketed segment lazily. For "a[Item]b[Other]" the captured name
            // is "Item". A path without brackets is not treated as a module.
            var match = Regex.Match(systemModelContentPath, @"\[(.*?)\]");
            if (!match.Success)
            {
                return false;
            }

            try
            {
                var catalogItem = _catalog.GetItem(match.Groups[1].Value);
                // A null catalog item, or one with no module-kind root, takes the ?? true branch
                // and returns false.
                if (!catalogItem?.Roots.OfKind<ModuleKind>().Any() ?? true)
                {
                    return false;
                }
                // The item qualifies only if at least one descendant process is of target kind.
                return catalogItem.DescendantProcesses.OfKind<TargetKind>().Any();
            }
            catch (CatalogItemBuilderException)
            {
                return false;
            }
        }

        private XElement FindFacadeElementFor(XElement element, string view)
        {
            // Picks the first SystemDiagramFacadeElement child whose Name attribute equals the
            // view. Children without a Name attribute never match.
            return element.Elements(XName.Get("SystemDiagramFacadeElement", Namespace)).FirstOrDefault(e =>
            {
                var nameAttribute = e.Attribute("Name");
                return nameAttribute?.Value == view;
            });
        }
    }
}
