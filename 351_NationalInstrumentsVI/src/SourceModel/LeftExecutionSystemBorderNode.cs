using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Left border node of an execution system.
    /// </summary>
    public class LeftExecutionSystemBorderNode : TimedLoopBuiltIn
    {
        private const string ElementName = "LeftExecutionSystemBorderNode";

        /// <summary>
        /// Ensures that the left border node structure of the loop matches that of the right border node.
        /// </summary>
        /// <param name="hints">Hints for this update</param>
        /// <param name="oldBoundsMinusNewBounds">The area in old bounds that aren't in the new bounds.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // Runs after the base layout so the left node's tops are aligned to the right node's
            // final layout; this needs TimedLoop and its right execution-system node to be set.
            SetMatchedTops(this.TimedLoop.RightExecutionSystemBorderNode);
        }

        #region XML Serialization

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                vivisitor.VisitLeftExecutionSystemBorderNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Factory method, for use by XmlParsing.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create the element.</param>
        /// <returns>New element.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static LeftExecutionSystemBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize fills in the element from the parsed data, so it runs after construction
            // and before the element is returned.
            var execSystemStructure = new LeftExecutionSystemBorderNode();
            execSystemStructure.Initialize(elementCreateInfo);
            return execSystemStructure;
        }
        #endregion  // XML Serialization

        /// <summary>
        /// Constructor
        /// </summary>
        protected LeftExecutionSystemBorderNode()
            : base(ExecutionSystemTerminals.LeftBorderNodeTerminalInfo)
        {
            // Terminals come from the left terminal info given to the base constructor; this only
            // fixes the side the node docks to.
            Docking = BorderNodeDocking.Left;
        }
    }
}
