using NationalInstruments.Core;
using System.Xml.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;

#nullable enable
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Case Selector: the terminal which controls the value of the case structure.
    /// </summary>
    public class CaseSelector : CaseTunnel, IFollowerModel
    {
        /// <summary>
        /// Changing this name breaks loading of saved files that use it.
        /// </summary>
        private const string ElementName = "CaseStructure.Selector";
        private const int BaseWidth = 13;
        /// <summary>
        /// Twice BaseWidth; used only while the input is a string and the structure ignores upper
        /// and lower case.
        /// </summary>
        private const int IgnoreCaseWidth = 26;

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        /// <value>The XML element name.</value>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Factory to create an instance of CaseSelector.
        /// NOTE: Factory methods can only have a single parameter of IElementCreateInfo type.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new CaseSelector.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CaseSelector Create(IElementCreateInfo elementCreateInfo)
        {
            var caseSelector = new CaseSelector();
            // Create is the XML parser factory for ElementName in the LabVIEW.VI namespace, so
            // both must stay in step with XmlElementName.
            caseSelector.Init(elementCreateInfo);
            return caseSelector;
        }

        /// <summary>
        /// Creates the selector with a Boolean input terminal and follower docking.
        /// </summary>
        public CaseSelector()
        {
            // The selector is built with a Boolean input, so a new case structure starts as a
            // true/false choice until the wired type changes it.
            var primaryOuterTerminal = (Terminal)MakePrimaryOuterTerminal(null);
            primaryOuterTerminal.Direction = Direction.Input;
            primaryOuterTerminal.DataType = PFTypes.Factory.Boolean;
            primaryOuterTerminal.Hotspot = TerminalHotspots.Input1;
            // Follower docking keeps the selector placed relative to Leader, which is the owning
            // structure.
            Docking = BorderNodeDocking.Follower;
            // The width is set from DesiredWidth here, so a selector created while in ignore-case
            // mode starts at the wider size rather than the base width.
            this.Width = DesiredWidth;
        }

        /// <summary>
        /// The element that this element follows.
        /// </summary>
        public Element Leader => this.Structure;

        /// <summary>
        /// True if this border node can be deleted by the user.  This is a similar concept
        /// to IsLocked, but while IsLocked is a dynamic state this value remains constant
        /// for any instance of the border node.
        /// </summary>
        /// <value><c>true</c> if this instance can delete; otherwise, <c>false</c>.</value>
        public override bool CanDelete => false;


        /// <summary>
        /// The default size for this element.
        /// The View level uses this size when adding the element to the Diagram.
        /// </summary>
        public override SMSize DefaultSize => new SMSize(DesiredWidth, 10);

        /// <summary>
        /// Dispatches to VisitCaseSelector only for IVirtualInstrumentVisitor; the base visit runs
        /// before or after it as BaseCalling asks, and any other visitor gets only the base visit.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor ivi)
            {
                // Super type calls accept first
                if (ivi.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                ivi.VisitCaseSelector(this);

                // Sub type calls accept last
                if (ivi.BaseCalling == ElementVisitorBaseCalling.After)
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
        /// Switches the start terminal to a wire-able terminal of this border node when the
        /// start terminal lies on the structure's owning diagram.
        /// </summary>
        /// <param name="path">Reference path.</param>
        /// <param name="currentStartTerminal">The current start terminal.</param>
        /// <returns>The switched terminal if the start terminal is on the structure's diagram;
        /// otherwise the original terminal.</returns>
        public override BorderNodeTerminal SwitchWireableTerminalIfNecessary(DiagramPath path, BorderNodeTerminal currentStartTerminal)
        {
            // Only a wire starting on the diagram that owns the structure crosses the boundary
            // from outside, so only then is wiring handed to another terminal of this border node;
            // a start terminal on any other diagram is returned unchanged.
            if (currentStartTerminal.Diagram == this.Structure.Diagram)
            {
                return NationalInstruments.Design.WiringHelpers.SwitchWireableTerminal(path, currentStartTerminal, this);
            }
            return currentStartTerminal;
        }

        /// <summary>
        /// Get whether the structure's ignore case property and the terminal's dataType are String or not.
        /// </summary>
        public bool InIgnoreCaseMode => PrimaryOuterTerminal != null && PrimaryOuterTerminal.DataType == PFTypes.String && CaseStructure.IgnoreUpperLowerCase;

        /// <summary>
        /// Get the desired width of this border node.
        /// </summary>
        public int DesiredWidth => InIgnoreCaseMode ? IgnoreCaseWidth : BaseWidth;
    }
}
