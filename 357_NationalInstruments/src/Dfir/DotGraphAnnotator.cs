using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Responsible for updating various visual qualities of nodes and connections
    /// </summary>
    public class DotGraphAnnotator
    {
        /// <summary>
        /// Fill colors for dataflow connections.
        /// </summary>
        private static readonly string[] _dataConnectionColorArray = new string[] {
                                                                                      "#00ffff",
                                                                                      "#008000",
                                                                                      "#808000",
                                                                                      "#008080",
                                                                                      "#0000ff",
                                                                                      "#00ff00",
                                                                                      "#800080",
                                                                                      "#ff00ff",
                                                                                      "#800000",
                                                                                      "#ff0000",
                                                                                      "#ffa500"
                                                                                  };
        /// <summary>
        /// Cached array length, used as the modulus that wraps the colour cycle back to the first
        /// entry.
        /// </summary>
        private static readonly int _numberOfDataConnectionColors = _dataConnectionColorArray.Length;

        /// <summary>
        /// Cycles through the data connection fill colors.
        /// </summary>
        private int _nextColorIndex;

        /// <summary>
        /// Order connections always use this single grey, so they never share a colour with data
        /// connections. The order node's font colour reuses it too.
        /// </summary>
        private const string OrderConnectionColor = "#808080";

        /// <summary>
        /// Determines whether or not to show type information for data objects.
        /// When overriding, clients uses this property to determine whether they may use the GetValueAsString method to print the value of a constant
        /// </summary>
        public virtual bool ShowTypeInformation => true;
        
        /// <summary>
        /// Determines whether to combine feedback node input and output nodes
        /// </summary>
        public virtual bool CombineFeedbackNodes => true;

        /// <summary>
        /// Determines whether or not to show clump connection information for data objects.
        /// When overriding, this method should return true to print information related to the clump to which a node belongs
        /// </summary>
        public virtual bool ShowClumpInformation => false;
        
        /// <summary>
        /// Whether to show wires at all.
        /// </summary>
        public virtual bool ShowWires => true;

        /// <summary>
        /// Determines whether or not to show errors on data objects.  
        /// When overriding, this method should return true to print errors associated to nodes (optional on structures)
        /// </summary>
        public virtual bool ShowErrors => true;

        /// <summary>
        /// Determines whether or not to show errors on structures.
        /// </summary>
        public virtual bool ShowErrorsOnStructures => false;

        /// <summary>
        /// The minimum severity of error messages to show.
        /// </summary>
        public virtual MessageSeverity MinMessageSeverity => MessageSeverity.Verbose;

        /// <summary>
        /// Determines whether or not source model IDs are shortened to
        /// only show the root ID and the node's ID.
        /// </summary>
        public virtual bool ShortenSourceIds => true;

        /// <summary>
        /// Determines whether or not the transformed node popup text includes
        /// source model IDs of terminals.
        /// </summary>
        public virtual bool ShowSourceIdsOnTerminals => false;
        
        /// <summary>
        /// Determines whether or not cluster terminals show their element types.
        /// </summary>
        public virtual bool ShowClusterElementTypesOnTerminals => false;

        /// <summary>
        /// Determines whether or not a constant value should be printed
        /// When overriding, clients may not use the GetValueAsString method to print constant values unless this method returns true
        /// </summary>
        /// <param name="constant">The constant to be printed</param>
        /// <returns>If a given constant should be printed</returns>
        public virtual bool ShouldPrintConstant(Constant constant)
        {
            return true;
        }

        /// <summary>
        /// Gets the annotation for the given connection type.
        /// This method is for backwards compatibility only.  Please inherit
        /// from this class and override GetConnectionAnnotation instead.
        /// </summary>
        /// <param name="orderConnection">Set if the connection is an order connection.
        /// Otherwise, it is a data connection.</param>
        /// <returns>ConnectionAnnotation instance.</returns>
        public virtual ConnectionAnnotation GetConnectionAnnotation(bool orderConnection)
        {
            ConnectionAnnotation annotation = new ConnectionAnnotation();
            annotation.EdgeWidth = 1;
            if (orderConnection)
            {
                // Order connections get a shorter minimum length (2) than data connections (3).
                annotation.MinLength = 2;
                annotation.Color = OrderConnectionColor;
            }
            else
            {
                annotation.MinLength = 3;
                annotation.Color = _dataConnectionColorArray[_nextColorIndex];
                // The index advances on every data connection and wraps with the modulus. With 11
                // colours, the 12th data connection gets the first colour again. The colour a wire
                // gets therefore depends on the order of calls and on the instance's history, not
                // on the wire itself.
                _nextColorIndex = (_nextColorIndex + 1) % _numberOfDataConnectionColors;
            }
            return annotation;
        }

        /// <summary>
        /// Returns a string with appended index for use in the popup display for a specified <see cref="Terminal"/>
        /// Since this method is not virtual clients of DotGraphAnnotator may construct this string in a consistent fashion
        /// </summary>
        /// <param name="terminal">The terminal for which to display the properties in the popup string</param>
        /// <param name="index">The index associated with this Terminals position on the node</param>
        /// <returns>A string suitable for terminal popup text</returns>
        public string GetTerminalStringNonVirtual(Terminal terminal, int index)
        {
            // The "<tN>" prefix names a record port in the popup text so the terminal can be
            // addressed by its position index. This method is not virtual, so every client builds
            // the prefix the same way.
            return "<t" + index + ">" + GetTerminalString(terminal);
        }

        /// <summary>
        /// Gets the popup text associated with a node terminal.
        /// </summary>
        /// <param name="terminal">Terminal from node being annotated</param>
        /// <returns>Popup text.</returns>
        public virtual string GetTerminalString(Terminal terminal)
        {
            StringBuilder stringBuilder = new StringBuilder(terminal.Index.ToString(CultureInfo.InvariantCulture));
            if (this.ShowTypeInformation)
            {
                stringBuilder.Append(':');

                // An unset type returns "NULL" straight away. In that case source IDs and errors
                // are never appended, even when those options are on.
                if (terminal.DataType.IsUnset())
                {
                    stringBuilder.Append("NULL");
                    return stringBuilder.ToString();
                }

                stringBuilder.Append(DotGraphGenerator.Escape(ShortenedTypeString(terminal.DataType)));
            }

            if (this.ShowSourceIdsOnTerminals)
            {
                HandleSourceModelIds(terminal, stringBuilder);
            }

            // The same severity filter is applied here and again inside ErrorString. A terminal
            // whose messages are all below MinMessageSeverity gets no error line at all.
            if (this.ShowErrors && DfirMessageHelper.IsMessageSet(terminal, m => m.Severity >= this.MinMessageSeverity))
            {
                stringBuilder.Append("\\n");
                stringBuilder.Append(DotGraphGenerator.Escape(this.ErrorString(DfirMessageHelper.GetDfirMessages(terminal))));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Given a set of error messages, returns a consistent string to display in popup text for dot graphs
        /// This method is virtual to allow derived classes to format message content as they please
        /// </summary>
        /// <param name="messages">The set of messages from which to generate pop up text</param>
        /// <returns>The content of the popup text</returns>
        protected virtual string ErrorString(IEnumerable<DfirMessage> messages)
        {
            string errors = String.Empty;

            foreach (DfirMessage message in messages.Where(m => m.Severity >= this.MinMessageSeverity))
            {
                // The "\\n" is an escaped newline for the dot label text, not a real line break.
                // Each message adds its own line, and an empty sequence yields an empty string.
                errors += "\\nError: " + message.Descriptor.MessageKey + " Cat: " + message.Descriptor.ResourceDictionaryName;

                foreach (DfirMessageAttribute attribute in message.Attributes)
                {
                    // ValriTor values use their formatted form. Any other value is printed with
                    // ToString, so a null attribute value is not handled here.
                    string value = attribute.Value is ValriTor ? ((ValriTor)attribute.Value).AsFormattedString : attribute.Value.ToString();

                    errors += DotGraphGenerator.Escape("(" + attribute.Name + ", " + value + "); ");
                }
            }

            return errors;
        }

        private string ShortenedTypeString(ValriTor type)
        {
            // Types are abbreviated for terminal labels, for example I32, U8 or B. A signed 32-bit
            // fixed-point type with 16 integer bits becomes "I32<16.16>", and its complex form
            // becomes "CI32<16.16>".
            if (type.IsBoolean())
            {
                return "B";
            }

            if (type.IsInteger())
            {
                string prefix = type.IsSigned() ? "I" : "U";
                return prefix + type.GetSizeOfTypeInBits().ToString();
            }

            if (type.IsAnyFixedPoint())
            {
                string prefix = type.IsAnyComplexFixedPoint() ? "C" : string.Empty;
                prefix += type.IsSigned() ? "I" : "U";
                prefix += type.GetSizeOfTypeInBits();
                prefix += "<";
                prefix += type.GetNumberOfIntegerBits();
                prefix += ".";
                prefix += type.GetNumberOfFractionalBits();
                prefix += ">";

                return prefix;

            }

            if (type.IsArray())
            {
                // Fixed-size arrays show their rank sizes, for example "I32[3,4]". Variable-size
                // arrays show one "?" per dimension, for example "I32[?,?]" for rank 2.
                return this.ShortenedTypeString(type.GetElementType()) + "[" + 
                    (type.IsFixedSizeArray() ? 
                        string.Join(",", type.GetRankSizes().Select(s => s.ToString(CultureInfo.CurrentCulture))) : 
                        string.Join(",", Enumerable.Repeat("?", type.GetRank()))) + "]";
            }

            if (type.IsCluster())
            {
                // Cluster field types are listed only when ShowClusterElementTypesOnTerminals is
                // set. Otherwise every cluster shows "{ ... }" to keep labels short.
                return this.ShowClusterElementTypesOnTerminals ?
                    "{ " + string.Join(", ", type.GetFields().Select(f => DotGraphGenerator.Escape(f.GetUserDefinedName()) + " : " + ShortenedTypeString(f.GetDataType()))) + " }" :
                    "{ ... }";
            }

            // These replacements run in order. "NI.LV.FPGA..." can match only because the first
            // two replacements have already shortened the namespace prefixes.
            string typeString = type.ToString().Replace("NationalInstruments.", "NI.")
                                                .Replace("LabVIEW.", "LV.")
                                                .Replace("NI.LV.FPGA.Types.Fifo`1", "FPGA.FIFO")
                                                .Replace("FixedPointImpl", "Fxp");

            // Get rid of the assembly information inside generic type arguments
            int firstBracket = typeString.IndexOf("[[", StringComparison.Ordinal);
            // Only the first generic argument is trimmed. Text from its first comma up to the next
            // "]]" is removed, so the assembly qualification is dropped. Any later "[[" groups are
            // left unchanged.
            if (firstBracket > -1)
            {
                int firstComma = typeString.IndexOf(',', firstBracket);
                if (firstComma > -1)
                {
                    int lastBracket = typeString.IndexOf("]]", firstComma, StringComparison.Ordinal);
                    if (lastBracket > -1)
                    {
                        typeString = typeString.Remove(firstComma, lastBracket - firstComma);
                    }
                }
            }

            return typeString;
        }

        /// <summary>
        /// Returns a string representation of the value (used to display Constant Node values)
        /// </summary>
        /// <param name="value">The value to stringize</param>
        /// <param name="dataType">The type of the value</param>
        /// <returns>A string representation of the value</returns>
        public virtual string GetValueAsString(Object value, ValriTor dataType)
        {
            // The base implementation assumes a non-null value. HandleSpecificNodes checks for
            // null before it calls this method.
            return value.ToString();
        }

        /// <summary>
        /// Gets the annotation corresponding to the given node.
        /// </summary>
        /// <param name="node">Node being annotated.</param>
        /// <returns>Annotation for the node.</returns>
        public virtual NodeAnnotation GetNodeAnnotation(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            NodeAnnotation annotation = new NodeAnnotation();
            StringBuilder stringBuilder = new StringBuilder();
            string nodeTypeName = node.GetType().Name;

            // Default colours are set first. The error tint further down can then overwrite them
            // for nodes with errors.
            GetAnnotationColors(node, annotation);

            // Only the input half of a feedback pair is renamed. FeedbackOutputNode keeps its own
            // type name.
            if (this.CombineFeedbackNodes && node is FeedbackInputNode)
            {
                nodeTypeName = "CombinedFeedback";
            }

            stringBuilder.Append(DotGraphGenerator.Escape(nodeTypeName));
            this.HandleSourceModelIds(node, stringBuilder);

            stringBuilder.Append("\\n");
            stringBuilder.Append('#');
            stringBuilder.Append(node.UniqueId);

            if (this.ShowClumpInformation)
            {
                stringBuilder.Append(" clump ");
                // The clump ID is printed in uppercase hexadecimal.
                stringBuilder.Append(ClumpIdAttributeHelper.GetClumpId(node).ToString("X", CultureInfo.InvariantCulture));
            }
            
            stringBuilder.Append("\\n");
            if (this.ShowErrors)
            {
                // Annotations on the node or the terminals
                if (DfirMessageHelper.IsMessageSet(node, m => m.Severity >= this.MinMessageSeverity) || node.Terminals.Any(t => DfirMessageHelper.IsMessageSet(t, m => m.Severity >= this.MinMessageSeverity)))
                {
                    stringBuilder.Append(this.ErrorString(DfirMessageHelper.GetDfirMessages(node)));
                    // Diagrams and structures are only tinted when ShowErrorsOnStructures is set,
                    // because their annotation covers nested content as well.
                    if (this.ShowErrorsOnStructures || (!(node is Diagram) && !(node is Structure)))
                    {
                        // Set red tint so the error is more visible
                        annotation.FillColor = "#FF0000";
                        annotation.BorderColor = "#0000FF";
                        annotation.FontColor = "#FFFFFF";
                    }

                    stringBuilder.Append("\\n");
                }
            }

            // These run last, so the case range and node-specific details follow the error block
            // in the label.
            HandleCaseStructures(node, stringBuilder);
            HandleSpecificNodes(node, stringBuilder);

            annotation.Text = stringBuilder.ToString();
            return annotation;
        }

        private void HandleSpecificNodes(Node node, StringBuilder stringBuilder)
        {
            if (node is Tunnel)
            {
                if (((Tunnel)node).IsAutoIndexed)
                {
                    stringBuilder.Append("\\n");
                    stringBuilder.Append("AutoIndex");
                }
            }
            else if (node is Constant)
            {
                object value = ((Constant)node).Value;
                stringBuilder.Append("\\n");
                stringBuilder.Append(DotGraphGenerator.Escape(((Constant)node).DataType.ToString()));
                stringBuilder.Append("='");
                if (value == null)
                {
                    stringBuilder.Append(DotGraphGenerator.Escape("Null"));
                }
                else
                {
                    stringBuilder.Append(DotGraphGenerator.Escape(this.GetValueAsString(value, ((Constant)node).DataType)));
                }

                stringBuilder.Append('\'');
            }
            else if (node is MethodCall)
            {
                stringBuilder.Append("\\n");

                stringBuilder.Append(DotGraphGenerator.Escape((node as MethodCall).TargetName.ToNameDisplayString()));
            }
            else if (node is DataAccessor)
            {
                // Unlike the other branches, no "\\n" comes before this line, so it continues on
                // the same line of the label.
                stringBuilder.Append("DataItem: " + DotGraphGenerator.Escape(((DataAccessor)node).DataItem.Name));
            }
            else if (node is CompoundArithmeticNode)
            {
                CompoundArithmeticNode compoundArithmeticNode = node as CompoundArithmeticNode;
                // Input numbers are 1-based and each one ends with ", ". For example, inverted
                // inputs [true,false,true] give "1, 3, ".
                string invertedInputsString = !compoundArithmeticNode.AnyInvertedInputs ? string.Empty :
                        ";  Inverted inputs: " + compoundArithmeticNode.InvertedInputs
                        .Select((bool b, int i) => { if (!b) { return string.Empty; } return (i + 1).ToString() + ", "; }).Aggregate((s1, s2) => s1 + s2);
                invertedInputsString += compoundArithmeticNode.InvertedOutput ? " Output inverted" : string.Empty;
                stringBuilder.Append("\\n Mode: " + compoundArithmeticNode.Mode.ToString() + invertedInputsString);
            }
            else if (node is Frame)
            {
                Frame frame = node as Frame;
                CodeProcedure procedure = frame.GetCodeProcedure();
                // A procedure is shown only when it differs from Default, which keeps ordinary
                // frames uncluttered.
                if (procedure != CodeProcedure.Default)
                {
                    stringBuilder.Append("CodeProcedure = " + procedure);
                }
            }
        }

        /// <summary>
        /// This method handles both nodes and terminals, which is why the parameter type is
        /// DfirElement.
        /// </summary>
        private void HandleSourceModelIds(DfirElement node, StringBuilder stringBuilder)
        {
            if (node.HasAnySourceModelIds)
            {
                stringBuilder.Append("\\n");
                stringBuilder.Append("src UID: ");
                string sourceModelIds = node.SourceModelIds.ToString();
                if (this.ShortenSourceIds)
                {
                    // Remove extraneous backslash
                    sourceModelIds = sourceModelIds.Replace("\\", string.Empty);

                    // The fragment names typically appear in front of the model ids -
                    // remove everything preceding the opening bracket
                    int firstOpeningBracketLocation = sourceModelIds.LastIndexOf("[:", StringComparison.Ordinal);
                    if (firstOpeningBracketLocation > -1)
                    {
                        sourceModelIds = sourceModelIds.Remove(0, firstOpeningBracketLocation);
                    }

                    // Remove all but root LID and node's LID.
                    // Each LID is a colon-separated list where the last value identifies the model element
                    int tripleColonIndex = sourceModelIds.LastIndexOf(":::", StringComparison.Ordinal);
                    if (tripleColonIndex > -1)
                    {
                        // The parameter is tripleColonIndex - 1, so the search finds the colon
                        // before the ":::". That leaves the tail of the root ID plus the node's
                        // ID. A ":::" at the start has nothing before it to remove.
                        int preDoubleColonIndex = tripleColonIndex > 0 ? sourceModelIds.LastIndexOf(':', tripleColonIndex - 1) : -1;
                        if (preDoubleColonIndex > -1)
                        {
                            sourceModelIds = sourceModelIds.Remove(0, preDoubleColonIndex + 1);
                        }
                        // Replace triple-colons with single-colons to leave each LID intact
                        sourceModelIds = sourceModelIds.Replace(":::", ":");
                    }
                    else
                    {
                        int doubleColonIndex = sourceModelIds.LastIndexOf("::", StringComparison.Ordinal);
                        if (doubleColonIndex > -1)
                        {
                            // The code goes back two single colons before the "::" so that the
                            // last two segments of the root ID are kept. If either colon is
                            // missing, nothing is removed before the "::".
                            int preLastSingleColonIndex = doubleColonIndex > 0 ? sourceModelIds.LastIndexOf(':', doubleColonIndex - 1) : -1;
                            int preSecondToLastSingleColonIndex = preLastSingleColonIndex > 0 ? sourceModelIds.LastIndexOf(':', preLastSingleColonIndex - 1) : -1;
                            if (preSecondToLastSingleColonIndex > -1)
                            {
                                sourceModelIds = sourceModelIds.Remove(0, preSecondToLastSingleColonIndex + 1);
                            }
                            // Replace double-colon with single-colon to leave both LIDs intact
                            sourceModelIds = sourceModelIds.Replace("::", ":");
                        }
                    }

                    // Remove nodes's LID's model element index (everything after last colon remaining in string)
                    int lastSingleColonIndex = sourceModelIds.LastIndexOf(':');
                    if (lastSingleColonIndex > -1)
                    {
                        sourceModelIds = sourceModelIds.Remove(lastSingleColonIndex);
                    }

                    // Put square brackets around result string
                    sourceModelIds = "[" + sourceModelIds + "]";
                }

                stringBuilder.Append(DotGraphGenerator.Escape(sourceModelIds));
            }
        }

        private static void HandleCaseStructures(Node node, StringBuilder stringBuilder)
        {
            var diagram = node as Diagram;
            if (diagram == null)
            {
                return;
            }

            var cs = diagram.ParentStructure as CaseStructure;
            if (cs == null)
            {
                return;
            }

            stringBuilder.Append("Range ");
            // Despite its name, "first" becomes true after the first range is written, and from
            // then on it controls the ", " separator.
            var first = false;
            foreach (var caseSelectorRange in cs.Selector.Ranges)
            {
                if (caseSelectorRange.DiagramIndex != diagram.Index)
                {
                    continue;
                }

                if (first)
                {
                    stringBuilder.Append(", ");
                }

                if (caseSelectorRange.Range.IsSingleValue)
                {
                    // Several ranges can map to the same diagram, and each one is listed. For
                    // example, a diagram with ranges 1 and 3..5 that is also the default shows
                    // "Range 1, 3..5, Default".
                    stringBuilder.Append(caseSelectorRange.Range.LowValue);
                }
                else
                {
                    stringBuilder.Append(caseSelectorRange.Range.LowValue);
                    stringBuilder.Append("..");
                    stringBuilder.Append(caseSelectorRange.Range.HighValue);
                }

                first = true;
            }

            if (cs.Selector.DefaultDiagramIndex == diagram.Index)
            {
                if (first)
                {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append("Default");
            }

            stringBuilder.Append("\\n");
        }

        private static void GetAnnotationColors(Node node, NodeAnnotation annotation)
        {
            // Order matters here. A type that matches more than one branch takes the first colour,
            // so Structure is checked before Diagram and the other node kinds.
            if (node is Structure)
            {
                annotation.FillColor = "#f0f0f0";
                annotation.BorderColor = "#000000";
            }
            else if (node is Diagram)
            {
                annotation.FillColor = "#ffffff";
                annotation.BorderColor = "#000000";
            }
            else if (node is Wire)
            {
                annotation.FillColor = "#9FE3DD";
                annotation.BorderColor = "#000000";
            }
            else if (node is BorderNode)
            {
                annotation.FillColor = "#FF95F8";
                annotation.BorderColor = "#000000";
            }
            else if (node is DebugPoint)
            {
                annotation.FillColor = "#B0B0FF";
                annotation.BorderColor = "#000000";
            }
            else
            {
                annotation.FillColor = "#f5deb3";
                annotation.BorderColor = "#000000";
            }
        }

        /// <summary>
        /// Virtual property from which the order node annotation is retrieved.  This allows for clients to customize how the order node connections look
        /// </summary>
        public virtual NodeAnnotation OrderNodeAnnotation
        {
            get
            {
                // A new instance is built on every access, so callers can change the result
                // without affecting later calls.
                NodeAnnotation nodeAnnotation = new NodeAnnotation();
                nodeAnnotation.FontSize = 8;
                nodeAnnotation.FontColor = OrderConnectionColor;
                nodeAnnotation.Text = "Order";
                nodeAnnotation.FillColor = "#d0d0d0";
                nodeAnnotation.BorderColor = "#000000";
                return nodeAnnotation;
            }
        }
    }

    /// <summary>
    /// Contains information about how a node should be rendered in a dot graph
    /// </summary>
    public class NodeAnnotation
    {
        /// <summary>
        /// Color with which to fill the node (hex value)
        /// </summary>
        public string FillColor { get; set; }

        /// <summary>
        /// Color of the border of the node (hex value)
        /// </summary>
        public string BorderColor { get; set; }

        /// <summary>
        /// The default font size for the node text
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// The color of the text on the node (hex value)
        /// </summary>
        public string FontColor { get; set; }

        /// <summary>
        /// The content of the popup text for diagram viewgraph
        /// values of this property penetrate structures and therefore control the visual content for structure nodes
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Creates a new instance of the NodeAnnotation class.
        /// </summary>
        public NodeAnnotation()
        {
            // The defaults are white fill with black border and text. GetAnnotationColors then
            // replaces the fill and border for every node kind.
            FillColor = "#ffffff";
            BorderColor = "#000000";
            FontSize = 8;
            FontColor = "#000000";
            Text = string.Empty;
        }
    }

    /// <summary>
    /// Contains information about how a dfir connection should be rendered in a dot graph (wires and order connections)
    /// </summary>
    public class ConnectionAnnotation
    {
        /// <summary>
        /// The font size for labels on the connection (wire id, source id)
        /// </summary>
        internal int FontSize { get; set; }

        /// <summary>
        /// The font color for the labels on the connection (hex)
        /// </summary>
        internal string FontColor { get; set; }

        /// <summary>
        /// The text drawn at the head of the connection
        /// This property is internal since clients of DotGraphAnnotator should not need to override it
        /// </summary>
        internal string HeadText { get; set; }

        /// <summary>
        /// The text drawn at the tail of the connection
        /// This property is internal since clients of DotGraphAnnotator should not need to override it
        /// </summary>
        internal string TailText { get; set; }

        /// <summary>
        /// Whether to show the connection id
        /// This property is internal since clients of DotGraphAnnotator should not need to override it
        /// </summary>
        internal bool ShowId { get; set; }

        /// <summary>
        /// The minimum length of the connection between nodes en-route in a viewgraph
        /// </summary>
        internal int MinLength { get; set; }

        /// <summary>
        /// The thickset of the connection drawn between nodes en-route in a viewgraph
        /// </summary>
        internal int EdgeWidth { get; set; }

        /// <summary>
        /// The color with which to draw the connection
        /// </summary>
        internal string Color { get; set; }

        /// <summary>
        /// Hide the constructor
        /// </summary>
        internal ConnectionAnnotation()
        {
            // The internal constructor means annotations can only be created inside this assembly,
            // for example through GetConnectionAnnotation.
            FontSize = 8;
            FontColor = "#202080";
            ShowId = false;
            MinLength = 2;
            EdgeWidth = 1;
            Color = "#000000";
            HeadText = string.Empty;
            TailText = string.Empty;
        }
    }

    /// <summary>
    /// This class is not imported by default
    /// This class is a utility which is used to only highlight nodes of a certain type
    /// This is convenient when you want to highlight only certain nodes of interest during debug
    /// </summary>
    public class HighlightOnlyNodesMeetingCriteria : DotGraphAnnotator
    {
        private readonly Func<Node, bool> _predicate;
        private readonly string _fillColor;

        /// <summary>
        /// Creates a new instance of the <see cref="HighlightOnlyNodesMeetingCriteria"/> class.
        /// </summary>
        /// <param name="predicate">The predicate used to determine whether a node is to be highlighted</param>
        /// <param name="fillColor">The color used to highlight nodes which have the specified predicate evaluate to true</param>
        /// <returns>A new instance of this class</returns>
        public static HighlightOnlyNodesMeetingCriteria Create(Func<Node, bool> predicate, string fillColor)
        {
            return new HighlightOnlyNodesMeetingCriteria(predicate, fillColor);
        }

        /// <summary>
        /// Override the node annotation retrieval function to change the color depending upon the type of the node being annotated
        /// </summary>
        /// <param name="node">The node being annotated</param>
        /// <returns>The annotation for the given node</returns>
        public override NodeAnnotation GetNodeAnnotation(Node node)
        {
            var annotation = base.GetNodeAnnotation(node);
            // The base colouring, including the red error tint, is always replaced. Nodes that
            // fail the predicate turn white, so only matching nodes stand out.
            annotation.FillColor = _predicate(node) ? _fillColor : "#FFFFFF";

            return annotation;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="HighlightOnlyNodesMeetingCriteria"/> class.
        /// </summary>
        /// <param name="predicate">The predicate used to determine whether a node is to be highlighted</param>
        /// <param name="fillColor">The color used to highlight nodes which have the specified predicate evaluate to true</param>
        protected HighlightOnlyNodesMeetingCriteria(Func<Node, bool> predicate, string fillColor)
        {
            _predicate = predicate;
            _fillColor = fillColor;
        }
    }

    /// <summary>
    /// This class is not imported by default
    /// This class is a utility which is used to only highlight nodes of a certain type
    /// This is convenient when you want to highlight only certain nodes of interest during debug
    /// </summary>
    /// <remarks>Example, if you have struct graphs and you only want to view the struct terminals, run this with STRUCT</remarks>
    /// <typeparam name="T">The type of nodes to highlight</typeparam>
    public sealed class HighlightOnlyNodesOfType<T> : HighlightOnlyNodesMeetingCriteria
    {
        /// <summary>
        /// Creates a new instance of the <see cref="HighlightOnlyNodesOfType{T}"/> class.
        /// </summary>
        /// <param name="fillColor">The color used to highlight nodes which match the specified type</param>
        /// <returns>A new instance of this class</returns>
        public static HighlightOnlyNodesOfType<T> Create(string fillColor)
        {
            return new HighlightOnlyNodesOfType<T>(fillColor);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="HighlightOnlyNodesOfType{T}"/> class.
        /// </summary>
        /// <param name="fillColor">The color used to highlight nodes which match the specified type</param>
        private HighlightOnlyNodesOfType(string fillColor)
            : base(node => node is T, fillColor)
        {
        }
    }
}
