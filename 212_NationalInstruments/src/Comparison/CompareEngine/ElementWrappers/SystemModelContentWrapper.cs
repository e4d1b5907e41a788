/*
 * Wraps system model content for comparison. Its match key is the content's kind name, so matching
 * pairs up contents of the same kind. The comparable properties add the content's own Values,
 * minus the envoy identifier, to the base set. Bounds is the union of the bounds of every diagram
 * node that shows this content, and falls back to the base bounds when there is no manager, no
 * document content, or only an empty union.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// SystemModelContentWrapper.
    /// </summary>
    [DebuggerDisplay("Alias = {SystemModelContent.AliasName} Name = {SystemModelContent.Name}")]
    internal class SystemModelContentWrapper : ContentWrapper
    {
        /// <summary>
        /// SystemModelLibraryWrapper
        /// </summary>
        public SystemModelContentWrapper(ISystemModelContent content, ElementWrapper ownerWrapper) : base((Content)content, ownerWrapper)
        {
            _systemModelContent = content;
            // Wrappers whose kind names differ get different match keys.
            MatchKey = content.Kind.Name.ToString();
        }

        /// <summary>
        /// Gets the dynamic properties comparable from Self
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                List<KeyValuePair<PropertySymbol, object>> dynamicProperties = new List<KeyValuePair<PropertySymbol, object>>();
                foreach (var pair in SystemModelContent.Values)
                {
                    // The envoy identifier is skipped, so it never shows up as a property
                    // difference.
                    if (pair.Key == NationalInstruments.SystemModel.Symbols.EnvoyIdentifier)
                    {
                        continue;
                    }
                    dynamicProperties.Add(new KeyValuePair<PropertySymbol, object>(pair.Key, pair.Value));
                }
                // Concat does not remove duplicates, so a key present both in the base set and in
                // Values appears twice.
                return base.ComparableDynamicPropertiesFromSelf.Concat(dynamicProperties);
            }
        }

        private ISystemModelContent _systemModelContent;
        /// <summary>
        /// SystemModelContent
        /// </summary>
        public ISystemModelContent SystemModelContent { get { return _systemModelContent; } }

        /// <summary>
        /// Gets the bounds of the diagram nodes showing the system model content.
        /// </summary>
        public override SMRect Bounds
        {
            get
			{				
                ISystemDocumentContentManager systemDocumentContentManager = DocumentModelUtilities.FindSystemDocumentContentManager(_systemModelContent);
                if(systemDocumentContentManager != null)
                {
                    IEnumerable<ISystemDocumentContent> systemDocumentContentCollection;
                    // Starts empty, so that with no node contents the IsEmpty check below falls
                    // back to the base bounds.
                    SMRect result = SMRect.EmptySMRect;
                    if(systemDocumentContentManager.TryGetSystemDocumentContent(_systemModelContent, out systemDocumentContentCollection))
                    {
                        // Only document contents that are Nodes add to the union; other kinds are
                        // ignored.
                        foreach (var node in systemDocumentContentCollection.OfType<Node>())
                        {
                            result.Union(node.Bounds);
                        }
                        if(!result.IsEmpty)
                        {
                            return result;
                        }
                    }
                }
                // Reached when there is no manager, when the lookup fails, or when the union stays
                // empty.
                return base.Bounds;
            }
        }
    }
}
