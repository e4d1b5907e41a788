using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Naming;

// Written new: small types of the model that no part of the tree declares, with the members the
// model's rules, wiring and parsing use.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>A pair that maps one object onto another (an old wire joint onto its copy, a terminal onto its replacement).</summary>
	/// <typeparam name="T">The type of the objects.</typeparam>
	public class Mapping<T>
	{
		/// <summary>Initializes a new instance.</summary>
		public Mapping(T from, T to)
		{
			From = from;
			To = to;
		}

		/// <summary>Gets the object mapped.</summary>
		public T From { get; private set; }

		/// <summary>Gets what it is mapped onto.</summary>
		public T To { get; private set; }
	}

	/// <summary>A child whose parent changed in a transaction.</summary>
	/// <typeparam name="TChild">The type of the child.</typeparam>
	/// <typeparam name="TParent">The type of the parents.</typeparam>
	public class ParentChildChange<TChild, TParent>
		where TChild : Element
		where TParent : Element
	{
		/// <summary>Initializes a new instance.</summary>
		public ParentChildChange(TChild child, TParent oldParent, TParent newParent)
		{
			Child = child;
			OldParent = oldParent;
			NewParent = newParent;
		}

		/// <summary>Gets the child.</summary>
		public TChild Child { get; private set; }

		/// <summary>Gets the parent before the change, or null.</summary>
		public TParent OldParent { get; private set; }

		/// <summary>Gets the parent after the change, or null.</summary>
		public TParent NewParent { get; private set; }

		/// <summary>Gets whether the child was inserted, removed or moved.</summary>
		public ParentChildChangeType ChangeType
		{
			get
			{
				if (OldParent == null)
				{
					return ParentChildChangeType.Insert;
				}
				return NewParent == null ? ParentChildChangeType.Remove : ParentChildChangeType.Move;
			}
		}
	}

	/// <summary>A property of an element that changed in a transaction.</summary>
	/// <typeparam name="T">The type of the element.</typeparam>
	/// <typeparam name="TValue">The type of the property.</typeparam>
	public class PropertyChange<T, TValue> where T : Element
	{
		/// <summary>Initializes a new instance.</summary>
		public PropertyChange(T targetElement, TValue oldValue, TValue newValue)
		{
			TargetElement = targetElement;
			OldValue = oldValue;
			NewValue = newValue;
		}

		/// <summary>Gets the element.</summary>
		public T TargetElement { get; private set; }

		/// <summary>Gets the value before the change.</summary>
		public TValue OldValue { get; private set; }

		/// <summary>Gets the value after the change.</summary>
		public TValue NewValue { get; private set; }
	}

	/// <summary>The bounds of a terminal and where on them wires attach.</summary>
	public struct TerminalGeometry
	{
		/// <summary>Initializes a new instance.</summary>
		/// <param name="bounds">The bounds of the terminal.</param>
		/// <param name="relativeHotspot">Where wires attach, relative to the bounds (0 to 1 on each axis).</param>
		public TerminalGeometry(Rect bounds, Point relativeHotspot)
			: this()
		{
			Bounds = bounds;
			RelativeHotspot = relativeHotspot;
		}

		/// <summary>Initializes a new instance from the bounds' left, top, width and height and the relative hotspot.</summary>
		public TerminalGeometry(double left, double top, double width, double height, double relativeHotspotX, double relativeHotspotY)
			: this(new Rect(left, top, width, height), new Point(relativeHotspotX, relativeHotspotY))
		{
		}

		/// <summary>Gets the left of the bounds.</summary>
		public double Left { get { return Bounds.Left; } }

		/// <summary>Gets the top of the bounds.</summary>
		public double Top { get { return Bounds.Top; } }

		/// <summary>Gets the width of the bounds.</summary>
		public double Width { get { return Bounds.Width; } }

		/// <summary>Gets the height of the bounds.</summary>
		public double Height { get { return Bounds.Height; } }

		/// <summary>Gets the relative hotspot's X.</summary>
		public double RelativeHotspotX { get { return RelativeHotspot.X; } }

		/// <summary>Gets the relative hotspot's Y.</summary>
		public double RelativeHotspotY { get { return RelativeHotspot.Y; } }

		/// <summary>Gets the bounds.</summary>
		public Rect Bounds { get; private set; }

		/// <summary>Gets where wires attach, relative to the bounds.</summary>
		public Point RelativeHotspot { get; private set; }
	}

	/// <summary>What wiring did to one wire.</summary>
	public enum SingleWireResultAction
	{
		/// <summary>An existing wire was changed.</summary>
		Modify,
		/// <summary>A new wire was made.</summary>
		New
	}

	/// <summary>The joints wiring made or changed on one wire.</summary>
	public class SingleWireResult
	{
		/// <summary>Initializes a new instance.</summary>
		public SingleWireResult(IList<WireJoint> joints, SingleWireResultAction action)
		{
			Joints = joints;
			Action = action;
		}

		/// <summary>Gets the joints, in wiring order.</summary>
		public IList<WireJoint> Joints { get; private set; }

		/// <summary>Gets whether the wire is new or changed.</summary>
		public SingleWireResultAction Action { get; private set; }

		/// <summary>Gets the wire.</summary>
		public Wire Wire
		{
			get { return Joints.Count > 0 ? Joints[0].Wire : null; }
		}
	}

	/// <summary>Helps the rules skip the built-in handling a structure opts out of (see <see cref="IStructureBuiltIn"/>).</summary>
	public class StructureBuiltInHelper
	{
		private readonly Element _builtIn;

		/// <summary>Initializes a new instance for the given built-in (a node a structure holds).</summary>
		public StructureBuiltInHelper(Element builtIn)
		{
			_builtIn = builtIn;
		}

		/// <summary>Gets the structure that holds the built-in (null while it stands in none).</summary>
		public Element Structure
		{
			get { return _builtIn.GetFirstAncestorOfType<Structure>(); }
		}

		/// <summary>Gets whether the built-in may be deleted: only once no structure holds it.</summary>
		public bool CanDelete
		{
			get { return Structure == null; }
		}

		/// <summary>Gets whether the built-in may move to another parent: it stays with its structure.</summary>
		public bool Reparentable
		{
			get { return false; }
		}

		private static IStructureBuiltIn GetBuiltIn(object element)
		{
			var builtIn = element as IStructureBuiltIn;
			if (builtIn == null)
			{
				var modelElement = element as Element;
				if (modelElement == null && element is IViewElement)
				{
					modelElement = ((IViewElement)element).LogicalModel;
				}
				builtIn = modelElement != null ? modelElement.Parent as IStructureBuiltIn : null;
			}
			return builtIn;
		}

		/// <summary>
		/// Keeps the built-in node inside its diagram vertically: a node reaching below the diagram's bottom is moved up,
		/// one above its top is moved down (written new: the VI model's built-in nodes (050) call it from <c>EnsureView</c>).
		/// </summary>
		public void EnsureViewVertical()
		{
			var node = _builtIn as Node;
			Diagram diagram = node != null ? node.Diagram : null;
			if (diagram == null)
			{
				return;
			}
			double top = Math.Max(0, Math.Min(node.Top, diagram.Height - node.Height));
			if (top != node.Top)
			{
				node.Top = top;
			}
		}

		/// <summary>Whether the rules leave the bounds of the element (or of an element on a structure) alone.</summary>
		public static bool SkipHandleViewElement(object element)
		{
			IStructureBuiltIn builtIn = GetBuiltIn(element);
			return builtIn != null && !builtIn.DoHandleViewElement;
		}

		/// <summary>Whether the rules don't push the element's siblings out of its way.</summary>
		public static bool SkipHandleOverlappingStructures(object element)
		{
			IStructureBuiltIn builtIn = GetBuiltIn(element);
			return builtIn != null && !builtIn.DoHandleOverlappingStructures;
		}

		/// <summary>Whether the element isn't moved vertically when its structure is resized.</summary>
		public static bool SkipVerticalAdjustmentForStructureResize(object element)
		{
			IStructureBuiltIn builtIn = GetBuiltIn(element);
			return builtIn != null && !builtIn.DoVerticalAdjustmentForStructureResize;
		}

		/// <summary>Whether the element isn't moved horizontally when its structure is resized.</summary>
		public static bool SkipHorizontalAdjustmentForStructureResize(object element)
		{
			IStructureBuiltIn builtIn = GetBuiltIn(element);
			return builtIn != null && !builtIn.DoHorizontalAdjustmentForStructureResize;
		}

		/// <summary>Whether the element isn't moved vertically when its nested diagram's bounds change.</summary>
		public static bool SkipHandleNestedDiagramBoundsChangeVertical(object element)
		{
			IStructureBuiltIn builtIn = GetBuiltIn(element);
			return builtIn != null && !builtIn.DoHandleNestedDiagramBoundsChangeVertical;
		}

		/// <summary>Whether the element isn't moved horizontally when its nested diagram's bounds change.</summary>
		public static bool SkipHandleNestedDiagramBoundsChangeHorizontal(object element)
		{
			IStructureBuiltIn builtIn = GetBuiltIn(element);
			return builtIn != null && !builtIn.DoHandleNestedDiagramBoundsChangeHorizontal;
		}
	}

	/// <summary>What a parser read: the root element, the wires it still has to connect and what it reported.</summary>
	public class ModelParserResult
	{
		private readonly List<WireDescription> _wireDescriptions = new List<WireDescription>();

		/// <summary>Initializes a new instance.</summary>
		public ModelParserResult()
		{
			Messages = new MessageCollection();
			ExtendedData = new ExtendedSourceFileData();
		}

		/// <summary>Gets or sets the element read.</summary>
		public Element RootElement { get; set; }

		/// <summary>Gets the messages the parser reported.</summary>
		public MessageCollection Messages { get; private set; }

		/// <summary>Gets the attributes the parser did not know or could not read.</summary>
		public ExtendedSourceFileData ExtendedData { get; private set; }

		/// <summary>Gets or sets whether the parsed content was upgraded from an older file version, so the file must be saved again.</summary>
		public bool RequiresDirtying { get; set; }

		/// <summary>Gets the wires read with the joints that describe them.</summary>
		public IList<WireDescription> WireDescriptions
		{
			get { return _wireDescriptions; }
		}

		/// <summary>
		/// Gets or sets whether the changes made while reading must go through the rules when the
		/// element joins a file (otherwise they are discarded: the element is taken as read).
		/// </summary>
		public bool RequiresRules { get; set; }

		/// <summary>Takes in another result's wires, messages and need of rules.</summary>
		public void Merge(ModelParserResult other)
		{
			if (other == null)
			{
				return;
			}
			_wireDescriptions.AddRange(other.WireDescriptions);
			foreach (Message message in other.Messages)
			{
				Messages.Add(message);
			}
			RequiresRules |= other.RequiresRules;
			RequiresDirtying |= other.RequiresDirtying;
		}

		/// <summary>Drops the changes recorded while the element was read, so they don't join the file's transaction.</summary>
		public void DiscardParseTransactionItems()
		{
			if (RootElement != null)
			{
				ITransactionRecruiter recruiter = RootElement.ReleaseUnattachedRecruiter();
				if (recruiter != null)
				{
					recruiter.Items.Clear();
				}
			}
		}
	}

	/// <summary>The base of the model parsers: it keeps the options and the result being built.</summary>
	public abstract class BaseModelParser : IModelParser
	{
		/// <summary>Gets the options of the parse.</summary>
		protected ModelParserOptions Options { get; private set; }

		/// <summary>Gets the result being built.</summary>
		protected ModelParserResult Result { get; set; }

		/// <summary>Takes the options and starts a new result.</summary>
		public virtual void Initialize(object o, ModelParserOptions options)
		{
			Options = options;
			Result = new ModelParserResult();
		}

		/// <inheritdoc/>
		public abstract ModelParserResult Parse();
	}

	/// <summary>A namespace a definition is declared in: its name is the definition's qualified name's scope.</summary>
	public class Namespace : Content
	{
		private QualifiedName _name;
		private TypeFilteredCollection<Definition, Element> _definitions;

		/// <summary>Initializes a new instance.</summary>
		public Namespace()
		{
		}

		/// <summary>Initializes a new instance with the given name.</summary>
		public Namespace(QualifiedName name)
		{
			_name = name;
		}

		/// <summary>Gets or sets the name.</summary>
		public QualifiedName Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					QualifiedName oldValue = _name;
					_name = value;
					TransactionRecruiter.EnlistPropertyItem(this, "Name", oldValue, value, (v, _) => _name = v, TransactionHints.Semantic);
				}
			}
		}

		/// <summary>
		/// Gets the schema of the definitions declared in the namespace: a namespace belongs to no model, and its
		/// definitions are written under their own models' schemas (a model's generator compares a definition's
		/// schema with its parent's to find elements of another model).
		/// </summary>
		public override string SchemaName
		{
			get { return Definitions.Select(d => d.SchemaName).FirstOrDefault(); }
		}

		/// <summary>Gets the definitions declared in the namespace.</summary>
		public IParentChildCollection<Definition> Definitions
		{
			get
			{
				if (_definitions == null)
				{
					_definitions = new TypeFilteredCollection<Definition, Element>(Children);
				}
				return _definitions;
			}
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitNamespace(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
