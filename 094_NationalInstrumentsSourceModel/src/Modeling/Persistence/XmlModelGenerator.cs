using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace NationalInstruments.SourceModel.Modeling.Persistence
{
    /// <summary>
    /// Base class for model generators interested in generating model into XML
    /// </summary>
    public abstract class XmlModelGenerator : IModelGenerator, IDiagramModelGeneratorContextSite
    {
        /// <summary>
        /// The bottom entry is the context from Initialize; BeginDiagram pushes a nested one and
        /// EndDiagram pops it, so Peek always yields the innermost diagram being written.
        /// </summary>
        private Stack<IModelGeneratorContext> _modelGeneratorContexts;

        /// <summary>
        /// Generates the specified element.
        /// </summary>
        /// <param name="model">The element to generate </param>
        /// <param name="propertyContext">The property context.</param>
        public abstract void Generate(Element model, PropertyContext propertyContext);

        /// <summary>
        /// Gets the XML writer that derived classes can use for generating custom data
        /// </summary>
        /// <remarks>
        /// The xml writer will be in a clean state for generating wire information
        /// In general, this is the region in between the Wires element tags and after the last
        /// wire has been generated. Adhering the above convention isn't necessary but clients
        /// stand the risk of incorrectly generating XML wihout paying attention.
        /// </remarks>
        protected XmlWriter XmlWriter { get; private set; }

        #region IModelGenerator Members

        /// <summary>
        /// Initializes the model generator
        /// </summary>
        /// <param name="o">The generating object</param>
        /// <param name="wireGeneratorContext">Model generator context</param>
        /// <exception cref="ArgumentException">If the o parameter isn't a supported generating object</exception>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Disposeobjectsbeforelosingscope", Justification = "Notsurehowtomakerulehappy")]
        public void Initialize(object o, IModelGeneratorContext wireGeneratorContext)
        {
            // A fresh stack per Initialize, so contexts left over from an earlier generation never
            // leak into this one.
            _modelGeneratorContexts = new Stack<IModelGeneratorContext>();
            // With no context supplied a default diagram context is made, so Peek never faces an
            // empty stack after Initialize.
            _modelGeneratorContexts.Push(wireGeneratorContext ?? new DiagramModelGeneratorContext(this));
            if (o is Stream)
            {
                // Settings only apply when this class creates the writer; a writer passed in is
                // used exactly as configured by the caller.
                var settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "    ";
                settings.OmitXmlDeclaration = true;
                // Fragment conformance lets several top-level elements be written without a single
                // root and without an XML declaration.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                XmlWriter = XmlWriter.Create((Stream)o, settings);
            }
            else if (o is XmlWriter)
            {
                XmlWriter = (XmlWriter)o;
            }
            else
            {
                throw new ArgumentException("unsupported generating object", "o");
            }
        }

        /// <summary>
        /// Gets the model generator context.
        /// </summary>
        public IModelGeneratorContext ModelGeneratorContext
        {
            // Throws InvalidOperationException if called before Initialize has created the stack
            // or after every context was popped.
            get { return _modelGeneratorContexts.Peek(); }
        }

        #endregion

        /// <summary>
        /// Begins the diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>The diagram model generator context</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "diagram", Justification = "TODO")]
        protected IDisposable BeginDiagram(Diagram diagram)
        {
            // The returned context is the token the caller must hand back to EndDiagram to pop it.
            var newModelGeneratorContext = new DiagramModelGeneratorContext(this);
            try
            {
                _modelGeneratorContexts.Push(newModelGeneratorContext);
                var ret = newModelGeneratorContext;
                // Clearing the local marks the hand-off as done, so the finally block disposes the
                // context only when the push failed.
                newModelGeneratorContext = null;
                return ret;
            }
            finally
            {
                // exception safety, just in case the push throws something
                if (newModelGeneratorContext != null)
                {
                    newModelGeneratorContext.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Ends the diagram.
        /// </summary>
        /// <param name="context">Original context generator from a call to BeginDiagram</param>
        public void EndDiagram(IModelGeneratorContext context)
        {
            // Only the most recently begun diagram may be ended; ending out of order would pop the
            // wrong context.
            if (context != _modelGeneratorContexts.Peek())
            {
                throw new InvalidOperationException("you must leave diagrams in a LIFO way");
            }
            _modelGeneratorContexts.Pop();
        }

        /// <summary>
        /// Writes the property for element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="context">The context.</param>
        public void WritePropertyForElement(Element element, string propertyName, string propertyValue, PropertyContext context)
        {
            // step 1. See if the context has any property fusions to apply
            var psf = context.PropertyFusions.FirstOrDefault(ps => (ps.Element == element) && (ps.PropertyName == propertyName));
            
            // step 2: if a fusion is necessary, use the property value, otherwise use what was passed in.
            XmlWriter.WriteAttributeString(propertyName, (psf != null) ? psf.PropertyValue : propertyValue);
        }

        /// <summary>
        /// Writes the attributes for an element.
        /// </summary>
        /// <param name="element">Element to write.</param>
        /// <param name="context">The context.</param>
        protected void WriteElementAttributes(Element element, PropertyContext context)
        {
            // writer may not have name if not installed
            var qo = element as Naming.IQualifiedObject;
            // Elements that are not qualified objects, or have no name yet, get no Name attribute.
            if (qo != null)
            {
                if (qo.Name != null)
                {
                    WritePropertyForElement(element, "Name", qo.Name.ToEncodedString(), context);
                }
            }
            // An empty Facade is treated like a missing one and not written.
            if (!string.IsNullOrEmpty(element.Facade))
            {
                WritePropertyForElement(element, "Facade", element.Facade, context);
            }
        }

        /// <summary>
        /// Writes the attributes for a connectable.
        /// </summary>
        /// <param name="connectable">The connectable to write.</param>
        /// <param name="context">The context.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Cannot remove the method despite it no longer being necesarry since it might be used by clients")]
        protected void WriteConnectableAttributes(Connectable connectable, PropertyContext context)
        {
            WriteElementAttributes(connectable, context);
        }

        /// <summary>
        /// Writes the attributes for a wireable
        /// </summary>
        /// <param name="wireable">The wireable to write.</param>
        /// <param name="attributes">The attributes to write.</param>
        /// <param name="context">The context.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        protected void WriteWireableAttributes(Wireable wireable, WireableAttributes attributes, PropertyContext context)
        {
            WriteConnectableAttributes(wireable, context);

            if (!string.IsNullOrEmpty(wireable.Identifier))
            {
                // The Id is taken from the current diagram context's mapping, not straight from
                // the identifier, so nested diagrams can remap it.
                var currentContext = _modelGeneratorContexts.Peek();
                WritePropertyForElement(wireable, "Id", EscapeIdentifier(currentContext.MapWirableIdentifier(wireable)), context);
            }

            // With no terminals, no Terminals attribute is written even when a terminal flag is
            // set.
            if (wireable.Terminals.Count > 0)
            {
                // AllTerminals is checked first, so when both flags are set unconnected terminals
                // are written too.
                if ((attributes & WireableAttributes.AllTerminals) == WireableAttributes.AllTerminals)
                {
                    WriteWireableTerminalAttributes(wireable, true, context);
                }
                else if ((attributes & WireableAttributes.ConnectedTerminals) == WireableAttributes.ConnectedTerminals)
                {
                    WriteWireableTerminalAttributes(wireable, false, context);
                }
            }
        }

        /// <summary>
        /// Writes the view element attributes.
        /// </summary>
        /// <param name="viewElement">Element to write.</param>
        /// <param name="attributes">The attributes to write.</param>
        /// <param name="context">The context.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        protected void WriteViewElementAttributes(IViewElement viewElement, ViewModelAttributes attributes, PropertyContext context)
        {
            var ve = (Element)viewElement;
            var currentContext = _modelGeneratorContexts.Peek();
            // Bounds come from the current context's mapping, so the same element can be written
            // with different coordinates per diagram.
            var mappedBounds = currentContext.MapViewElementBounds(viewElement);

            // The combined forms are mutually exclusive: TopLeft when only Top and Left are set,
            // Bounds when all four are, Size when only Width and Height are; any other mix falls
            // through to separate attributes.
            if (IsTopLeft(attributes))
            {
                var topLeftString = new StringBuilder();
                // Values are limited to three decimals and use the invariant culture so the saved
                // text does not depend on the user's locale, e.g. "12.5 40".
                topLeftString.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}",
                    mappedBounds.Left.FormatWithLimitedPrecision(3),
                    mappedBounds.Top.FormatWithLimitedPrecision(3));
                WritePropertyForElement(ve, "TopLeft", topLeftString.ToString(), context);
            }
            else if (IsBounds(attributes))
            {        
                WritePropertyForElement(ve, "Bounds", mappedBounds.ToXmlString(), context);
            }
            else if (IsSize(attributes))
            {
                var sizeString = new StringBuilder();
                sizeString.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}",
                    mappedBounds.Width.FormatWithLimitedPrecision(3),
                    mappedBounds.Height.FormatWithLimitedPrecision(3));
                WritePropertyForElement(ve, "Size", sizeString.ToString(), context);
            }
            else
            {
                // Each flag here is written independently, e.g. Top together with Width gives a
                // Top and a Width attribute.
                if ((attributes & ViewModelAttributes.Top) == ViewModelAttributes.Top)
                {
                    var topString = new StringBuilder();
                    topString.Append(mappedBounds.Top.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(ve, "Top", topString.ToString(), context);
                }
                if ((attributes & ViewModelAttributes.Left) == ViewModelAttributes.Left)
                {
                    var leftString = new StringBuilder();
                    leftString.Append(mappedBounds.Left.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(ve, "Left", leftString.ToString(), context);
                }
                if ((attributes & ViewModelAttributes.Width) == ViewModelAttributes.Width)
                {
                    var widthString = new StringBuilder();
                    widthString.Append(mappedBounds.Width.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(ve, "Width", widthString.ToString(), context);
                }
                if ((attributes & ViewModelAttributes.Height) == ViewModelAttributes.Height)
                {
                    var heightString = new StringBuilder();
                    heightString.Append(mappedBounds.Height.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(ve, "Height", heightString.ToString(), context);
                }
            }

            if (!string.IsNullOrEmpty(viewElement.Template))
            {
                WritePropertyForElement(ve, "Template", viewElement.Template, context);
            }
        }

        /// <summary>
        /// Writes the wireable view model attributes.
        /// </summary>
        /// <typeparam name="T">Type of wireable to write attributes for</typeparam>
        /// <param name="wireable">Wireable to write.</param>
        /// <param name="wireableAttributes">The wireable attributes.</param>
        /// <param name="viewModelAttributes">The view model attributes.</param>
        /// <param name="context">The context for writing the element.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        protected void WriteWireableViewModelAttributes<T>(T wireable, WireableAttributes wireableAttributes, ViewModelAttributes viewModelAttributes, PropertyContext context) where T : Wireable, IViewElement
        {
            WriteWireableAttributes(wireable, wireableAttributes, context);
            // Wireable attributes come before view attributes, which fixes the attribute order in
            // the output.
            WriteViewElementAttributes(wireable, viewModelAttributes, context);
        }

        /// <summary>
        /// Writes the node attributes.
        /// </summary>
        /// <param name="node">The node to write.</param>
        /// <param name="wireableAttributes">The wireable attributes.</param>
        /// <param name="viewModelAttributes">The view model attributes.</param>
        /// <param name="context">The context for writing the element.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        protected void WriteNodeAttributes(Node node, WireableAttributes wireableAttributes, ViewModelAttributes viewModelAttributes, PropertyContext context)
        {
            WriteWireableViewModelAttributes(node, wireableAttributes, viewModelAttributes, context);
        }

        /// <summary>
        /// Writes the border node attributes.
        /// </summary>
        /// <param name="borderNode">The border node to write.</param>
        /// <param name="wireableAttributes">The wireable attributes.</param>
        /// <param name="viewModelAttributes">The view model attributes.</param>
        /// <param name="context">The context for writing the element.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        protected void WriteBorderNodeAttributes(BorderNode borderNode, WireableAttributes wireableAttributes, ViewModelAttributes viewModelAttributes, PropertyContext context)
        {
            // Border nodes always list all terminals, connected or not, whatever flags the caller
            // passes.
            WriteWireableViewModelAttributes(borderNode, wireableAttributes | WireableAttributes.AllTerminals, viewModelAttributes, context);
        }

        /// <summary>
        /// Writes the diagram attributes.
        /// </summary>
        /// <param name="diagram">The diagram to write.</param>
        /// <param name="viewModelAttributes">The view model attributes.</param>
        /// <param name="context">The context for writing the element.</param>
        protected void WriteDiagramAttributes(Diagram diagram, ViewModelAttributes viewModelAttributes, PropertyContext context)
        {
            WriteWireableViewModelAttributes(diagram, WireableAttributes.None, viewModelAttributes, context);
        }

        /// <summary>
        /// Writes the structure attributes.
        /// </summary>
        /// <param name="structure">Structure to write.</param>
        /// <param name="viewModelAttributes">The view model attributes.</param>
        /// <param name="context">The context for writing the element.</param>
        protected void WriteStructureAttributes(Structure structure, ViewModelAttributes viewModelAttributes, PropertyContext context)
        {
            WriteWireableViewModelAttributes(structure, WireableAttributes.None, viewModelAttributes, context);
            // Only a false AutoGrow is written, so a missing attribute stands for true.
            if (!structure.AutoGrow)
            {
                WritePropertyForElement(structure, "AutoGrow", structure.AutoGrow.ToXmlString(), context);
            }
        }

        /// <summary>
        /// Writes the definition attributes.
        /// </summary>
        /// <param name="definition">The definition to write.</param>
        /// <param name="context">The context for writing the element.</param>
        protected void WriteDefinitionAttributes(Definition definition, PropertyContext context)
        {
            if (!string.IsNullOrEmpty(definition.OverridingModelDefinitionType))
            {
                WritePropertyForElement(definition, "OverridingModelDefinitionType", definition.OverridingModelDefinitionType, context);
            }
        }
        
        /// <summary>
        /// Writes the wireable terminal attributes.
        /// </summary>
        /// <param name="wireable">Wireable to write terminals for.</param>
        /// <param name="writeUnconnectedTerminals">if set to <c>true</c> writes all terminals, whether connected or not.</param>
        /// <param name="propertyContext">Context to use for writing the terminals.</param>
        private void WriteWireableTerminalAttributes(Wireable wireable, bool writeUnconnectedTerminals, PropertyContext propertyContext)
        {
            // Terminal wiring depends on the current context, so generation needs at least one
            // context on the stack.
            if (_modelGeneratorContexts.Count == 0)
            {
                throw new InvalidOperationException("must have a wire context to determine if a terminal should write its wire");
            }
            var currentContext = _modelGeneratorContexts.Peek();
            var terminals = new StringBuilder();
            string spacer = string.Empty;
            // The result is a comma-separated list such as "a=w1, b": a connected terminal whose
            // wire is generated pairs with the mapped wire id, other terminals appear bare only
            // when unconnected ones are requested.
            for (int i = 0; i < wireable.WireableTerminals.Count; ++i)
            {
                WireableTerminal terminal = wireable.WireableTerminals[i];
                if (string.IsNullOrEmpty(terminal.Identifier))
                {
                    // A terminal without an identifier would make an entry that cannot be told
                    // apart, so generation fails instead.
                    throw new InvalidOperationException("cannot have a empty or null identifier for a terminal");
                }
                if (terminal.Connected)
                {
                    Wire wire = terminal.ConnectedWireTerminal.Wire;
                    // When the context declines to generate the wire, the terminal is treated as
                    // unconnected below.
                    if (currentContext.ShouldGenerateWireForTerminal(wire.Identifier, terminal.Connectable.Identifier, terminal.Identifier))
                    {
                        var mappedWireId = EscapeIdentifier(currentContext.MapWireIdentifier(wire.Identifier, terminal.Wireable.Identifier, terminal.Identifier));
                        var escapedIdentifier = EscapeIdentifier(terminal.Identifier);
                        terminals.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}={2}", spacer, escapedIdentifier, mappedWireId);
                        spacer = ", ";
                    }
                    else if (writeUnconnectedTerminals)
                    {
                        terminals.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}", spacer, EscapeIdentifier(terminal.Identifier));
                        spacer = ", ";
                    }
                }
                else if (writeUnconnectedTerminals)
                {
                    terminals.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}", spacer, EscapeIdentifier(terminal.Identifier));
                    spacer = ", ";
                }
            }
            // Nothing is written if no terminal qualified, rather than an empty attribute.
            if (terminals.Length > 0)
            {
                WritePropertyForElement(wireable, "Terminals", terminals.ToString(), propertyContext);
            }
        }

        /// <summary>
        /// Writes the terminal.
        /// </summary>
        /// <param name="terminal">Terminal to write.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="propertyContext">The property context.</param>
        protected void WriteTerminal(WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext)
        {
            XmlWriter.WriteStartElement("Terminal");
            WriteTerminalAttributes(terminal, attributes, propertyContext);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the terminal attributes.
        /// </summary>
        /// <param name="terminal">WireableTerminal to write.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="propertyContext">The property context.</param>
        /// <remarks>Note that the caller must have written out the the Terminal start and end elements</remarks>
        protected void WriteTerminalAttributes(WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext)
        {
            // The Id attribute is required, so a missing identifier stops generation rather than
            // writing a blank Id.
            if (string.IsNullOrEmpty(terminal.Identifier))
            {
                throw new InvalidOperationException("cannot writer out terminal with empty or null identifier");
            }
            WritePropertyForElement(terminal, "Id", EscapeIdentifier(terminal.Identifier), propertyContext);
            if ((attributes & TerminalAttributes.Name) == TerminalAttributes.Name)
            {
                if (!string.IsNullOrEmpty(terminal.Name))
                {
                    WritePropertyForElement(terminal, "Name", terminal.Name, propertyContext);
                }
            }
            if ((attributes & TerminalAttributes.Direction) == TerminalAttributes.Direction)
            {
                WritePropertyForElement(terminal, "Direction", terminal.Direction.ToString(), propertyContext);
            }
            if ((attributes & TerminalAttributes.Usage) == TerminalAttributes.Usage)
            {
                WritePropertyForElement(terminal, "Usage", terminal.Usage.ToString(), propertyContext);
            }
            if ((attributes & TerminalAttributes.Wire) == TerminalAttributes.Wire)
            {
                // The Wire attribute is omitted for unconnected terminals even when requested.
                if (terminal.Connected)
                {
                    var mappedConnectedId = EscapeIdentifier(terminal.ConnectedTerminal.Connectable.Identifier);
                    WritePropertyForElement(terminal, "Wire", mappedConnectedId, propertyContext);
                }
            }
            if ((attributes & TerminalAttributes.DataType) == TerminalAttributes.DataType)
            {
                if (terminal.DataType != null)
                {
                    // A null data type is skipped, so DataType is optional in the output.
                    WritePropertyForElement(terminal, "DataType", NationalInstruments.SourceModel.Modeling.Parsing.InlineWriter.ToEncodedType(terminal.DataType), propertyContext);
                }
            }
            WriteTerminalGeometryAttributes(terminal, attributes, propertyContext);
        }

        /// <summary>
        /// Writes the terminal geometry attributes.
        /// </summary>
        /// <param name="terminal">WireableTerminal to write.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="propertyContext">The property context.</param>
        /// <remarks>Note that the caller must have written out the the Terminal start and end elements</remarks>
        protected void WriteTerminalGeometryAttributes(WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext)
        {
            if ((attributes & TerminalAttributes.Hotspot) == TerminalAttributes.Hotspot)
            {
                var hotspotString = new StringBuilder();
                hotspotString.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}",
                    terminal.RelativeHotspotX.FormatWithLimitedPrecision(3),
                    terminal.RelativeHotspotY.FormatWithLimitedPrecision(3));
                WritePropertyForElement(terminal, "Hotspot", hotspotString.ToString(), propertyContext);
            }
            // Terminal geometry uses the same exclusive choice among TopLeft, Bounds, Size and
            // separate attributes as view elements, applied to the TerminalAttributes flags.
            if (IsTopLeft(attributes))
            {
                var topLeftString = new StringBuilder();
                topLeftString.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}",
                    terminal.Left.FormatWithLimitedPrecision(3),
                    terminal.Top.FormatWithLimitedPrecision(3));
                WritePropertyForElement(terminal, "TopLeft", topLeftString.ToString(), propertyContext);
            }
            else if (IsBounds(attributes))
            {
                var boundsString = new StringBuilder();
                boundsString.AppendFormat(CultureInfo.InvariantCulture, "{0}", terminal.Bounds.ToXmlString());
                WritePropertyForElement(terminal, "Bounds", boundsString.ToString(), propertyContext);
            }
            else if (IsSize(attributes))
            {
                var sizeString = new StringBuilder();
                sizeString.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}",
                    terminal.Width.FormatWithLimitedPrecision(3),
                    terminal.Height.FormatWithLimitedPrecision(3));
                WritePropertyForElement(terminal, "Size", sizeString.ToString(), propertyContext);
            }
            else
            {
                if ((attributes & TerminalAttributes.Top) == TerminalAttributes.Top)
                {
                    var topString = new StringBuilder();
                    topString.Append(terminal.Top.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(terminal, "Top", topString.ToString(), propertyContext);
                }
                if ((attributes & TerminalAttributes.Left) == TerminalAttributes.Left)
                {
                    var leftString = new StringBuilder();
                    leftString.Append(terminal.Left.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(terminal, "Left", leftString.ToString(), propertyContext);
                }
                if ((attributes & TerminalAttributes.Width) == TerminalAttributes.Width)
                {
                    var widthString = new StringBuilder();
                    widthString.Append(terminal.Width.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(terminal, "Width", widthString.ToString(), propertyContext);
                }
                if ((attributes & TerminalAttributes.Height) == TerminalAttributes.Height)
                {
                    var heightString = new StringBuilder();
                    heightString.Append(terminal.Height.FormatWithLimitedPrecision(3));
                    WritePropertyForElement(terminal, "Height", heightString.ToString(), propertyContext);
                }
            }
        }

        /// <summary>
        /// Writes the wire attributes for editing a wire in a wires file
        /// </summary>
        /// <param name="wire">Wire to write for editing</param>
        /// <param name="writeRelative">if set to <c>true</c>, will write relative implicit wire joints. <c>False</c> means that
        /// the wire joints are written in absolute window coordinates.
        /// <remarks>Right now only relative wire joints are supported.</remarks>
        /// </param>
        /// <param name="propertyContext">The property context.</param>
        /// <remarks>This method is protected in hopes of a more robust generation strategy in the future that will
        /// work without the assumption that the WireableFile is the top level element. Once this is in place,
        /// the model generators won't need this method.
        /// </remarks>
        protected void WriteWireAttributes(Wire wire, bool writeRelative, PropertyContext propertyContext)
        {
            // Only relative joint paths can be written; asking for absolute coordinates always
            // throws.
            if (!writeRelative)
            {
                throw new ArgumentException("Writing wire joints in absolute coordinates is not supported", "writeRelative");
            }
            if (_modelGeneratorContexts.Count == 0)
            {
                throw new InvalidOperationException("must have a wire context to determine if a terminal should write its wire");
            }
            var currentContext = _modelGeneratorContexts.Peek();

            WriteConnectableAttributes(wire, propertyContext);
            if (!string.IsNullOrEmpty(wire.Identifier))
            {
                WritePropertyForElement(wire, "Id", EscapeIdentifier(wire.Identifier), propertyContext);
            }

            var buffer = new StringBuilder();
            var seenJoints = new Dictionary<WireJoint, int>();
            var currentJointCount = 0;
            var spacer = string.Empty;
            // The context may remap the start joint; -1 means no joints are written and the Joints
            // attribute is omitted.
            var startJointIndex = currentContext.MapWireStartJointIndex(wire.Identifier, wire.Joints.IndexOf(wire.StartJoint));
            if (startJointIndex != -1)
            {
                // Joints are written in walk order and numbered from 0 as they are seen, so a
                // branch refers back to an already written joint by that number.
                var joints = wire.WalkJoints(wire.Joints[startJointIndex]);
                foreach (var pos in joints)
                {
                    // NaN marks "no previous joint", which forces an absolute M move for the first
                    // joint.
                    double previousX = (pos.Previous != null) ? pos.Previous.X : double.NaN;
                    double previousY = (pos.Previous != null) ? pos.Previous.Y : double.NaN;

                    if (pos.IsBranch)
                    {
                        // B(n) restarts the path at joint n; the previous joint of a branch must
                        // have been walked already or the lookup throws.
                        buffer.AppendFormat(CultureInfo.InvariantCulture, "{0}B({1})", spacer, seenJoints[pos.Previous]);
                    }

                    switch (pos.Current.Purpose)
                    {
                        case WireJointPurpose.TerminalEnd:
                        case WireJointPurpose.TerminalBranch:
                            WireableTerminal wt = pos.Current.Terminal.ConnectedWireableTerminal;

                            // When the context keeps the terminal, the joint is written as
                            // N(wireable:terminal) so it follows the terminal; otherwise it is
                            // written as a plain move.
                            if (currentContext.ShouldGenerateJointForTerminal(wt.Wireable.Identifier, wt.Identifier))
                            {
                                var mappedTerminalWirableId = EscapeIdentifier(currentContext.MapWirableIdentifier(wt.Wireable));
                                var escapedTerminalIdentifier = EscapeIdentifier(wt.Identifier);
                                buffer.AppendFormat(CultureInfo.InvariantCulture, "{0}N({1}:{2})", spacer, mappedTerminalWirableId, escapedTerminalIdentifier);
                            }
                            else
                            {
                                AppendWireJointMovement(buffer, previousX, previousY, spacer, pos.Current);
                            }
                            break;
                        case WireJointPurpose.End:
                        case WireJointPurpose.Branch:
                        case WireJointPurpose.Bend:
                            AppendWireJointMovement(buffer, previousX, previousY, spacer, pos.Current);
                            break;
                    }
                    // Add throws if the walk yields the same joint twice, so each joint must
                    // appear once.
                    seenJoints.Add(pos.Current, currentJointCount);
                    currentJointCount++;
                    spacer = " ";
                }
            }

            string jointsString = buffer.ToString();
            if (!string.IsNullOrEmpty(jointsString))
            {
                // Written directly rather than through WritePropertyForElement, so property
                // fusions never replace Joints.
                XmlWriter.WriteAttributeString("Joints", jointsString);
            }
        }

        /// <summary>
        /// Writes the vertical grow node attributes.
        /// </summary>
        /// <typeparam name="T">Type of node</typeparam>
        /// <param name="node">Node to write.</param>
        /// <param name="propertyContext">The property context.</param>
        protected void WriteVerticalGrowNodeAttributes<T>(T node, PropertyContext propertyContext) where T : Node, IVerticalGrowNode
        {
            // Written directly, so a fusion cannot replace VerticalChunkCount, and it comes before
            // the node attributes.
            XmlWriter.WriteAttributeString("VerticalChunkCount", node.VerticalChunkCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            WriteNodeAttributes(node, WireableAttributes.ConnectedTerminals, ViewModelAttributes.Bounds, propertyContext);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string EscapeIdentifier(string identifier)
        {
            return Naming.QualifiedName.EncodeIdentifier(identifier);
        }

        /// <summary>
        /// Writes the wire element.
        /// </summary>
        /// <param name="wire">Wire to write</param>
        /// <param name="name">Name of wire element</param>
        /// <param name="ns">Namespace of wire element</param>
        /// <param name="propertyContext">The property context.</param>
        /// <remarks>This method is protected in hopes of a more robust generation strategy in the future that will
        /// work without the assumption that the WireableFile is the top level element. Once this is in place,
        /// the model generators won't need this method.
        /// </remarks>
        protected void WriteWire(Wire wire, string name, string ns, PropertyContext propertyContext)
        {
            XmlWriter.WriteStartElement(name, ns);
            WriteWireAttributes(wire, true, propertyContext);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// True only for Width and Height without Top or Left, e.g. Width|Height gives a single
        /// Size attribute.
        /// </summary>
        private static bool IsSize(ViewModelAttributes attributes)
        {
            return
                (attributes & ViewModelAttributes.Top) != ViewModelAttributes.Top &&
                (attributes & ViewModelAttributes.Left) != ViewModelAttributes.Left &&
                (attributes & ViewModelAttributes.Width) == ViewModelAttributes.Width &&
                (attributes & ViewModelAttributes.Height) == ViewModelAttributes.Height;
        }

        private static bool IsBounds(ViewModelAttributes attributes)
        {
            return
                (attributes & ViewModelAttributes.Top) == ViewModelAttributes.Top &&
                (attributes & ViewModelAttributes.Left) == ViewModelAttributes.Left &&
                (attributes & ViewModelAttributes.Width) == ViewModelAttributes.Width &&
                (attributes & ViewModelAttributes.Height) == ViewModelAttributes.Height;
        }

        private static bool IsTopLeft(ViewModelAttributes attributes)
        {
            return
                (attributes & ViewModelAttributes.Top) == ViewModelAttributes.Top &&
                (attributes & ViewModelAttributes.Left) == ViewModelAttributes.Left &&
                (attributes & ViewModelAttributes.Width) != ViewModelAttributes.Width &&
                (attributes & ViewModelAttributes.Height) != ViewModelAttributes.Height;
        }

        private static bool IsSize(TerminalAttributes attributes)
        {
            return
                (attributes & TerminalAttributes.Top) != TerminalAttributes.Top &&
                (attributes & TerminalAttributes.Left) != TerminalAttributes.Left &&
                (attributes & TerminalAttributes.Width) == TerminalAttributes.Width &&
                (attributes & TerminalAttributes.Height) == TerminalAttributes.Height;
        }

        private static bool IsBounds(TerminalAttributes attributes)
        {
            return
                (attributes & TerminalAttributes.Top) == TerminalAttributes.Top &&
                (attributes & TerminalAttributes.Left) == TerminalAttributes.Left &&
                (attributes & TerminalAttributes.Width) == TerminalAttributes.Width &&
                (attributes & TerminalAttributes.Height) == TerminalAttributes.Height;
        }

        private static bool IsTopLeft(TerminalAttributes attributes)
        {
            return
                (attributes & TerminalAttributes.Top) == TerminalAttributes.Top &&
                (attributes & TerminalAttributes.Left) == TerminalAttributes.Left &&
                (attributes & TerminalAttributes.Width) != TerminalAttributes.Width &&
                (attributes & TerminalAttributes.Height) != TerminalAttributes.Height;
        }

        #region Joint Generation Helpers

        /// <summary>
        /// Picks the shortest form: v(dy) when X is unchanged, h(dx) when Y is unchanged, M(x,y)
        /// absolute for the first joint, otherwise m(dx,dy). E.g. from (10,20) to (10,35) gives
        /// "v(15)".
        /// </summary>
        private void AppendWireJointMovement(StringBuilder jointsString, double previousX, double previousY, string spacer, WireJoint joint)
        {
            // if we need to vertically move
            if (!double.IsNaN(previousX) && WireJoint.JointEqual(previousX, joint.X))
            {
                jointsString.AppendFormat(CultureInfo.InvariantCulture, "{0}v({1})", spacer, (joint.Y - previousY).FormatWithLimitedPrecision(3));
                return;
            }

            // if we need to horizontally move
            if (!double.IsNaN(previousY) && WireJoint.JointEqual(previousY, joint.Y))
            {
                jointsString.AppendFormat(CultureInfo.InvariantCulture, "{0}h({1})", spacer, (joint.X - previousX).FormatWithLimitedPrecision(3));
                return;
            }

            // using absolute joint movement, adjust the start joints if necessary
            if (double.IsNaN(previousX) || double.IsNaN(previousY))
            {
                // Only the absolute start point goes through the context mapping; relative moves
                // need no remapping.
                var mappedStart = _modelGeneratorContexts.Peek().MapWireStartPoint(joint.Wire.Identifier, joint.Point);
                jointsString.AppendFormat(CultureInfo.InvariantCulture, "{0}M({1},{2})", spacer, mappedStart.X.FormatWithLimitedPrecision(3), mappedStart.Y.FormatWithLimitedPrecision(3));
                return;
            }
            
            // otherwise, do a true relative wire joint move
            jointsString.AppendFormat(CultureInfo.InvariantCulture, "{0}m({1},{2})", spacer, (joint.X - previousX).FormatWithLimitedPrecision(3), (joint.Y - previousY).FormatWithLimitedPrecision(3));
        }

        #endregion
    }
}
