using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Scriptor encapsulates some very common recurring tasks in the VI source model:
    /// 1) Creating a VI Element objects of varying complexity
    /// 2) Linking VI Elements together
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Scriptor",Justification="TODO")]
    public class VIScriptor
    {
        /// <summary>
        /// The VI every instance-level overload works on; set once in the constructor and checked
        /// for null there, so the instance methods never null-check it themselves.
        /// </summary>
        private VirtualInstrument _vi;

        /// <summary>
        /// Connections queued by RegisterConnection. Nothing is wired until
        /// CreateWiresForConnections runs, and the list stays filled afterwards until
        /// ClearConnections is called, so running CreateWiresForConnections twice without clearing
        /// creates every queued wire again.
        /// </summary>
        private List<WiringConnection> _connections = new List<WiringConnection>();

        /// <summary>
        /// Constructs a new VIScriptor object which works with the given VI
        /// </summary>
        public VIScriptor(VirtualInstrument vi)
        {
            Verifier.VerifyArgumentIsNotNull(vi, "vi");
            _vi = vi;
        }

        /// <summary>
        /// Creates a new Primitive of the given kind at the point p in this VIScriptors VI
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p",Justification="TODO")]
        public Primitive CreatePrimitive(System.Windows.Point p, PrimitiveKind kind)
        {
            // The block diagram is cast to Diagram here. If it is not a Diagram, the cast throws
            // an InvalidCastException before the static overload can check its argument.
            return CreatePrimitive((Diagram)_vi.BlockDiagram, p, kind);
        }

        /// <summary>
        /// Creates a new Primitive of the given kind at the point p in the given Diagram
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "diag", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p",Justification="TODO")]
        public static Primitive CreatePrimitive(Diagram diag, System.Windows.Point p, PrimitiveKind kind)
        {
            Verifier.VerifyArgumentIsNotNull(diag, "diag");
            // CreateNode adds the node to the diagram before Kind is set, so handlers that see the
            // node arrive see it with its default kind.
            Primitive prim = CreateNode<Primitive>(diag, p);
            prim.Kind = kind;

            return prim;
        }

        /// <summary>
        /// Creates a new MethodCall for the method at location "name" in this VIScriptors VI
        /// </summary>
        public MethodCall CreateStaticMethodCall(string name, System.Windows.Point pos)
        {
            // Defaults the facade to "LibraryCallFacade". Overloads that take an explicit facade
            // do not check it, so a null facade reaches the MethodCall unchanged.
            return CreateStaticMethodCall(name, "LibraryCallFacade", pos);
        }

        /// <summary>
        /// Creates a new MethodCall for the method at location "name" in this VIScriptors VI for the specified facade
        /// </summary>
        public MethodCall CreateStaticMethodCall(string name, string facade, System.Windows.Point pos)
        {            
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

            return CreateStaticMethodCall((Diagram)_vi.BlockDiagram, name, facade, pos);
        }

        /// <summary>
        /// Creates a new MethodCall for the method at location "name" 
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "diag", Justification="TODO")]
        public static MethodCall CreateStaticMethodCall(Diagram diag, string name, System.Windows.Point pos)
        {
            return CreateStaticMethodCall(diag, name, "LibraryCallFacade", pos);
        }

        /// <summary>
        /// Creates a new MethodCall for the method at location "name", for the specified facade
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "diag", Justification="TODO")]
        public static MethodCall CreateStaticMethodCall(Diagram diag, string name, string facade, System.Windows.Point pos)
        {
            Verifier.VerifyArgumentIsNotNull(diag, "diag");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            
            // The node is created detached so that Target and Facade are already set when the
            // diagram first sees it. Going through CreateNode would add it before the call is
            // configured.
            MethodCall mc = CreateNodeNoAddToDiagram<MethodCall>(pos);
            mc.Target = QualifiedName.Parse(name);                                                                                                                                                
            mc.Facade = facade;
            // Connect method call to specified diagram
            diag.Children.Add(mc);

            // Layout runs after the node has joined the diagram, with the Relink reason, so its
            // terminals are built from the newly set Target.
            mc.LayoutMethodCall(MethodCallSignatureChangeReason.Relink);
            return mc;
        }

        /// <summary>
        /// Creates any Node in the given Diagram.  The C# generics syntax for this method is
        /// MethodCall mc = CreateNode<MethodCall>(diag, someWindowPoint);
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "diag", Justification="TODO")]
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter",Justification="Notinthiscase")]
        public static T CreateNode<T>(Diagram diag, System.Windows.Point pos) where T : Node, new()
        {
            Verifier.VerifyArgumentIsNotNull(diag, "diag");

            T n = new T();
            // Top takes pos.Y and Left takes pos.X. For example, the point (40, 10) places the
            // node 10 units down and 40 across.
            n.Top = pos.Y;
            n.Left = pos.X;
            diag.Children.Add(n);
            return n;
        }

        /// <summary>
        /// Creates any Node without adding it to any diagram.  The caller is responsible for adding the node to a parent diagram.
        /// The C# generics syntax for this method is
        /// MethodCall mc = CreateNodeNoAddToDiagram<MethodCall>(someWindowPoint);
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter",Justification="Not in this case")]
        public static T CreateNodeNoAddToDiagram<T>(System.Windows.Point pos) where T : Node, new()
        {
            T n = new T();
            n.Top = pos.Y;
            n.Left = pos.X;
            return n;
        }

        /// <summary>
        /// Creates any Node in this VIScriptors diagram.  The C# generics syntax for this method is
        /// MethodCall mc = CreateNode<MethodCall>(someWindowPoint);
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter",Justification="Not in this case")]
        public T CreateNode<T>(System.Windows.Point pos) where T : Node, new()
        {
            return CreateNode<T>((Diagram)_vi.BlockDiagram, pos);
        }

        /// <summary>
        /// Creates a new Literal at the point pos on this VIScriptors block diagram with the given dataType and interpretation.
        /// </summary>
        public Literal CreateLiteral(System.Windows.Point pos, IDataType dataType, LiteralInterpretation interpretation)
        {
            return CreateLiteral((Diagram)_vi.BlockDiagram, null, pos, dataType, interpretation);
        }

        /// <summary>
        /// Creates a new Literal with the given content at the point pos on this VIScriptors block diagram with the given dataType and interpretation.
        /// </summary>
        public Literal CreateLiteral(string content, System.Windows.Point pos, IDataType dataType, LiteralInterpretation interpretation)
        {
            return CreateLiteral((Diagram)_vi.BlockDiagram, content, pos, dataType, interpretation);
        }

        /// <summary>
        /// Creates a new Literal at the point pos on the given diag with the given dataType and interpretation
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "diag", Justification="TODO")]
        public static Literal CreateLiteral(Diagram diag, string content, System.Windows.Point pos, IDataType dataType, LiteralInterpretation interpretation)
        {
            Verifier.VerifyArgumentIsNotNull(diag,"diag");
            Literal lit = CreateNode<Literal>(diag, pos);
            // The data type is applied first so the text is then parsed against that type. Parsing
            // uses the invariant culture, so content such as "1.5" reads the same under any user
            // locale.
            lit.SetDataFromType(dataType);
            // A null content leaves the type's default value. An empty string is not treated the
            // same way and is still passed to the text parser.
            if(content != null)
            {
                lit.SetDataFromText(content, CultureInfo.InvariantCulture);
            }
            // The size is taken from MinimumSize only after the type and content are set, because
            // both can change it.
            lit.Width = lit.MinimumSize.Width;
            lit.Height = lit.MinimumSize.Height;
            // Interpretation is set last, after sizing, so the size is computed before
            // interpretation applies.
            lit.Interpretation = interpretation;

            return lit;
        }

        /// <summary>
        /// Creates a DataAccessor with the given name and Expression at the specified point pos in this VIScriptors block diagram, and the Data in question added as a block diagram data item.
        /// </summary>
        public DataAccessor CreateDataAccessor(string name, IDataType type, Direction dir, ParameterCallUsage callUsage, System.Windows.Point pos, bool addToConPane)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            Verifier.VerifyArgumentIsNotNull(type, "type");

            // Create new DataItem
            DataItem item = new DataItem();
            item.Name = new QualifiedName(name);
            item.DataType = type;
            // Now add the data item to the block diagram
            _vi.DataItems.Add(item);

            DataAccessor da = CreateNode<DataAccessor>(pos);
            
            // because it's a block diagram data item, we'll set it as a call parameter
            if (addToConPane == true)
            {
                // The data item's call direction follows dir, while the accessor below gets the
                // opposite. For example, an input parameter is read on the diagram, so its
                // accessor terminal is an output.
                item.CallDirection = DataItem.ParameterCallDirectionFromDirection(dir);
                item.CallUsage = callUsage;
            }

            da.Direction = Terminal.GetOppositeDirection(dir);
            // connect the accessor to the data item
            da.DataItem = item;
            return da;
        }

        /// <summary>
        /// Call this method to create wires for all the connections stored in
        /// the VI scriptor's connection list in one fell swoop.
        /// </summary>
        public void CreateWiresForConnections()
        {
            foreach(WiringConnection conn in _connections)
            {
                // Wires are created in the order they were registered and always go onto the root
                // diagram, even for terminals inside nested diagrams. The deprecated CreateWire
                // overloads pass BlockDiagram instead.
                conn.CreateWire(((Diagram)_vi.BlockDiagram).RootDiagram);
            }
        }

        /// <summary>
        /// Call this method to clear the connection list off of the vi scriptor
        /// </summary>
        public void ClearConnections()
        {
            _connections.Clear();
        }

        /// <summary>
        /// Adds a new wiring connection to the VIScriptor's connection list
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        public void RegisterConnection(Terminal srcTerm, Terminal dstTerm)
        {
            Verifier.VerifyArgumentIsNotNull(srcTerm, "srcTerm"); 
            Verifier.VerifyArgumentIsNotNull(dstTerm, "dstTerm");
            // Terminals that are not WireableTerminal fail this cast when the connection is
            // registered, not later when the wire is drawn.
            _connections.Add(new WiringConnection((WireableTerminal)srcTerm, 
                                                  (WireableTerminal)dstTerm));
        }

        /// <summary>
        /// Adds a new wiring connection to the VIScriptor's connection list with a terminal as a source
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        public void RegisterConnection(Terminal srcTerm, Node node, string termName)
        {
            Verifier.VerifyArgumentIsNotNull(srcTerm, "srcTerm");
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNullOrEmpty(termName,"termName");
            // Terminal names are only checked for being non-empty here. Whether the name exists on
            // the node is resolved by WiringConnection.
            _connections.Add(new WiringConnection((WireableTerminal)srcTerm,
                                                  node, termName));
        }

        /// <summary>
        /// Adds a new wiring connection to the VIScriptor's connection list with accessor as source/destination
        /// </summary>
        public void RegisterConnection(DataAccessor accessor, Node node, string termName)
        {
            Verifier.VerifyArgumentIsNotNull(accessor, "accessor");
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNullOrEmpty(termName, "termName");
            // Data flows the way the accessor's terminal direction says, so this one overload
            // serves both reading and writing accessors.
            _connections.Add(new WiringConnection((WireableTerminal)accessor.Terminal,
                                                  node, termName));
        }

        /// <summary>
        /// Adds a new wiring connection to the VIScriptor's connection list with a constant as a source
        /// </summary>
        public void RegisterConnection(Literal constant, Node node, string termName)
        {
            Verifier.VerifyArgumentIsNotNull(constant, "constant");
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNullOrEmpty(termName, "termName");
            _connections.Add(new WiringConnection((WireableTerminal)constant.OutputTerminal,
                                                  node, termName));
        }

        /// <summary>
        /// Adds a new wiring connection to the VIScriptor's connection list
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dest", Justification="TODO")]
        public void RegisterConnection(Node srcNode, string srcTermName, 
                                             Node destNode, string destTermName)
        {
            Verifier.VerifyArgumentIsNotNull(srcNode, "srcNode");
            Verifier.VerifyArgumentIsNotNullOrEmpty(srcTermName, "srcTermName");
            Verifier.VerifyArgumentIsNotNull(destNode, "destNode");
            Verifier.VerifyArgumentIsNotNullOrEmpty(destTermName, "destTermName");
            _connections.Add(new WiringConnection(srcNode, srcTermName, destNode,destTermName));
        }

        /// <summary>
        /// Adds a new wiring connection to the VIScriptor's connection list with an accessor as a source terminal
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        public void RegisterConnection(Node srcNode, string srcTermName,
                                             DataAccessor accessor)
        {
            Verifier.VerifyArgumentIsNotNull(srcNode, "srcNode");
            Verifier.VerifyArgumentIsNotNullOrEmpty(srcTermName, "srcTermName");
            Verifier.VerifyArgumentIsNotNull(accessor, "accessor");
            _connections.Add(new WiringConnection(srcNode, srcTermName, (WireableTerminal)accessor.Terminal));
        }
        /// <summary>
        /// Wires the block diagram terminals with a wire, in this VIScriptors vi. This method is deprecated, please call RegisterConnection
        /// and call CreateWiresForConnection when you are ready to create the wires.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        public void CreateWire(Terminal srcTerm, Terminal dstTerm)
        {
            Verifier.VerifyArgumentIsNotNull(srcTerm, "srcTerm");
            Verifier.VerifyArgumentIsNotNull(dstTerm, "dstTerm");
            WiringConnection connection = new WiringConnection((WireableTerminal)srcTerm,
                                                               (WireableTerminal)dstTerm);
            // Draws the wire immediately on BlockDiagram and does not touch the queued connection
            // list.
            connection.CreateWire(_vi.BlockDiagram);
        }

        /// <summary>
        /// Connects a block diagram terminal to a node terminal, where both are specified by their names, in this VIScriptors vi.
        /// This method is deprecated, please call RegisterConnection and call CreateWiresForConnection when you are ready to 
        /// create the wires.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        public void CreateWire(Terminal srcTerm, Node node, string termName)
        {
            Verifier.VerifyArgumentIsNotNull(srcTerm, "srcTerm");
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNullOrEmpty(termName, "termName");

            WiringConnection connection = new WiringConnection((WireableTerminal)srcTerm,
                                                               node, termName);
            connection.CreateWire(_vi.BlockDiagram);
        }

        /// <summary>
        /// Connects a block diagram accessor terminal to a node terminal, where both are specified by their names, in this VIScriptors vi.
        /// This method is deprecated, please call RegisterConnection and call CreateWiresForConnection when you are ready to 
        /// create the wires.
        /// </summary>
        public void CreateWire(DataAccessor accessor, Node node, string termName)
        {
            Verifier.VerifyArgumentIsNotNull(accessor, "accessor");
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNullOrEmpty(termName, "termName");

            WiringConnection connection = new WiringConnection((WireableTerminal)accessor.Terminal,
                                                               node, termName);
            connection.CreateWire(_vi.BlockDiagram);
        }

        /// <summary>
        /// Connects the output terminal of a constant to a node terminal specified by its name, in this VIScriptors vi.
        /// This method is deprecated, please call RegisterConnection and call CreateWiresForConnection when you are ready to 
        /// create the wires.
        /// </summary>
        public void CreateWire(Literal constant, Node node, string termName)
        {
            Verifier.VerifyArgumentIsNotNull(constant, "constant");
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNullOrEmpty(termName, "termName");

            WiringConnection connection = new WiringConnection((WireableTerminal)constant.OutputTerminal,
                                                               node, termName);
            connection.CreateWire(_vi.BlockDiagram);
        }

        /// <summary>
        /// Connects two node terminals, both of which are specified by their names, in this VIScriptors vi.
        /// This method is deprecated, please call RegisterConnection and call CreateWiresForConnection when you are ready to 
        /// create the wires.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dest", Justification="TODO")]
        public void CreateWire(Node srcNode, string srcTermName, Node destNode, string destTermName)
        {
            Verifier.VerifyArgumentIsNotNull(srcNode, "srcNode");
            Verifier.VerifyArgumentIsNotNullOrEmpty(srcTermName, "srcTermName");
            Verifier.VerifyArgumentIsNotNull(destNode, "destNode");
            Verifier.VerifyArgumentIsNotNullOrEmpty(destTermName, "destTermName");

            WiringConnection connection = new WiringConnection(srcNode, srcTermName, destNode, destTermName);
            connection.CreateWire(_vi.BlockDiagram);
        }

        /// <summary>
        /// Connects Node terminal to an accessor terminal, both of which are specified by their names, in this VIScriptors vi.
        /// This method is deprecated, please call RegisterConnection and call CreateWiresForConnection when you are ready to 
        /// create the wires.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification="TODO")]
        public void CreateWire(Node srcNode, string srcTermName,
                                             DataAccessor accessor)
        {
            Verifier.VerifyArgumentIsNotNull(srcNode, "srcNode");
            Verifier.VerifyArgumentIsNotNullOrEmpty(srcTermName, "srcTermName");
            Verifier.VerifyArgumentIsNotNull(accessor, "accessor");

            WiringConnection connection = new WiringConnection(srcNode, srcTermName, (WireableTerminal)accessor.Terminal);
            connection.CreateWire(_vi.BlockDiagram);
        }
    }
}
