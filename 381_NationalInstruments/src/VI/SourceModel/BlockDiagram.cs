using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.Expression;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a VI block diagram.
    /// </summary>
    public class BlockDiagram : RootDiagram
    {
        /// <summary>
        /// The display name is marked not localized, and one static instance is shared by every
        /// diagram.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService = new ElementLocalizableContentService(elem => LocalizationHelpers.NotLocalized("Diagram"));
        private const string ElementName = "BlockDiagram";

        /// <summary>
        /// The identifier used when creating a VI's MOC.  If this identifier changes, all MOCs and LLBs
        /// for every VI ever created will be invalid.  You have been warned!
        /// </summary>
        public const string VIMocIdentifier = "G";

        /// <inheritdoc/>		
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, GeneratedVIMetadataConstants.XmlNamespace); }
        }

        /// <summary>
        /// Factory method that creates BlockDiagram instances. Used in serialization and deserialization.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the element.</param>
        [XmlParserFactoryMethod(ElementName, GeneratedVIMetadataConstants.XmlNamespace)]
        public static new BlockDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var newBlockDiagram = new BlockDiagram();
            newBlockDiagram.Init(elementCreateInfo);
            return newBlockDiagram;
        }

        /// <summary>
        /// Gets the parent (virtual instrument) of the block diagram.
        /// </summary>
        public VirtualInstrument ParentVirtualInstrument => (VirtualInstrument)ElementServices.Definition;

        /// <summary>
        /// Handles the visitor pattern for this element.
        /// </summary>
        /// <param name="visitor">An implementation of the <see cref="IElementVisitor"/> interface that provides handling specific to this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitBlockDiagram(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Queries for services.
        /// </summary>
        /// <typeparam name="T">The Type of the service to query.</typeparam>
        /// <returns>An instance of T or null.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                // The as-cast gives null if T is ILocalizableContentService but the instance does
                // not satisfy T.
                return new QueryResult<T>(_localizableContentService as T);
            }
            else if (typeof(T) == typeof(ISearchable))
            {
                // Falls back to a default service when the base provides none. The diagram itself
                // is always marked as not searchable.
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchable.Searchable = false;
                var protectedDocument = ElementServices?.ReferencingEnvoy?.QueryService<IProtectedDocument>().FirstOrDefault();
                // The diagram is offered as an editor root unless the referencing document reports
                // that it is locked. If no protected-document service exists, the diagram counts
                // as unlocked.
                if (protectedDocument == null || !protectedDocument.IsLocked)
                {
                    searchable.IsRootElementForEditor = true;
                    searchable.EditorRootDisplayName = LocalizedStrings.DiagramEditorRootName;
                }
                return new QueryResult<T>(searchable as T);
            }
            else
            {
                return base.QueryService<T>();
            }
        }
    }
}
