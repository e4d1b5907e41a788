using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;

// Written new: the model's interfaces and delegates that no part of the tree declares. Their members
// are the ones the model's own classes implement and call (RootScope, EmbeddedQualifiedScopeBase,
// BaseElementVisitor, DefaultTarget, XmlModelGenerator, XmlModelParser, the designer's tools).
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>Run after the transaction that registered it has ended.</summary>
	public delegate void PostTransactionExecutor();

	/// <summary>Sets a property's field when a change is undone or redone.</summary>
	/// <typeparam name="T">The type of the property.</typeparam>
	/// <param name="value">The value to set.</param>
	/// <param name="reason">Why it is set.</param>
	public delegate void PropertySetter<T>(T value, TransactionItemCallbackReason reason);

	/// <summary>Removes a child from its parent when a change is undone or redone.</summary>
	/// <param name="child">The child to remove.</param>
	/// <param name="reason">Why it is removed.</param>
	public delegate void RemoveChild(Element child, TransactionItemCallbackReason reason);

	/// <summary>Removes an alias from a collection when a change is undone or redone.</summary>
	/// <typeparam name="T">The type of the aliased element.</typeparam>
	/// <param name="child">The alias to remove.</param>
	public delegate void RemoveChildAlias<T>(T child) where T : Element;

	/// <summary>A transaction being built: changes made while it is active are recorded in it.</summary>
	public interface IActiveTransaction : ITransactionInfo, IDisposable
	{
		/// <summary>Gets the description of the transaction.</summary>
		string Description { get; }

		/// <summary>Commits the transaction (an inner one into the transaction that holds it).</summary>
		/// <returns>The completed transaction, or null when an inner one was folded into its outer transaction or it failed.</returns>
		ICompletedTransaction Commit();

		/// <summary>Rolls back every change of the transaction.</summary>
		void Cancel();
	}

	/// <summary>A committed transaction that can be undone and redone.</summary>
	public interface ICompletedTransaction : ITransactionInfo
	{
		/// <summary>Gets the description of the transaction.</summary>
		string Description { get; }

		/// <summary>Gets the changes the transaction made.</summary>
		IList<TransactionItem> TransactionItems { get; }

		/// <summary>Gets the result of the transaction: committed (or committed with an allowable error), or a fatal error of its rules that rolled it back.</summary>
		TransactionResultStatus Status { get; }

		/// <summary>Gets whether the transaction is a save marker.</summary>
		bool IsSaveMarker { get; }

		/// <summary>
		/// Takes back the changes of the transaction (a step of a drag or a wiring preview, committed inside a
		/// transaction that is still active); they leave the holding transaction.
		/// </summary>
		void RevertCommittedNestedTransaction();

		/// <summary>Applies again the changes that <see cref="RevertCommittedNestedTransaction"/> took back.</summary>
		void RecommitCommittedNestedTransaction();
	}

	/// <summary>An object that owns an asynchronous transaction (a tool that edits over several input events).</summary>
	public interface IAsyncTransactionCreator
	{
		/// <summary>Gets the transaction manager of the transaction.</summary>
		ITransactionManager TransactionManager { get; }

		/// <summary>Ends the transaction.</summary>
		/// <param name="cancel">True to cancel it, false to commit it.</param>
		void CompleteTransaction(bool cancel);

		/// <summary>Says what happens to this owner's transaction when another owner begins one.</summary>
		TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction);
	}

	/// <summary>Visits the elements of a model (see <see cref="Element.AcceptVisitor"/>).</summary>
	public interface IElementVisitor
	{
		/// <summary>Gets when an element's <c>AcceptVisitor</c> also visits its base class.</summary>
		ElementVisitorBaseCalling BaseCalling { get; }

		/// <summary>Visits an element.</summary>
		void VisitElement(Element element);
		/// <summary>Visits a merge script.</summary>
		void VisitMergeScript(MergeScript mergeScript);
		/// <summary>Visits a node.</summary>
		void VisitNode(Node node);
		/// <summary>Visits a source file.</summary>
		void VisitSourceFile(SourceFile sourceFile);
		/// <summary>Visits a wire.</summary>
		void VisitWire(Wire wire);
		/// <summary>Visits a structure.</summary>
		void VisitStructure(Structure structure);
		/// <summary>Visits a diagram.</summary>
		void VisitDiagram(Diagram diagram);
		/// <summary>Visits a border node.</summary>
		void VisitBorderNode(BorderNode borderNode);
		/// <summary>Visits a namespace.</summary>
		void VisitNamespace(Namespace n);
		/// <summary>Visits a XAML element.</summary>
		void VisitXamlElement(XamlElement xamlElement);
		/// <summary>Visits a content.</summary>
		void VisitContent(Content content);
		/// <summary>Visits a definition.</summary>
		void VisitDefinition(Definition definition);
		/// <summary>Visits a root diagram.</summary>
		void VisitRootDiagram(RootDiagram rootDiagram);
		/// <summary>Visits the root scope.</summary>
		void VisitRootScope(RootScope rootScope);
		/// <summary>Visits a nested diagram.</summary>
		void VisitNestedDiagram(NestedDiagram nestedDiagram);
		/// <summary>Visits a wire joint.</summary>
		void VisitWireJoint(WireJoint wireJoint);
		/// <summary>Visits a wire segment.</summary>
		void VisitWireSegment(WireSegment wireSegment);
		/// <summary>Visits a terminal.</summary>
		void VisitTerminal(Terminal terminal);
		/// <summary>Visits a wireable.</summary>
		void VisitWireable(Wireable wireable);
		/// <summary>Visits a connectable.</summary>
		void VisitConnectable(Connectable connectable);
		/// <summary>Visits a wireable terminal.</summary>
		void VisitWireableTerminal(WireableTerminal wireableTerminal);
		/// <summary>Visits a wire terminal.</summary>
		void VisitWireTerminal(WireTerminal wireTerminal);
		/// <summary>Visits a border node terminal.</summary>
		void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal);
		/// <summary>Visits a tunnel.</summary>
		void VisitTunnel(Tunnel tunnel);
		/// <summary>Visits a simple tunnel.</summary>
		void VisitSimpleTunnel(SimpleTunnel simpleTunnel);
		/// <summary>Visits a simple structure.</summary>
		void VisitSimpleStructure(SimpleStructure simpleStructure);
		/// <summary>Visits a node terminal.</summary>
		void VisitNodeTerminal(NodeTerminal nodeTerminal);
	}

	/// <summary>A qualified scope that is (or is embedded in) an element: it keeps the qualified objects and dependencies of the elements below it.</summary>
	public interface IElementQualifiedScope : IQualifiedScope
	{
		/// <summary>Gets the objects of this scope and of its child scopes.</summary>
		IEnumerable<IQualifiedObject> AllQualifiedObjects { get; }
		/// <summary>Gets the dependencies of this scope and of its child scopes.</summary>
		IEnumerable<IQualifiedDependency> AllQualifiedDependencies { get; }
		/// <summary>Gets the resolved relationships of this scope and of its child scopes.</summary>
		IEnumerable<QualifiedRelationship> AllRelationships { get; }
		/// <summary>Adds a qualified object.</summary>
		void AddQualifiedObject(IQualifiedObject qualifiedObject);
		/// <summary>Removes a qualified object.</summary>
		void RemoveQualifiedObject(IQualifiedObject qualifiedObject);
		/// <summary>Adds a dependent.</summary>
		void AddQualifiedDependent(IQualifiedDependent qualifiedDependent);
		/// <summary>Removes a dependent.</summary>
		void RemoveQualifiedDependent(IQualifiedDependent qualifiedDependent);
		/// <summary>Detaches this scope from its parent scope.</summary>
		void DetachParentScope();
		/// <summary>Attaches this scope to a parent scope.</summary>
		void AttachParentScope(IElementQualifiedScope parentScope);
		/// <summary>Takes a child scope's objects out of this scope.</summary>
		void ExtractChildScope(IElementQualifiedScope childScope);
		/// <summary>Merges a child scope's objects into this scope.</summary>
		void MergeChildScope(IElementQualifiedScope childScope);
		/// <summary>Updates the scope after an object was renamed.</summary>
		void UpdateQualifiedObjectName(IQualifiedObject target, QualifiedName oldName);
		/// <summary>Updates the scope after a dependency's target name changed.</summary>
		void UpdateQualifiedDependencyTargetName(IQualifiedDependency dependency, QualifiedName oldTargetName, bool resolveShouldManagePostTransactionDelegate);
		/// <summary>Raises <see cref="DependencyChanged"/>.</summary>
		void NotifyDependencyChanged(DependencyChangedEventArgs e);
		/// <summary>Raised when a dependency of the scope is added, removed, resolved or unresolved.</summary>
		event EventHandler<DependencyChangedEventArgs> DependencyChanged;
	}

	/// <summary>An element whose descendants' messages are gathered in one group.</summary>
	public interface IMessageGroupScope
	{
		/// <summary>Gets the enclosing message scope, or null.</summary>
		IMessageGroupScope ParentMessageGroupScope { get; }

		/// <summary>Gets the messages of every element in the scope.</summary>
		MessageGroup AllMessages { get; }
	}

	/// <summary>Marks the comments (free text) of a diagram: the navigate tool takes them out of the selection when panning starts.</summary>
	public interface IComment
	{
	}

	/// <summary>The root of a model of one kind (a definition that knows its generator, rules and wiring).</summary>
	public interface IModel
	{
		/// <summary>Gets the name of the model (its schema).</summary>
		string ModelName { get; }

		/// <summary>Creates a generator that writes the model.</summary>
		IModelGenerator CreateGenerator();

		/// <summary>Gets the wiring behavior of the model's diagrams.</summary>
		IWiringBehavior DefaultWiringBehavior { get; }

		/// <summary>Gets the batch rules that run on the model's transactions.</summary>
		IList<ModelBatchRule> ModelBatchRules { get; }
	}

	/// <summary>An item of a logical model tree.</summary>
	public interface ILogicalModel
	{
		/// <summary>Gets the logical parent.</summary>
		ILogicalModel LogicalParent { get; }

		/// <summary>Gets the logical children.</summary>
		IEnumerable<ILogicalModel> LogicalChildren { get; }
	}

	/// <summary>An element registered with its ancestor diagram under an identifier unique in that diagram.</summary>
	public interface IDiagramDescendant
	{
		/// <summary>Gets or sets the identifier.</summary>
		string Identifier { get; set; }

		/// <summary>Gets the format of a new identifier ({0} is a number).</summary>
		string IdentifierFormat { get; }
	}

	/// <summary>An element that is a direct child of a diagram.</summary>
	public interface IDiagramChild
	{
		/// <summary>Gets the diagram.</summary>
		Diagram Diagram { get; }
	}

	/// <summary>A joint of a wire that may run through several diagrams (a wire joint or a tunnel).</summary>
	public interface ICompositeWireJoint
	{
		/// <summary>Gets the joints next to this one, across diagrams.</summary>
		IEnumerable<ICompositeWireJoint> AdjacentCompositeJoints { get; }

		/// <summary>Gets the wire of a wire joint (null for a tunnel).</summary>
		Wire ElementalWire { get; }

		/// <summary>Gets whether more than two joints meet here.</summary>
		bool IsCompositeBranch { get; }

		/// <summary>Gets whether only one joint meets here.</summary>
		bool IsCompositeDangling { get; }

		/// <summary>Gets where wiring on the given diagram starts from this joint, or null.</summary>
		IWiringStart GetWiringStart(Diagram diagram);

		/// <summary>Gets whether the joint may be trimmed off its wire.</summary>
		bool CanTrimCompositeWireJoint { get; }

		/// <summary>Trims the joint off its wire.</summary>
		void TrimCompositeWireJoint();
	}

	/// <summary>An element that merged content (pasted, dropped or cloned elements) goes into.</summary>
	public interface IMergeTarget
	{
	}

	/// <summary>The view of a node.</summary>
	public interface IViewNode : IViewConnectable
	{
	}

	/// <summary>Guides where a structure's border nodes go.</summary>
	public interface IBorderNodeGuide
	{
		/// <summary>Gets the bounds and docking a border node may have nearest the given ones.</summary>
		BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geometry);

		/// <summary>Gets the bounds of a border node kept on the edge of its docking.</summary>
		Rect EnforceDocking(BorderNodeGeometry geometry);
	}

	/// <summary>Maps identifiers and positions while a model is generated.</summary>
	public interface IModelGeneratorContext
	{
		/// <summary>Whether a wire connected to the terminal is written.</summary>
		bool ShouldGenerateWireForTerminal(string wireId, string wireableId, string terminalId);
		/// <summary>Whether a joint of the terminal is written.</summary>
		bool ShouldGenerateJointForTerminal(string wireableId, string terminalId);
		/// <summary>Maps a wire's identifier.</summary>
		string MapWireIdentifier(string wireId, string wireableId, string terminalId);
		/// <summary>Maps a wire's start point.</summary>
		Point MapWireStartPoint(string wireId, Point defaultStartPoint);
		/// <summary>Maps a wire's start joint index.</summary>
		int MapWireStartJointIndex(string wireId, int defaultIndex);
		/// <summary>Maps a wireable's identifier.</summary>
		string MapWirableIdentifier(Wireable wireable);
		/// <summary>Maps a view element's bounds.</summary>
		Rect MapViewElementBounds(IViewElement viewElement);
	}

	/// <summary>Writes a model.</summary>
	public interface IModelGenerator
	{
		/// <summary>Prepares the generator to write to the given target (an XmlWriter).</summary>
		void Initialize(object o, IModelGeneratorContext wireGeneratorContext);

		/// <summary>Writes an element.</summary>
		void Generate(Element model, PropertyContext propertyContext);
	}

	/// <summary>What a diagram generator context calls back when its diagram ends.</summary>
	public interface IDiagramModelGeneratorContextSite
	{
		/// <summary>Called when the diagram of the context ends.</summary>
		void EndDiagram(IModelGeneratorContext context);
	}

	/// <summary>Reads a model.</summary>
	public interface IModelParser
	{
		/// <summary>Prepares the parser to read from the given source (an XmlReader or a Stream).</summary>
		void Initialize(object o, ModelParserOptions options);

		/// <summary>Reads the model.</summary>
		ModelParserResult Parse();
	}

	/// <summary>The metadata of an exported <see cref="IModelParser"/>.</summary>
	public interface IModelParserInfo
	{
		/// <summary>Gets the XML namespace the parser reads.</summary>
		string ParserNamespace { get; }
	}
}
