/*
 * Defines the tunnel element of a case structure. An XML factory builds and initializes it when an
 * element named CaseStructure.Tunnel in the VI namespace is parsed, and the tunnel writes itself
 * back under that same name. It reports the base class's namespace compatibilities plus the VI
 * namespace at VersionZero. It exposes its owner as a CaseStructure and sends visitors that
 * understand VI elements to their case tunnel handler.
 */
using System.Collections.Generic;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{ 
    public class CaseTunnel : StackedStructureTunnel
    {
        /// <summary>
        /// Hides the base element name; XmlElementName uses this constant while the factory
        /// attribute repeats the literal, so the two must stay equal for a saved tunnel to be read
        /// back by this factory.
        /// </summary>
        private new const string ElementName = "CaseStructure.Tunnel";

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod("CaseStructure.Tunnel", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static CaseTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new CaseTunnel();
            element.Initialize(elementCreateInfo);

            return element;
        }

        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (ParsableNamespaceVersionCompatibility item in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return item;
                }

                yield return new ParsableNamespaceVersionCompatibility(VirtualInstrumentNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// This is a cast rather than 'as', so reading it when Owner is not a CaseStructure throws
        /// InvalidCastException.
        /// </summary>
        public CaseStructure CaseStructure => (CaseStructure)Owner;

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI-aware visitor gets only VisitCaseTunnel and the method returns early; the base
            // visit runs only for other visitors.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitCaseTunnel(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }
    }
}
