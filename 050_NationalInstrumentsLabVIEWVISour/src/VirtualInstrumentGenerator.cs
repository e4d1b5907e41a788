using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Linq;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.Design;
using System.Text;
using System.Globalization;
using NationalInstruments.LabVIEW.VI.Modeling;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;


namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    //The dependency amongst we have on various Libraries like VirtualInstrument.cs, VirtualInstrumentGenerator.cs is very high. Divide it into classes would mean that each of them should now know the state of all the others. That is more complex than it is now.
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    [Export(typeof(VirtualInstrumentGenerator))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class VirtualInstrumentGenerator : XmlModelGenerator, IVirtualInstrumentVisitor
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public const string SchemaUri = "http://www.vendor.example/VirtualInstrument.xsd";
        public const string NoStructurePrefix = "NoStructure";

        /// <summary>
        /// The current property context data.
        /// </summary>
        private PropertyContext _currentPropertyContext;

        #region IVirtualInstrumentVisitor Members
        #region Declarations

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the VirtualInstrument
        /// </summary>
        /// <param name="vi">The virtual instrument being visited</param>
        public void VisitVirtualInstrument(VirtualInstrument vi)
        {
            // The root element carries SchemaUri as its namespace; every child written with
            // SchemaUri then shares that default namespace instead of redeclaring it.
            XmlWriter.WriteStartElement("VirtualInstrument", SchemaUri);
            XmlWriter.WriteAttributeString("IsTopLevel", vi.IsTopLevel.ToXmlString());
            XmlWriter.WriteAttributeString("IsReentrant", vi.IsReentrant.ToXmlString());
            if (!string.IsNullOrEmpty(vi.Description))
            {
                XmlWriter.WriteAttributeString("Description", vi.Description);
            }
            // The format version is a fixed literal, not taken from the model, so every file
            // written by this generator claims the same version whatever the VI contains.
            XmlWriter.WriteAttributeString("Version", "1.0.2.0");
            // Definition attributes must go out before any child element is started, because
            // XmlWriter rejects attributes once element content has begun.
            WriteDefinitionAttributes(vi, _currentPropertyContext);
            // Data items are written before the panel and diagram, so a reader sees each
            // declaration before any DataAccessor that names it.
            foreach (DataItem dataItem in vi.DataItems)
            {
                RouteGenerator(dataItem, this);
            }
            // A VI may have no front panel; in that case the element is left out entirely rather
            // than written empty.
            if (vi.FrontPanel != null)
            {
                RouteGenerator(vi.FrontPanel, this);
            }
            RouteGenerator(vi.BlockDiagram, this);
            // VisitIcon decides whether anything is emitted for an icon; a VI read off the UI thread has
            // none until that thread makes it, and writes none (the parser reads a missing Icon as the default).
            if (vi.Icon != null)
            {
                RouteGenerator(vi.Icon, this);
            }

            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the FrontPanel
        /// </summary>
        /// <param name="frontPanel">The Front Panel of the virtual instrument being visited</param>
        public void VisitFrontPanel(FrontPanel frontPanel)
        {
            // NOTE: This method is overridden at runtime for source model tests and WPF control tests,
            // where it writes the XAML into a different XmlWriter.  So be careful about what you put 
            // in here.

            XmlWriter.WriteStartElement("FrontPanel", SchemaUri);
            // The panel is written as XAML inside the FrontPanel element, using the same writer,
            // so its markup nests directly under this element.
            frontPanel.GenerateXaml(XmlWriter, XamlGeneratorOption.Default, XamlPlatformOption.None);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Block Diagram
        /// </summary>
        /// <param name="blockDiagram">The block diagram being visited</param>
        public void VisitBlockDiagram(BlockDiagram blockDiagram)
        {
            XmlWriter.WriteStartElement("BlockDiagram", SchemaUri);

            // Attributes have to precede VisitDiagram, which starts writing child elements.
            WriteElementAttributes(blockDiagram, _currentPropertyContext);

            VisitDiagram(blockDiagram);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Icon
        /// </summary>
        /// <param name="icon">The Icon of the virtual instrument being visited</param>
        public void VisitIcon(Icon icon)
        {
            // A default icon writes nothing at all, so an absent Icon element stands for the
            // default icon.
            if (!icon.IsDefault)
            {
                XmlWriter.WriteStartElement("Icon", SchemaUri);
                icon.GenerateXaml(XmlWriter, XamlGeneratorOption.Default);
                XmlWriter.WriteEndElement();
            }
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the XAML Element.
        /// This will allow VI objects to be written as XAML element markup
        /// </summary>
        /// <param name="proxy">The proxy element to be written as XAML element markup</param>
        public void VisitXamlElement(XamlElement proxy)
        {
            // A fresh XamlModelGenerator is fetched from the host on each call and pointed at this
            // writer and property context, so its output lands inline at the current position.
            XamlModelGenerator xamlGenerator = Host.GetExportedValue<XamlModelGenerator>();
            xamlGenerator.Initialize(XmlWriter, XamlGeneratorOption.Default, _currentPropertyContext);
            xamlGenerator.GenerateXamlElement(proxy, XamlGeneratingHints.IgnoreAttachedPropertiesFromOtherNamespaces | XamlGeneratingHints.IgnoreCustomAttachedProperties);
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to Visit the MergeScript
        /// </summary>
        /// <param name="script">The merge script to visit</param>
        public void VisitMergeScript(MergeScript script)
        {
            // LabVIEW presently does not recognize conflict resolution scripts.
            // We do not want to change this behavior until the class has been
            // publicly released (FB=619650), so just write out nothing.
            return;
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Source File
        /// </summary>
        /// <param name="sourceFile">The source file to visit</param>
        public void VisitSourceFile(SourceFile sourceFile)
        {
            // Source files and namespaces are containers this generator is never routed to;
            // reaching here means routing went wrong, so the call fails loudly rather than writing
            // nothing.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Namespace
        /// </summary>
        /// <param name="n">The namespace to visit</param>        
        public void VisitNamespace(NationalInstruments.SourceModel.Modeling.Namespace n)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to Visit the WhileLoop structure.
        /// </summary>
        /// <param name="whileLoop">The while loop being visited</param>
        public void VisitWhileLoop(WhileLoop whileLoop)
        {
            XmlWriter.WriteStartElement("WhileLoop", SchemaUri);
            // Attributes are written before BeginStructure so they belong to the WhileLoop element
            // itself and not to any child.
            WriteStructureAttributes(whileLoop,
                ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            // DiagramId records the nested diagram's identifier so the loop and its inner diagram
            // can be matched when read back.
            XmlWriter.WriteAttributeString("DiagramId", QualifiedName.EncodeIdentifier(whileLoop.NestedDiagram.Identifier));
            // Inside the using block, border nodes see IsInStructure as true and StructurePrefix
            // as "WhileLoop", so tunnels and the condition come out as "WhileLoop.Tunnel",
            // "WhileLoop.Condition" and so on.
            using (BeginStructure("WhileLoop"))
            {
                RouteGenerator(whileLoop.NestedDiagram, this);

                // Border nodes are written after the nested diagram, still inside the structure
                // scope so their prefixed element names resolve.
                foreach (var borderNode in whileLoop.BorderNodes)
                {
                    RouteGenerator(borderNode, this);
                }
            }
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Like the while loop, plus an interrupt name and the sequence in/out terminals, which are
        /// written as children before the structure scope opens.
        /// </summary>
        public void VisitConfigurableWhileLoop(ConfigurableWhileLoop whileLoop)
        {
            XmlWriter.WriteStartElement("ConfigurableWhileLoop", SchemaUri);
            WriteStructureAttributes(whileLoop,
                ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            XmlWriter.WriteAttributeString("DiagramId", QualifiedName.EncodeIdentifier(whileLoop.NestedDiagram.Identifier));
            // InterruptName is written directly, so a null value here is handed straight to
            // XmlWriter.
            XmlWriter.WriteAttributeString("InterruptName", whileLoop.InterruptName);
            // The sequence terminals are written outside BeginStructure and so are not prefixed by
            // the loop name.
            WriteTerminal(whileLoop.SequenceInTerminal, TerminalAttributes.Default, _currentPropertyContext);
            WriteTerminal(whileLoop.SequenceOutTerminal, TerminalAttributes.Default, _currentPropertyContext);
            using (BeginStructure("ConfigurableWhileLoop"))
            {

                RouteGenerator(whileLoop.NestedDiagram, this);

                foreach (var borderNode in whileLoop.BorderNodes)
                {
                    RouteGenerator(borderNode, this);
                }
            }
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to Visit the ForLoop structure.
        /// </summary>
        /// <param name="forLoop">The for loop being visited</param>
        public void VisitForLoop(ForLoop forLoop)
        {
            XmlWriter.WriteStartElement("ForLoop", SchemaUri);
            // Unlike the while loop, DiagramId is written before the structure attributes here;
            // both are attributes of the same element, so only their order in the output differs.
            XmlWriter.WriteAttributeString("DiagramId", QualifiedName.EncodeIdentifier(forLoop.NestedDiagram.Identifier));
            WriteStructureAttributes(forLoop, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            using (BeginStructure("ForLoop"))
            {
                RouteGenerator(forLoop.NestedDiagram, this);

                foreach (var borderNode in forLoop.BorderNodes)
                {
                    RouteGenerator(borderNode, this);
                }
            }

            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to Visit the FlatSequence structure
        /// </summary>
        /// <param name="flatSequence">The simple structure being visited</param>
        public void VisitFlatSequence(FlatSequence flatSequence)
        {
            XmlWriter.WriteStartElement("FlatSequence", SchemaUri);

            WriteStructureAttributes(
                        flatSequence,
                        ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);

            using (BeginStructure("FlatSequence"))
            {
                foreach (var nestedDiagram in flatSequence.NestedDiagrams)
                {
                    // Each frame is its own "FlatSequence.Frame" element, written in
                    // NestedDiagrams order; the order of frames in the file is the order of
                    // execution frames in the model.
                    XmlWriter.WriteStartElement("FlatSequence.Frame");

                    this.WriteDiagramAttributes(nestedDiagram, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
                    // BeginDiagram is entered here around the routed diagram; the frame's
                    // attributes are written first so they stay on the Frame element.
                    using (BeginDiagram(nestedDiagram))
                    {
                        RouteGenerator(nestedDiagram, this);
                    }
                    XmlWriter.WriteEndElement();
                }

                // Tunnels are written once for the whole sequence, after all frames, not per
                // frame.
                foreach (var borderNode in flatSequence.BorderNodes)
                {
                    RouteGenerator(borderNode, this);
                }
            }
            XmlWriter.WriteEndElement();
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableFlatCaseStructure(ConfigurableFlatCaseStructure structure)
        {
            // Shares the case-structure writer; only the element name and the prefix used for its
            // children differ.
            VisitCaseStructureCore(structure, "ConfigurableFlatCaseStructure");
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor that visits the FlatSequenceTunnel
        /// </summary>
        /// <param name="tunnel">The sequence tunnel virtual instrument object to visit</param>
        public void VisitFlatSequenceTunnel(FlatSequenceTunnel tunnel)
        {
            // Outside any structure a tunnel writes nothing, because its element name depends on
            // the enclosing structure's prefix.
            if (IsInStructure)
            {
                // With prefix "FlatSequence" this writes "FlatSequence.Tunnel".
                XmlWriter.WriteStartElement(StructurePrefix + ".Tunnel", SchemaUri);
                WriteBorderNodeAttributes(tunnel, WireableAttributes.IncludeIsWireable, ViewModelAttributes.IncludePosition, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the CaseStructure
        /// </summary>
        /// <param name="caseStructure">The case structure being visited</param>
        public void VisitCaseStructure(CaseStructure caseStructure)
        {
            VisitCaseStructureCore(caseStructure, "CaseStructure");
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void VisitCaseStructureCore(CaseStructure caseStructure, string structurePrefix)
        {
            //Faux write the element name with a fake prefix
            XmlWriter.WriteStartElement(structurePrefix, SchemaUri);
            WriteStructureAttributes(caseStructure, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            // The selector's data type is encoded inline so the case patterns can be read back
            // against it.
            XmlWriter.WriteAttributeString("DataType", InlineWriter.ToEncodedType(caseStructure.SelectorType));
            XmlWriter.WriteAttributeString("UserSelectorBounds", caseStructure.UserSelectorRect.ToXmlString());
            // Selected and Default are optional; each is written only when the structure has such
            // a case, and the attribute holds the encoded identifier of that case diagram.
            if (caseStructure.SelectedCase != null)
            {
                XmlWriter.WriteAttributeString("Selected", QualifiedName.EncodeIdentifier(caseStructure.SelectedCase.Identifier));
            }
            if (caseStructure.DefaultCase != null)
            {
                XmlWriter.WriteAttributeString("Default", QualifiedName.EncodeIdentifier(caseStructure.DefaultCase.Identifier));
            }
            // Configurable case structures also record their paired method call and sequence out
            // terminal; plain case structures never write these.
            if (caseStructure is ConfigurableCaseStructure)
            {
                // The paired call's Identifier is written without EncodeIdentifier, unlike the
                // Selected and Default attributes.
                XmlWriter.WriteAttributeString("PairedConfigurableMethodCall", (((ConfigurableCaseStructure)caseStructure).PairedConfigurableMethodCall).Identifier);
                //(case.SequenceInTerminal has no meaning and seems to be unused)
                WriteTerminal(((ConfigurableCaseStructure)caseStructure).SequenceOutTerminal,
                              TerminalAttributes.Default, _currentPropertyContext);
            }

            using (BeginStructure(structurePrefix))
            {
                foreach (var nestedDiagram in caseStructure.NestedDiagrams)
                {
                    // Each case diagram is routed and reaches VisitCaseDiagram, which writes it as
                    // a prefixed child element.
                    RouteGenerator(nestedDiagram as NestedDiagram, this);
                }

                foreach (var borderNode in caseStructure.BorderNodes)
                {
                    RouteGenerator(borderNode, this);
                }
            }
            XmlWriter.WriteEndElement();
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableCaseStructure(ConfigurableCaseStructure configurableCaseStructure)
        {
            VisitCaseStructureCore(configurableCaseStructure, "ConfigurableCaseStructure");
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the DataAccessor node
        /// </summary>
        /// <param name="dataAccessor">The data accessor being visited</param>
        public void VisitDataAccessor(DataAccessor dataAccessor)
        {
            XmlWriter.WriteStartElement("DataAccessor", SchemaUri);
            // The accessor refers to its data item by name only; the data item itself is written
            // once at VI level.
            XmlWriter.WriteAttributeString("DataItem", dataAccessor.DataItemName);
            WriteNodeAttributes(dataAccessor, WireableAttributes.Default, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);

            var dataItem = dataAccessor.DataItem;
            // Need to write DataAccessor.DataItemTerminal to preserve wires going into that terminal
            // But we don't want to declare the data type because it's based on the data item.
            WriteTerminal(dataAccessor.Terminal,
                TerminalAttributes.IncludeIdentifier
                | TerminalAttributes.IncludeName
                | TerminalAttributes.IncludeBorderDirection
                | TerminalAttributes.IncludeNestedDiagramDirection,
                _currentPropertyContext);

            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor that visits the Loop node.
        /// </summary>
        /// <param name="loop">The loop virtual instrument object to visit</param>
        public void VisitLoop(Loop loop)
        {
            // Loop is an abstract base; concrete loops have their own visit methods.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor that visits the LoopTunnel.
        /// </summary>
        /// <param name="loopTunnel">The loop tunnel virtual instrument object to visit</param>
        public void VisitLoopTunnel(LoopTunnel loopTunnel)
        {
            // Plain loop tunnels write only position; the configurable variant also writes size.
            VisitLoopTunnelCore(loopTunnel, "Tunnel", ViewModelAttributes.IncludePosition);
        }

        private void VisitLoopTunnelCore(LoopTunnel loopTunnel, string tunnelString, ViewModelAttributes viewModelAttributes)
        {
            //Faux write the element name with a fake prefix
            if (IsInStructure)
            {
                XmlWriter.WriteStartElement(StructurePrefix + "." + tunnelString, SchemaUri);
                // AutoIndex uses bool.ToString, giving "True" or "False", not the ToXmlString form
                // used elsewhere.
                XmlWriter.WriteAttributeString("AutoIndex", loopTunnel.AutoIndex.ToString());
                WriteBorderNodeAttributes(loopTunnel, WireableAttributes.IncludeIsWireable, viewModelAttributes, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// The same writer as loop tunnels, under a different element suffix and with size
        /// included.
        /// </summary>
        public void VisitConfigurableLoopTunnel(ConfigurableLoopTunnel configurableLoopTunnel)
        {
            VisitLoopTunnelCore(configurableLoopTunnel, "ConfigurableLoopTunnel", ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize);
        }
        
        public void VisitConfigurableCaseTunnel(ConfigurableCaseTunnel configurableCaseTunnel)
        {
            VisitCaseTunnelCore(configurableCaseTunnel, "ConfigurableCaseTunnel", ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize);
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to visit the LoopCondition.
        /// </summary>
        /// <param name="loopCondition">The loop condition being visited</param>
        public void VisitLoopCondition(LoopCondition loopCondition)
        {
            //Faux write the element name with a fake prefix
            if (IsInStructure)
            {
                XmlWriter.WriteStartElement(StructurePrefix + ".Condition", SchemaUri);
                // ContinueIfTrue is written only when true; an absent attribute reads back as
                // false.
                if (loopCondition.ContinueIfTrue)
                {
                    XmlWriter.WriteAttributeString("ContinueIfTrue", loopCondition.ContinueIfTrue.ToXmlString());
                }
                WriteNodeAttributes(loopCondition, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitBuiltInConfigurableMethodCall(BuiltInConfigurableMethodCall builtInConfigurableMethodCall)
        {
            //Faux write the element name with a fake prefix
            if (IsInStructure)
            {
                // The "BuiltInMethod" element wraps a full configurable-method-call element
                // written inside it, so the call type sits on the wrapper.
                XmlWriter.WriteStartElement(StructurePrefix + ".BuiltInMethod", SchemaUri);
                XmlWriter.WriteAttributeString("CallType", builtInConfigurableMethodCall.CallType.ToString());
                VisitConfigurableMethodCall(builtInConfigurableMethodCall);
                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to visit the LoopCount.
        /// </summary>
        /// <param name="loopCount">The loop count being visited</param>
        public void VisitLoopCount(LoopCount loopCount)
        {
            //Faux write the element name with a fake prefix
            if (IsInStructure)
            {
                XmlWriter.WriteStartElement(StructurePrefix + ".Count", SchemaUri);
                // Only wireable attributes are written, with no position, so the count terminal
                // has no stored placement of its own.
                WriteWireableAttributes(loopCount, WireableAttributes.IncludeIsWireable, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to visit the LoopIteration.
        /// </summary>
        /// <param name="loopIteration">The loop iteration being visited</param>
        public void VisitLoopIteration(LoopIteration loopIteration)
        {
            //Faux write the element name with a fake prefix
            if (IsInStructure)
            {
                XmlWriter.WriteStartElement(StructurePrefix + ".Iteration", SchemaUri);
                WriteNodeAttributes(loopIteration, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Literal node.
        /// </summary>
        /// <param name="literal">The literal being visited</param>
        public void VisitLiteral(Literal literal)
        {
            XmlWriter.WriteStartElement("Literal", SchemaUri);
            WriteNodeAttributes(literal, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            // Interpretation and DataType go on before the value text; attributes cannot follow
            // element content.
            XmlWriter.WriteAttributeString("Interpretation", literal.Interpretation.ToString());
            XmlWriter.WriteAttributeString("DataType", InlineWriter.ToEncodedType(literal.DataType));
            // The literal's value is the element's text content, encoded from the literal.
            XmlWriter.WriteValue(literal.ToEncodedText());
            XmlWriter.WriteEndElement();
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the MethodCall node
        /// </summary>
        /// <param name="methodCall">The method call being visited</param>
        public void VisitMethodCall(MethodCall methodCall)
        {
            XmlWriter.WriteStartElement("MethodCall", SchemaUri);
            WriteNodeAttributes(methodCall, WireableAttributes.Default, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            // Target is the encoded reference to the called item; terminals follow as child
            // elements in NodeTerminals order.
            XmlWriter.WriteAttributeString("Target", methodCall.Target.ToEncodedString());
            foreach (NodeTerminal terminal in methodCall.NodeTerminals)
            {
                WriteTerminal(terminal, TerminalAttributes.Default, _currentPropertyContext);
            }
            XmlWriter.WriteEndElement();
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableMethodCall(ConfigurableMethodCall methodCall)
        {
            VisitConfigurableMethodCallCore(methodCall, "ConfigurableMethodCall");
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitPairedConfigurableMethodCall(PairedConfigurableMethodCall methodCall)
        {
            VisitConfigurableMethodCallCore(methodCall, "PairedConfigurableMethodCall");
        }

        public void VisitSequenceNode(SequenceNode sequenceNode)
        {
            XmlWriter.WriteStartElement("SequenceNode", SchemaUri);
            WriteNodeAttributes(sequenceNode, WireableAttributes.Default, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            foreach (NodeTerminal terminal in sequenceNode.NodeTerminals)
            {
                WriteTerminal(terminal, TerminalAttributes.Default, _currentPropertyContext);
            }
            XmlWriter.WriteEndElement();
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void VisitConfigurableMethodCallCore(ConfigurableMethodCall methodCall, String methodCallType)
        {
            XmlWriter.WriteStartElement(methodCallType, SchemaUri);
            WriteNodeAttributes(methodCall, WireableAttributes.Default, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            XmlWriter.WriteAttributeString("Target", methodCall.Target.ToEncodedString());
            // FreshlyCreatedMyBlock is written only when true; absence means false.
            if(methodCall.FreshlyCreatedMyBlock)
            {
                XmlWriter.WriteAttributeString("FreshlyCreatedMyBlock", methodCall.FreshlyCreatedMyBlock.ToXmlString());
            }
            // Paired calls record the identifier of their paired structure, the counterpart of
            // PairedConfigurableMethodCall written on configurable case structures.
            if (methodCall is PairedConfigurableMethodCall)
            {
                XmlWriter.WriteAttributeString("PairedStructure", ((PairedConfigurableMethodCall)methodCall).PairedStructure.Identifier);
            }
            if (methodCall is ConfigurableMegaAccessor)
            {
                XmlWriter.WriteAttributeString("AccessorType", ((ConfigurableMegaAccessor)methodCall).ConfigurableMegaAccessorType.ToString());
            }
            // The comment text is written only for comment blocks.
            if (methodCall.IsCommentBlock)
            {
                XmlWriter.WriteAttributeString("Comment", methodCall.CommentText);
            }
            // Sensor-read sub-calls are nested as child ConfigurableMethodCall elements, and only
            // when this call is a datalog; otherwise the loop runs but writes nothing.
            foreach (ConfigurableMethodCall sensorReadMethodCall in methodCall.SensorReadSubVIs)
            {
                if (methodCall.IsDatalog)
                {
                    this.VisitConfigurableMethodCall(sensorReadMethodCall);    
                }
            }
            // Configurable terminals are each wrapped in their own element so ConfiguredValue can
            // be stored beside the terminal; a null value omits the attribute.
            foreach (ConfigurableMethodTerminal methodTerminal in methodCall.ConfigurableMethodTerminals)
            {
                XmlWriter.WriteStartElement("ConfigurableMethodTerminal", SchemaUri);
                if (methodTerminal.ConfiguredValue != null)
                {
                    XmlWriter.WriteAttributeString("ConfiguredValue", methodTerminal.ConfiguredValue);
                }
                WriteTerminal(methodTerminal, TerminalAttributes.Default, _currentPropertyContext);
                XmlWriter.WriteEndElement();

            }
            // Remaining terminals are written plain; the filter keeps configurable terminals from
            // being written twice.
            foreach (NodeTerminal terminal in methodCall.NodeTerminals.Where(t => !(t is ConfigurableMethodTerminal)))
            {
                WriteTerminal(terminal, TerminalAttributes.Default, _currentPropertyContext);
            }
            XmlWriter.WriteEndElement();
        }

        public void VisitConfigurableWaitFor(ConfigurableWaitFor callStatic)
        {
            VisitConfigurableMethodCallCore(callStatic, "ConfigurableWaitFor");
        }

        public void VisitConfigurableMegaAccessor(ConfigurableMegaAccessor configurableMegaAccessor)
        {
            VisitConfigurableMethodCallCore(configurableMegaAccessor, "ConfigurableMegaAccessor");
        }

        public void VisitInterruptsToListenForDataItem(InterruptsToListenForDataItem interruptsToListenForDataItem)
        {
            VisitDataItemCore(interruptsToListenForDataItem, "InterruptsToListenForDataItem");
        }

        public void VisitConfigurableMethodTerminal(ConfigurableMethodTerminal callStatic)
        {
            // Forwarding to VisitNodeTerminal means this call throws NotImplementedException.
            VisitNodeTerminal(callStatic);
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Wire
        /// </summary>
        /// <param name="wire">The wire being visited</param>
        public void VisitWire(Wire wire)
        {
            WriteWire(wire, "Wire", SchemaUri, _currentPropertyContext);
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Structure
        /// </summary>
        /// <param name="structure">The structure being visited</param>
        public void VisitStructure(Structure structure)
        {
            // We never visit abstract structures.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit a diagram
        /// </summary>
        /// <param name="diagram">The diagram being visited</param>
        public void VisitDiagram(Diagram diagram)
        {
            using (BeginDiagram(diagram))
            {
                // Wireable terminals are skipped here because they are written by their owning
                // nodes or structures.
                foreach (Element child in from c in diagram.Children where !(c is WireableTerminal) select c)
                {
                    RouteGenerator(child, this);
                }
            }
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the border node
        /// </summary>
        /// <param name="borderNode">The border node to visit</param>
        public void VisitBorderNode(BorderNode borderNode)
        {
            // Specific handling of this in child Visit* methods
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Element
        /// </summary>
        /// <param name="element">The element to visit</param>
        public void VisitElement(Element element)
        {
            // This generator does not implement the abstract modeling class Source File, and so it never
            // visits an abstract element.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Node
        /// </summary>
        /// <param name="node">The node to visit</param>
        public void VisitNode(Node node)
        {
            // We never visit abstract nodes.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the DataItem
        /// </summary>
        /// <param name="dataItem">The data item to visit</param>
        public void VisitDataItem(DataItem dataItem)
        {
            VisitDataItemCore(dataItem, "DataItem");
        }

        /// <summary>
        /// Shared by plain data items and InterruptsToListenForDataItem; only the element name
        /// differs.
        /// </summary>
        public void VisitDataItemCore(DataItem dataItem, String elementNameToWrite)
        {
            XmlWriter.WriteStartElement(elementNameToWrite, SchemaUri);
            // Name goes through WritePropertyForElement, unlike the other attributes, so it is
            // written with the property context.
            WritePropertyForElement(dataItem, "Name", dataItem.Name.ToEncodedString(), _currentPropertyContext);
            XmlWriter.WriteAttributeString("DataType", InlineWriter.ToEncodedType(dataItem.DataType));
            XmlWriter.WriteAttributeString("DefaultTerminalDirection", dataItem.DefaultTerminalDirection.ToString());
            // Call usage, direction and index are written only for data items used in calls;
            // CallIndex uses invariant culture so the digits do not depend on the machine's
            // locale.
            if (dataItem.ForCall)
            {
                XmlWriter.WriteAttributeString("CallUsage", dataItem.CallUsage.ToString());
                XmlWriter.WriteAttributeString("CallDirection", dataItem.CallDirection.ToString());
                XmlWriter.WriteAttributeString("CallIndex", dataItem.CallIndex.ToString(CultureInfo.InvariantCulture));
            }
            if (dataItem.IsBuffered)
            {
                XmlWriter.WriteAttributeString("BufferSize", dataItem.BufferSize.ToString(CultureInfo.InvariantCulture));
            }
            if (dataItem.IsLatched)
            {
                XmlWriter.WriteAttributeString("IsLatched", dataItem.IsLatched.ToXmlString());
            }
            if (dataItem.IsSelfSustaining)
            {
                XmlWriter.WriteAttributeString("IsSelfSustaining", dataItem.IsSelfSustaining.ToXmlString());
            }
            if (dataItem.AdaptToDiagramType)
            {
                XmlWriter.WriteAttributeString("AdaptToDiagramType", dataItem.AdaptToDiagramType.ToXmlString());
            }

            // The current value is stored only if the property context holds a fusion for this
            // item's "CurrentValue"; otherwise only the default value, if any, is kept.
            var pf = _currentPropertyContext.PropertyFusions.FirstOrDefault(ps => ps.Element == dataItem && ps.PropertyName == "CurrentValue");
            if (pf != null)
            {
                WriteValueAttribute("CurrentValue", dataItem.CurrentValue);
            }
            if (dataItem.DefaultValue != null)
            {
                WriteValueAttribute("DefaultValue", dataItem.DefaultValue);
            }

            XmlWriter.WriteEndElement();
        }

        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit VI nodes
        /// </summary>
        /// <param name="node">The VI node to visit</param>
        public void VisitVINode(VINode node)
        {
            // The element name is the runtime class name of the node, so renaming a VINode
            // subclass changes the file format.
            XmlWriter.WriteStartElement(node.GetType().Name, SchemaUri);
            WriteNodeAttributes(node, WireableAttributes.IncludeIsWireable, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor with methods to visit the Primitive node
        /// </summary>
        /// <param name="primitive">The primitive to visit</param>
        public void VisitPrimitive(Primitive primitive)
        {
            // The primitive's Kind name becomes the element name, so renaming an enum member
            // changes the file format.
            XmlWriter.WriteStartElement(primitive.Kind.ToString(), SchemaUri);
            WriteNodeAttributes(primitive, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Defines the implementation of the Virtual Instrument Visitor to visit the CaseDiagram.
        /// </summary>
        /// <param name="caseDiagram">The case diagram being visited</param>
        public void VisitCaseDiagram(CaseDiagram caseDiagram)
        {
            // In the case of ConfigurableCaseStructures, the StructurePrefix with report .ConfigurableFlatCaseStructure, rather than the desired .ConfigurableCase
            string prefix = ".Case";
            // At the top of a diagram StructurePrefix is "NoStructure", so a configurable case
            // diagram outside any structure becomes "NoStructure.ConfigurableCase"; inside one it
            // uses the enclosing prefix with ".Case".
            if (caseDiagram is ConfigurableCaseDiagram && StructurePrefix == VirtualInstrumentGenerator.NoStructurePrefix)
            {
                prefix = ".ConfigurableCase";
            }
            XmlWriter.WriteStartElement(StructurePrefix + prefix, SchemaUri);
            WriteDiagramAttributes(caseDiagram, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            // Pattern holds the selector values this case matches, written as given.
            XmlWriter.WriteAttributeString("Pattern", caseDiagram.Pattern);
            using (BeginDiagram(caseDiagram))
            {
                VisitDiagram(caseDiagram);
            }
            XmlWriter.WriteEndElement();
        }
        #endregion
        #endregion

        #region Execution
        /// <summary>
        /// Generates the VirtualInstrument Source Model
        /// </summary>
        /// <param name="element">The virtual instrument element</param>
        /// <param name="propertyContext">The property context</param>
        //Can  differ without harming the understanding as proxy is understood as an object that stands-in when an actual object (like the parent) is not available.
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override void Generate(Element element, PropertyContext propertyContext)
        {
            // The context is stored before routing because every visit method reads it.
            _currentPropertyContext = propertyContext;
            RouteGenerator(element, this);
            // Flushing pushes buffered output to the underlying stream; the writer itself stays
            // open.
            XmlWriter.Flush();
        }

        /// <summary>
        /// Tells the generator to call the base method of Visit Element (generally only done when the derived class had something to generate before the normal elemenent did)
        /// </summary>
        public ElementVisitorBaseCalling BaseCalling
        {
            // NoBaseCalling: this generator's visit methods do all the writing themselves.
            get { return ElementVisitorBaseCalling.NoBaseCalling; }
        }
        #endregion



        public void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
        {
            throw new NotImplementedException();
        }

        public void VisitConnectable(Connectable connectable)
        {
            throw new NotImplementedException();
        }

        public void VisitContent(Content content)
        {
            throw new NotImplementedException();
        }

        public void VisitDefinition(Definition definition)
        {
            throw new NotImplementedException();
        }

        public void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            // Nested and root diagrams are written the same way as any other diagram.
            VisitDiagram(nestedDiagram);
        }

        public void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            throw new NotImplementedException();
        }

        public void VisitRootDiagram(RootDiagram rootDiagram)
        {
            VisitDiagram(rootDiagram);
        }

        public void VisitRootScope(NationalInstruments.SourceModel.RootScope rootScope)
        {
            throw new NotImplementedException();
        }

        public void VisitSimpleStructure(SimpleStructure simpleStructure)
        {
            throw new NotImplementedException();
        }

        public void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
        {
            throw new NotImplementedException();
        }

        public void VisitTerminal(Terminal terminal)
        {
            throw new NotImplementedException();
        }

        public void VisitTunnel(Tunnel tunnel)
        {
            throw new NotImplementedException();
        }

        public void VisitWireJoint(WireJoint wireJoint)
        {
            throw new NotImplementedException();
        }

        public void VisitWireSegment(WireSegment wireSegment)
        {
            throw new NotImplementedException();
        }

        public void VisitWireTerminal(WireTerminal wireTerminal)
        {
            throw new NotImplementedException();
        }

        public void VisitWireable(Wireable wireable)
        {
            throw new NotImplementedException();
        }

        public void VisitWireableTerminal(WireableTerminal wireableTerminal)
        {
            throw new NotImplementedException();
        }

        public void VisitCaseSelector(CaseSelector caseSelector)
        {
            if (IsInStructure)
            {
                // Unlike most elements here, this one is written without SchemaUri, so its
                // namespace comes from the enclosing scope.
                XmlWriter.WriteStartElement(StructurePrefix + ".Selector");
                WriteBorderNodeAttributes(caseSelector, WireableAttributes.IncludeIsWireable, ViewModelAttributes.IncludePosition, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        public void VisitCaseTunnel(CaseTunnel caseTunnel)
        {
            VisitCaseTunnelCore(caseTunnel, "Tunnel", ViewModelAttributes.IncludePosition);
        }

        private void VisitCaseTunnelCore(CaseTunnel caseTunnel, string tunnelString, ViewModelAttributes viewModelAttributes)
        {
            if (IsInStructure)
            {
                XmlWriter.WriteStartElement(StructurePrefix + "." + tunnelString);
                WriteBorderNodeAttributes(caseTunnel, WireableAttributes.IncludeIsWireable, viewModelAttributes, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitRightShiftRegister(RightShiftRegister rightRegister)
        {
            if (IsInStructure)
            {
                XmlWriter.WriteStartElement(StructurePrefix + ".RightShiftRegister");
                WriteBorderNodeAttributes(rightRegister, WireableAttributes.IncludeIsWireable, ViewModelAttributes.IncludePosition, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitLeftShiftRegister(LeftShiftRegister leftRegister)
        {
            if (IsInStructure)
            {
                XmlWriter.WriteStartElement(StructurePrefix + ".LeftShiftRegister");
                // The left register records its paired right register by encoded identifier, so
                // the pair can be relinked on read.
                XmlWriter.WriteAttributeString("RightRegister", QualifiedName.EncodeIdentifier(leftRegister.RightShiftRegister.Identifier));
                WriteBorderNodeAttributes(leftRegister, WireableAttributes.IncludeIsWireable, ViewModelAttributes.IncludePosition, _currentPropertyContext);
                XmlWriter.WriteEndElement();
            }
        }

        public void VisitWaitMs(WaitMs waitMs)
        {
            XmlWriter.WriteStartElement("WaitMs", SchemaUri);
            WriteNodeAttributes(waitMs, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        public void VisitArrayIndex(ArrayIndex arrayIndex)
        {
            WriteVerticallyGrowableRankAdaptiveNode(arrayIndex, "ArrayIndex");
        }

        public void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset)
        {
            WriteVerticallyGrowableRankAdaptiveNode(replaceArraySubset, "ReplaceArraySubset");
        }

        public void VisitInsertIntoArray(InsertIntoArray insertIntoArray)
        {
            WriteVerticallyGrowableRankAdaptiveNode(insertIntoArray, "InsertIntoArray");
        }

        public void VisitInitializeArray(InitializeArray initializeArray)
        {
            WriteVerticalGrowNode(initializeArray, "InitializeArray");
        }

        public void VisitBuildArray(BuildArray buildArray)
        {
            XmlWriter.WriteStartElement("BuildArray", SchemaUri);
            WriteNodeAttributes(buildArray, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            // VerticalChunkCount is written in invariant culture so the number reads back
            // identically on any locale.
            XmlWriter.WriteAttributeString("VerticalChunkCount", buildArray.VerticalChunkCount.ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("ConcatenateInputs", buildArray.ConcatenateInputs.ToXmlString());
            XmlWriter.WriteEndElement();
        }

        public void VisitReshapeArray(ReshapeArray reshapeArray)
        {
            WriteVerticalGrowNode(reshapeArray, "ReshapeArray");
        }

        public void VisitInterleaveArray(InterleaveArray interleaveArray)
        {
            WriteVerticalGrowNode(interleaveArray, "InterleaveArray");
        }

        public void VisitDecimateArray(DecimateArray decimateArray)
        {
            WriteVerticalGrowNode(decimateArray, "DecimateArray");
        }

        public void VisitDeleteFromArray(DeleteFromArray deleteFromArray)
        {
            WriteRankAdaptiveNode(deleteFromArray, "DeleteFromArray");
        }

        public void VisitArraySubset(ArraySubset arraySubset)
        {
            WriteRankAdaptiveNode(arraySubset, "ArraySubset");
        }

        public void VisitBundle(Bundle bundle)
        {
            WriteVerticalGrowNode(bundle, "Bundle");
        }

        public void VisitUnbundle(Unbundle unbundle)
        {
            WriteVerticalGrowNode(unbundle, "Unbundle");
        }

        public void VisitConcatenateStrings(ConcatenateStrings concatenateStrings)
        {
            WriteVerticalGrowNode(concatenateStrings, "ConcatenateStrings");
        }

        public void VisitFormatIntoString(FormatIntoString formatIntoString)
        {
            WriteVerticalGrowNode(formatIntoString, "FormatIntoString");
        }

        public void VisitScanFromString(ScanFromString scanFromString)
        {
            WriteVerticalGrowNode(scanFromString, "ScanFromString");
        }

        public void VisitScanValue(ScanValue scanValue)
        {
            XmlWriter.WriteStartElement("ScanValue", SchemaUri);
            WriteNodeAttributes(scanValue, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        public void VisitToMoreSpecificClass(ToMoreSpecificClass toMoreSpecificClass)
        {
            XmlWriter.WriteStartElement("ToMoreSpecificClass", SchemaUri);
            WriteNodeAttributes(toMoreSpecificClass, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        public void VisitComment(Comment comment)
        {
            XmlWriter.WriteStartElement("Comment", SchemaUri);
            WriteViewElementAttributes(comment, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            XmlWriter.WriteAttributeString("SizeMode", comment.SizeMode.ToString());
            // Unpinned size and mode are only written when collapsed, since they are only needed
            // to restore the expanded comment.
            if (comment.SizeMode == CommentSizeMode.Collapsed)
            {
                XmlWriter.WriteAttributeString("UnpinnedSizeMode", comment.UnpinnedSizeMode.ToString());
                XmlWriter.WriteAttributeString("UnpinnedWidth", comment.UnpinnedSize.Width.ToString(CultureInfo.InvariantCulture));
                XmlWriter.WriteAttributeString("UnpinnedHeight", comment.UnpinnedSize.Height.ToString(CultureInfo.InvariantCulture));
            }
            // AttachedTo is written only when the comment is attached to a Connectable; other
            // attachment targets are not recorded.
            var attachedConnectable = comment.AttachedTo as Connectable;
            if (attachedConnectable != null)
            {
                XmlWriter.WriteAttributeString("AttachedTo", attachedConnectable.IdentifierPath);
            }
            // The point is written as "X Y" with invariant formatting, e.g. "12.5 40"; the
            // unattached sentinel point is not written.
            if (comment.AttachedToPoint != Comment.UnattachedPoint)
            {
                var pointText = new StringBuilder();
                pointText.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", comment.AttachedToPoint.X, comment.AttachedToPoint.Y);
                XmlWriter.WriteAttributeString("AttachedToPoint", pointText.ToString());
            }
            XmlWriter.WriteAttributeString("AttachStyle", comment.AttachStyle.ToString());
            // Content is a child element, so it comes after all attributes; its text is escaped by
            // WriteString.
            XmlWriter.WriteStartElement("Content");
            XmlWriter.WriteString(comment.Content);
            XmlWriter.WriteEndElement();
            XmlWriter.WriteEndElement();
        }

        public void VisitComparisonNode(ComparisonNode comparisonNode)
        {
            throw new NotImplementedException();
        }

        public void VisitIsEqual(IsEqual isEqual)
        {
            WriteComparisonNode(isEqual, "IsEqual");
        }

        public void VisitIsNotEqual(IsNotEqual isNotEqual)
        {
            WriteComparisonNode(isNotEqual, "IsNotEqual");
        }

        public void VisitIsGreater(IsGreater isGreater)
        {
            WriteComparisonNode(isGreater, "IsGreater");
        }

        public void VisitIsLess(IsLess isLess)
        {
            WriteComparisonNode(isLess, "IsLess");
        }

        public void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual)
        {
            WriteComparisonNode(isGreaterOrEqual, "IsGreaterOrEqual");
        }

        public void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual)
        {
            WriteComparisonNode(isLessOrEqual, "IsLessOrEqual");
        }

        public void VisitMaxAndMin(MaxAndMin maxAndMin)
        {
            WriteComparisonNode(maxAndMin, "MaxAndMin");
        }

        public void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce)
        {
            WriteComparisonNode(inRangeAndCoerce, "InRangeAndCoerce");
        }

        public void VisitJoinNumbers(NationalInstruments.LabVIEW.VI.Modeling.JoinNumbers joinNumbers)
        {
            XmlWriter.WriteStartElement("JoinNumbers", SchemaUri);
            WriteNodeAttributes(joinNumbers, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        public void VisitSplitNumber(NationalInstruments.LabVIEW.VI.Modeling.SplitNumber splitNumber)
        {
            XmlWriter.WriteStartElement("SplitNumber", SchemaUri);
            WriteNodeAttributes(splitNumber, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        public void VisitStartBlock(StartBlock startBlock)
        {
            VisitConfigurableMethodCallCore(startBlock, "StartBlock");
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableEquation(ConfigurableMethodCall equationBlock)
        {
            VisitConfigurableMethodCallCore(equationBlock, "ConfigurableEquation");
        }
        #region Write Common Elements

        /// <summary>
        /// Shared writer for all comparison nodes; only the element name differs.
        /// </summary>
        private void WriteComparisonNode(ComparisonNode node, String name)
        {
            XmlWriter.WriteStartElement(name, SchemaUri);
            WriteNodeAttributes(node, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition, _currentPropertyContext);
            // LabVIEW version may not know about this new Xml attribute, but intelligent LabVIEW knows to default it to CompareElements
			if (node.ComparisonMode == ComparisonMode.CompareAggregates)
			{
				XmlWriter.WriteAttributeString("ComparisonMode", node.ComparisonMode.ToString());
			}
            XmlWriter.WriteEndElement();
        }
        #endregion

        #region Helpers
        protected void WriteValueAttribute(string name, object value)
        {
            XamlModelGenerator xamlGenerator = this.Host.GetExportedValue<XamlModelGenerator>();
            xamlGenerator.Initialize(XmlWriter, XamlGeneratorOption.Default, _currentPropertyContext);

            var type = value.GetType();

#region Documentation for Serializer precedence
            // Try the serializer on the object (as exposed by XamlModelGenerator.CanSerialize)
            // These represent primitives that are know to the front panel
            // Anything considered remaining a primitive (including enums) should use value.ToString, which InlineWriter.ToEncodedText uses
            // Anything else is a dependency object
#endregion
            if (type.IsPrimitive)
            {
                XmlWriter.WriteAttributeString(name, InlineWriter.ToEncodedText(value));
            }
            else if (xamlGenerator.CanSerialize(value))
            {
                // A NotImplementedException from Serialize is swallowed and the attribute is then
                // simply not written.
                try
                {
                    XmlWriter.WriteAttributeString(name, xamlGenerator.Serialize(value));
                }
                catch (NotImplementedException) { }
            }
            else if (type.IsArray)
            {
                //Not all types are assignable from
                Type itemType = type.GetElementType();
                // Arrays of Point or Error fall through without writing anything here.
                if (itemType == typeof(System.Windows.Point)
                 || itemType == typeof(NationalInstruments.LabVIEW.CoreRuntime.Error))
                {
                }
                // Unsupported types
                else if (typeof(System.Windows.DependencyObject).IsAssignableFrom(itemType))
                {
                    // The XAML will take care of it
                    return;
                }
                // Write everything else out as primitives
                else
                {
                    XmlWriter.WriteAttributeString(name, InlineWriter.ToEncodedText(value));
                    return;
                }
            }
            else
            {
                // Value is not serializable as a primitive, so check if it is a well-known object that we can serialize as an object element
                if (type == typeof(NationalInstruments.LabVIEW.CoreRuntime.Error))
                {
                    XmlWriter.WriteStartElement(name);
                    xamlGenerator.WriteObject(value);
                    XmlWriter.WriteEndElement();
                }
                // The following are marked unsupported...the front panel knows how to instantiate and recover (generally in the Constructor)
                else if (value is System.Windows.DependencyObject)
                {
                    XmlWriter.WriteStartElement(name);
                    xamlGenerator.WriteObject(value);
                    XmlWriter.WriteEndElement();
                }
            }
        }

        private void WriteRankAdaptiveNode<N>(N node, String name)
            where N : Node, IRankAdaptiveNode
        {
            XmlWriter.WriteStartElement(name, SchemaUri);
            WriteNodeAttributes(node, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            XmlWriter.WriteAttributeString("Rank", node.Rank.ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteEndElement();
        }
        
        private void WriteVerticalGrowNode<N>(N node, String name)
            where N : Node, IVerticalGrowNode
        {
            XmlWriter.WriteStartElement(name, SchemaUri);
            // VerticalChunkCount is written before the node attributes, so it is the first
            // attribute on the element.
            XmlWriter.WriteAttributeString("VerticalChunkCount", node.VerticalChunkCount.ToString(CultureInfo.InvariantCulture));
            WriteNodeAttributes(node, WireableAttributes.IncludeTerminals, ViewModelAttributes.IncludePosition | ViewModelAttributes.IncludeSize, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }

        private void WriteVerticallyGrowableRankAdaptiveNode<N>(N node, String name)
            where N : Node, IViewVerticalGrowNode, IRankAdaptiveNode
        {
            XmlWriter.WriteStartElement(name, SchemaUri);
            XmlWriter.WriteAttributeString("Rank", node.Rank.ToString(CultureInfo.InvariantCulture));
            // The node's rank goes first, then the shared vertical-grow attributes.
            WriteVerticalGrowNodeAttributes(node, _currentPropertyContext);
            XmlWriter.WriteEndElement();
        }
        #endregion
    }
}
