using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// loop diagram class
    /// </summary>
    public class LoopDiagram : NestedDiagram
    {
        /// <summary>
        /// The local name written to and read from saved files; the factory attribute and
        /// XmlElementName share it.
        /// </summary>
        private const string ElementName = "LoopDiagram";

        /// <summary>
        /// One stateless arrange behavior is shared by all loop diagrams; each instance wraps it in
        /// its own array for QueryService.
        /// </summary>
        private static readonly LoopArrangeBehavior _arrangeBehavior = new LoopArrangeBehavior();
        private readonly DiagramArrangeBehavior[] _behaviors = new DiagramArrangeBehavior[] { _arrangeBehavior };
        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value></value>
        /// <seealso cref="Element.XmlElementName" />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// xml factory method
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="elementCreateInfo" /></param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LoopDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var diagram = new LoopDiagram();
            diagram.Initialize(elementCreateInfo);
            return diagram;
        }

        /// <summary>
        /// Create a new instance of <see cref="LoopDiagram" />.
        /// </summary>
        public LoopDiagram()
        {
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <exception cref="System.ArgumentNullException">visitor</exception>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual instrument visitors get the loop-diagram callback; all others fall back to
            // the generic element visit.
            var vVisitor = visitor as IVirtualInstrumentVisitor;
            if (vVisitor != null)
                vVisitor.VisitLoopDiagram(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Return the first instance of the service, else null.
        /// <para/>
        /// Includes guidance for arrange for anything that accesses this method.
        /// </summary>
        /// <typeparam name="T">type of service</typeparam>
        /// <returns>service instance</returns>
        public override QueryResult<T> QueryService<T>()
        {
            //If the arrange behavior is of the requested type, the arrange
            // behaviors are appended to the base query result.
            if (_behaviors[0] is T)
            {
                // Base results come first, so a caller taking only the first service still gets
                // whatever the base provides before the loop arrange behavior.
                return base.QueryService<T>().AppendedWith(new QueryResult<T>(_behaviors as IEnumerable<T>));
            }
            // Requests for any other service type leave the arrange behavior out.
            return base.QueryService<T>();
        }
    }
}
