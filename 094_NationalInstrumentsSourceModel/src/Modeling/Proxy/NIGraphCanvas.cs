/*
 * Maps between the XAML generator's option and hint values, parses XAML into a proxy element tree,
 * and collects the XML namespaces that generated XAML will need. XamlModelParser reads its
 * XmlReader with a typeless parser and then hands that tree to a visitor that builds XamlElement
 * proxies, which ParseXamlElement returns. XamlNamespaceVisitor walks a XamlElement and its
 * descendants, adding each namespace to one shared collection at most once, in the order first
 * met. The geometry helpers measure a point against a rectangle, giving a side or corner position
 * and two offsets that RectOrthogonalDistance can order, and subtract rectangles component by
 * component.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
	/// <summary>
	/// Extension methods that convert between the flag-style XamlGeneratingHints and the
	/// XamlGeneratorOption used by the generator and the namespace visitor.
	/// </summary>
	public static class XamlGeneratingHintsHelpers
	{
		/// <summary>
		/// Only the DesignTime bit is tested, so DesignTime combined with other flags still gives
		/// DesignTime, and a hints value of zero gives CompileTime.
		/// </summary>
		public static XamlGeneratorOption OptionFromHints(this XamlGeneratingHints hints)
		{
			return ((hints & XamlGeneratingHints.DesignTime) != 0) ? XamlGeneratorOption.DesignTime : XamlGeneratorOption.CompileTime;
		}

		/// <summary>
		/// Every option other than CompileTime maps to DesignTime, so converting hints to an option
		/// and back keeps only the DesignTime bit.
		/// </summary>
		public static XamlGeneratingHints HintsFromOption(this XamlGeneratorOption option)
		{
			return (option != XamlGeneratorOption.CompileTime) ? XamlGeneratingHints.DesignTime : XamlGeneratingHints.CompileTime;
		}
	}
}
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Class to parse XAML files.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export(typeof(IModelParser))]
	[Export(typeof(XamlModelParser))]
	[ExportMetadata("ParserNamespace", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")]
	public class XamlModelParser : XmlModelParser
	{
		/// <summary>
		/// Gets or sets the composition host.
		/// </summary>
		/// <value>The composition host.</value>
		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is a pure model.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is a pure model; otherwise, <c>false</c>.
		/// </value>
		public bool IsPureModel { get; set; }

		/// <summary>
		/// Gets or sets the top level proxy.
		/// </summary>
		/// <value>The top level proxy.</value>
		public NationalInstruments.SourceModel.Modeling.Proxy.XamlElement TopLevelProxy { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="XamlModelParser"/> class.
		/// </summary>
		public XamlModelParser()
		{
			IsPureModel = false;
			TopLevelProxy = null;
		}

		/// <summary>
		/// Called when the xml has been loaded from file.
		/// </summary>
		/// <returns>true if the operation was successful, otherwise false.</returns>
		protected override bool OnParse()
		{
			// Parsing takes two stages over the same XmlReader: a typeless parser created from the
			// container reads the XML, then the visitor turns that tree into proxy elements. Host
			// must already be imported before this runs.
			var typelessParser = Host.CompositionContainer.CreateInstance<NationalInstruments.SourceModel.Modeling.Proxy.TypelessXamlModelParser>();
			// The typeless parser reads this parser's XmlReader, so Initialize must have been
			// called first.
			typelessParser.Initialize(XmlReader);
			var typelessRoot = typelessParser.Parse();
			var visitor = Host.GetExportedValue<NationalInstruments.SourceModel.Modeling.Proxy.TypelessToPureModelVisitor>();
			// TopLevelProxy is copied onto the visitor before the transform, so it must be set
			// before Parse is called.
			visitor.TopLevelProxy = TopLevelProxy;
			var proxyRoot = visitor.TransformTypelessRoot(typelessRoot);
			// ParseXamlElement reads the proxy root back out of Result.
			Result.RootElement = proxyRoot;
			// Returns true whenever the transform completes; this method produces no failure
			// result of its own.
			return true;
		}

		/// <summary>
		/// Parses the xaml element.
		/// </summary>
		/// <returns>The resulting xaml element.</returns>
		public NationalInstruments.SourceModel.Modeling.Proxy.XamlElement ParseXamlElement()
		{
			ModelParserResult result = Parse();

			// The 'as' cast gives null rather than throwing when the root is not a XamlElement.
			return result.RootElement as NationalInstruments.SourceModel.Modeling.Proxy.XamlElement;
		}

		/// <summary>
		/// Initializes the parser with XAML.
		/// </summary>
		/// <param name="xml">The xml.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Rule doesn't like that stream is disposed by XmlModelParser inside Initialize")]
		public void Initialize(string xml)
		{
			// The string is encoded as UTF-8 and wrapped in an in-memory stream, which is not
			// disposed here.
			var bytes = System.Text.Encoding.UTF8.GetBytes(xml);
			var stream = new System.IO.MemoryStream(bytes);
			ModelParserOptions options = new ModelParserOptions();
			// String input always loads at the PureModel level.
			options.LoadingLevel = ModelLoadingLevel.PureModel;
			Initialize(stream, options);
		}
	}
}
namespace NationalInstruments.SourceModel.Modeling.Proxy
{
	/// <summary>
	/// Visits all the elements in the model to determine what namespaces and XML prefixes will be needed on the XamlRoot element.
	/// </summary>
	public class XamlNamespaceVisitor : BaseElementVisitor
	{
		/// <summary>
		/// Gets the xml namespaces.
		/// </summary>
		/// <value>The namespaces.</value>
		public System.Collections.ObjectModel.Collection<string> Namespaces { get; private set; }

		/// <summary>
		/// Gets the xaml option being used to generate the xml.
		/// </summary>
		/// <value>The option.</value>
		public XamlGeneratorOption Option { get; private set; }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="XamlNamespaceVisitor"/> class.
		/// </summary>
		/// <param name="option">The option.</param>
		public XamlNamespaceVisitor(XamlGeneratorOption option)
		{
			// Namespaces starts empty and nothing here clears it, so one visitor gathers the
			// namespaces for a whole tree and can't be reused for another tree without carrying
			// the old entries over.
			Namespaces = new System.Collections.ObjectModel.Collection<string>();
			Option = option;
		}

		/// <summary>
		/// Gets a value indicating how the visitor should call base methods.
		/// </summary>
		/// <value>The base calling.</value>
		public override ElementVisitorBaseCalling BaseCalling
		{
			// None makes AcceptVisitor implementations such as RootScope's skip the base visit
			// both before and after; this visitor walks descendants itself at the end of
			// VisitXamlElement.
			get { return ElementVisitorBaseCalling.None; }
		}

		/// <summary>
		/// Visits the XAML element.
		/// </summary>
		/// <param name="xamlElement">The xaml element.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		public override void VisitXamlElement(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement xamlElement)
		{
			// The x prefix namespace is always needed
			if (!Namespaces.Contains("http://schemas.microsoft.com/winfx/2006/xaml"))
			{
				// This check runs for every element, but the namespace can only be added on the
				// first visit, so it is always the first entry when the walk starts at a
				// XamlElement.
				Namespaces.Add("http://schemas.microsoft.com/winfx/2006/xaml");
			}

			// Unnamed elements never add the designer namespace.
			if (xamlElement.Name != NationalInstruments.SourceModel.Naming.QualifiedName.Empty)
			{
				// As a convention if the name is different from the XAML x:Name then we
				// are using the custom designer namespace.
				if (xamlElement.Name.Leaf != xamlElement.XamlName)
				{
					if (!Namespaces.Contains("NationalInstruments.Designer"))
					{
						Namespaces.Add("NationalInstruments.Designer");
					}
				}
			}

			// The element's own type namespace is added before any property namespaces.
			NationalInstruments.SourceModel.Modeling.Proxy.XamlElementTypeInfo typeInfo = xamlElement.GetTypeInfo(Option.HintsFromOption());
			if (!Namespaces.Contains(typeInfo.ElementNamespace))
			{
				Namespaces.Add(typeInfo.ElementNamespace);
			}

			// Add the xml namespace for each referenced type in a property
			XamlGeneratingHints hints = Option.HintsFromOption();
			// Properties are enumerated with hints derived from the option, so DesignTime and
			// CompileTime passes may see different property sets.
			foreach (NationalInstruments.SourceModel.Modeling.Proxy.XamlElementPropertyInfo propInfo in
				xamlElement.PropertyEnumerator(hints))
			{
				PropertyIdentifier propertyIdentifier = propInfo.PropertyIdentifier;
				PropertyUsageAttribute componentModelAttribute = propertyIdentifier.GetPropertyUsage(xamlElement.ReflectedType, true);

				// A property with no usage attribute is not dropped by this check and goes
				// straight to the generator filter.
				if (componentModelAttribute != null)
				{
					// Skips a property its usage attribute excludes for the current option; for
					// example, Option DesignTime with an attribute whose DesignTime is false.
					// Options other than these two values pass this check.
					if ((Option == XamlGeneratorOption.DesignTime && !componentModelAttribute.DesignTime)
						|| (Option == XamlGeneratorOption.CompileTime && !componentModelAttribute.CompileTime))
					{
						continue;
					}
				}

				// A namespace is only needed for properties the generator will write and that have
				// a non-null value.
				if (!NationalInstruments.SourceModel.Modeling.Proxy.XamlModelGenerator.FilterProperty(
					xamlElement.ReflectedType, propInfo.PropertyIdentifier, Option)
					&& (propInfo.Value != null))
				{
					// For attached properties, the namespace comes from the owning attached type,
					// and the value's type is not checked in this branch.
					if (propInfo.PropertyIdentifier.AttachedType != null)
					{
						string valueNamespace = NationalInstruments.Core.ReflectionHelpers.GetXmlnsFromType(propInfo.PropertyIdentifier.AttachedType);
						if (!Namespaces.Contains(valueNamespace))
						{
							Namespaces.Add(valueNamespace);
						}
					}
					else if ((propInfo.Value is Type) && NationalInstruments.SourceModel.Modeling.Proxy.XamlModelGenerator.XTypeMarkupSupported(NationalInstruments.SourceModel.Modeling.Proxy.XamlModelGenerator.Platform, Option))
					{
						// A Type-valued property needs the referenced type's namespace only when
						// x:Type markup is supported for the platform and option.
						var type = propInfo.Value as Type;
						var valueNamespace = NationalInstruments.Core.ReflectionHelpers.GetXmlnsFromType(type);
						if (!Namespaces.Contains(valueNamespace))
						{
							Namespaces.Add(valueNamespace);
						}
					}
				}
			}

			// The element may ask for extra namespaces. They go through the same duplicate check
			// as the rest.
			IEnumerable<string> additionalNamespaces = xamlElement.AdditionalXamlNamespaces(hints);
			if (additionalNamespaces.Any())
			{
				foreach (string additionalXamlNamespace in additionalNamespaces)
				{
					if (!Namespaces.Contains(additionalXamlNamespace))
					{
						Namespaces.Add(additionalXamlNamespace);
					}
				}
			}
		
			// Visit children elements
			IEnumerable<Element> descendants = xamlElement.GetXamlElementDescendants();

			// Each descendant dispatches back through AcceptVisitor, so nested XamlElements come
			// back into this method and add to the same collection.
			foreach (Element descendant in descendants)
			{
				descendant.AcceptVisitor(this);
			}
		}
	}
}
namespace System.Collections.Generic
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
	public static class QueueExtensions
	{
		/// <summary>
		/// Adds the items in enumeration order. An empty range leaves the queue unchanged, and a
		/// null range throws NullReferenceException when the foreach starts.
		/// </summary>
		public static void EnqueueRange<T>(this Queue<T> that, IEnumerable<T> range)
		{
			foreach (T item in range)
			{
				that.Enqueue(item);
			}
		}
	}
}
namespace System.Windows
{
	/// <summary>
	/// Result of GetNearestOrthogonalDistance: where a point lies relative to a rectangle, plus a
	/// primary and a secondary offset used for ordering.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
	public struct RectOrthogonalDistance : IComparable<RectOrthogonalDistance>
	{
		/// <summary>
		/// Primary sort key in CompareTo.
		/// </summary>
		private double _distance;
		private RelativePositionOfPointToRectangle _position;
		/// <summary>
		/// Secondary sort key, used only when Distance values are equal.
		/// </summary>
		private double _perpendicualrDistance;

		public RectOrthogonalDistance(double distance, RelativePositionOfPointToRectangle position, double perpendicularDistance)
		{
			_distance = distance;
			_position = position;
			_perpendicualrDistance = perpendicularDistance;
		}

		public double Distance
		{
			get { return _distance; }
		}

		public RelativePositionOfPointToRectangle Position
		{
			get { return _position; }
		}

		public double PerpendicularDistance
		{
			get { return _perpendicualrDistance; }
		}

		public override bool Equals(object obj)
		{
			if (obj is RectOrthogonalDistance)
			{
				RectOrthogonalDistance rect = (RectOrthogonalDistance)obj;
				// All three fields must match exactly, with doubles compared by ==.
				return _distance == rect._distance &&
				_position == rect._position &&
				_perpendicualrDistance == rect._perpendicualrDistance;
			}

			// Any other object, including null, falls back to ValueType equality, which returns
			// false for a different type.
			return base.Equals(obj);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
		public static bool operator ==(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			return lhs.Equals(rhs);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
		public static bool operator !=(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			return !lhs.Equals(rhs);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
		public static bool operator <(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			// The < and > operators go through CompareTo, so results inside or on an edge rank
			// below corner results whatever their distances.
			return lhs.CompareTo(rhs) < 0;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
		public static bool operator >(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			return lhs.CompareTo(rhs) > 0;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public int CompareTo(RectOrthogonalDistance other)
		{
			// The group is None or a single side flag. Combined flags, such as Left|Top for a
			// corner, fall outside it.
			bool relativePositionIsInsideOrOnRect = (this.Position == RelativePositionOfPointToRectangle.None
			|| this.Position == RelativePositionOfPointToRectangle.Left
			|| this.Position == RelativePositionOfPointToRectangle.Right
			|| this.Position == RelativePositionOfPointToRectangle.Top
			|| this.Position == RelativePositionOfPointToRectangle.Bottom);
			bool otherRelativePositionIsInsideOrOnRect = (other.Position == RelativePositionOfPointToRectangle.None
			|| other.Position == RelativePositionOfPointToRectangle.Left
			|| other.Position == RelativePositionOfPointToRectangle.Right
			|| other.Position == RelativePositionOfPointToRectangle.Top
			|| other.Position == RelativePositionOfPointToRectangle.Bottom);

			// Within the same group, the order is by Distance and then by PerpendicularDistance.
			if (relativePositionIsInsideOrOnRect == otherRelativePositionIsInsideOrOnRect)
			{
				if (this.Distance != other.Distance)
				{
					return this.Distance.CompareTo(other.Distance);
				}

				return this.PerpendicularDistance.CompareTo(other.PerpendicularDistance);
			}

			// Across groups, a single side always ranks first. For example, (5, Left, 0) is less
			// than (1, Left|Top, 2).
			return relativePositionIsInsideOrOnRect ? -1 : 1;
		}
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
	public struct RectDifference
	{
		private double _x;
		private double _y;
		private double _width;
		private double _height;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
		public RectDifference(double x, double y, double width, double height)
		{
			_x = x;
			_y = y;
			_width = width;
			_height = height;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
		public double X
		{
			get { return _x; }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
		public double Y
		{
			get { return _y; }
		}

		public double Width
		{
			get { return _width; }
		}

		public double Height
		{
			get { return _height; }
		}

		public override bool Equals(object obj)
		{
			if (obj is RectDifference)
			{
				RectDifference rect = (RectDifference)obj;
				return _x == rect._x
				&& _y == rect._y
				&& _width == rect._width
				&& _height == rect._height;
			}

			// Objects of another type, and null, compare unequal through ValueType equality.
			return base.Equals(obj);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
		public static bool operator ==(RectDifference lhs, RectDifference rhs)
		{
			return lhs.Equals(rhs);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
		public static bool operator !=(RectDifference lhs, RectDifference rhs)
		{
			return !lhs.Equals(rhs);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Extension methods on Rect for measuring a point against it and subtracting rectangles.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
	public static class RectExtensions
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
		public static RectOrthogonalDistance GetNearestOrthogonalDistance(this Rect rect, Point p)
		{
			// Signed offsets: a negative distanceFromLeft or distanceFromTop means the point is
			// left of or above that edge, and a positive distanceFromRight or distanceFromBottom
			// means it is right of or below it.
			double distanceFromLeft = p.X - rect.Left;
			double distanceFromTop = p.Y - rect.Top;
			double distanceFromRight = p.X - rect.Right;
			double distanceFromBottom = p.Y - rect.Bottom;
			
			// Horizontal offset to the nearer left/right edge, and vertical offset to the nearer
			// top/bottom edge.
			double offsetFromNearestHorizantal = Math.Min(Math.Abs(distanceFromLeft), Math.Abs(distanceFromRight));
			double offsetFromNearestVertical = Math.Min(Math.Abs(distanceFromTop), Math.Abs(distanceFromBottom));

			RelativePositionOfPointToRectangle position = RelativePositionOfPointToRectangle.None;

			// Rect.Contains counts edge points as inside, so a point on the boundary takes the
			// else branch and gets exactly one side.
			if (!rect.Contains(p))
			{
				// Outside points get one flag per edge they lie beyond, so points off a corner get
				// two. For example, rect (0,0,10,10) with p (-3,-4) gives Left|Top.
				position = (distanceFromLeft <= 0) ? (position | RelativePositionOfPointToRectangle.Left) : position;
				position = (distanceFromRight >= 0) ? (position | RelativePositionOfPointToRectangle.Right) : position;
				position = (distanceFromTop <= 0) ? (position | RelativePositionOfPointToRectangle.Top) : position;
				position = (distanceFromBottom >= 0) ? (position | RelativePositionOfPointToRectangle.Bottom) : position;
			}
			else
			{
				// Inside points take the axis of the nearer edge, and a tie goes to Top/Bottom.
				// The other offset is zeroed, so Distance is 0 for inside points.
				if (offsetFromNearestHorizantal < offsetFromNearestVertical)
				{
					// When the point is equally far from both edges, the strict < picks Right.
					position |= (Math.Abs(distanceFromLeft) < Math.Abs(distanceFromRight)) ? 
					    RelativePositionOfPointToRectangle.Left : RelativePositionOfPointToRectangle.Right;
					offsetFromNearestVertical = 0;
				}
				else
				{
					position |= (Math.Abs(distanceFromTop) < Math.Abs(distanceFromBottom)) ? 
						RelativePositionOfPointToRectangle.Top : RelativePositionOfPointToRectangle.Bottom;
					offsetFromNearestHorizantal = 0;
				}
			}

			// Example: rect (0,0,10,10) with p (-3,4) gives offsets 3 and 4 and position Left, so
			// the result is (4, Left, 3). With p (2,5) inside, Left is chosen and the result is
			// (0, Left, 2).
			if (position == RelativePositionOfPointToRectangle.Left || position == RelativePositionOfPointToRectangle.Right)
			{
				return new RectOrthogonalDistance(offsetFromNearestVertical, position, offsetFromNearestHorizantal);
			}
			
			if (position == RelativePositionOfPointToRectangle.Top || position == RelativePositionOfPointToRectangle.Bottom)
			{
				return new RectOrthogonalDistance(offsetFromNearestHorizantal, position, offsetFromNearestVertical);
			}
			
			// Corners put the smaller offset first. For example, p (-3,-4) gives (3, Left|Top, 4),
			// and a tie also lands on the final return.
			if (offsetFromNearestVertical < offsetFromNearestHorizantal)
			{
				return new RectOrthogonalDistance(offsetFromNearestVertical, position, offsetFromNearestHorizantal);
			}
			
			return new RectOrthogonalDistance(offsetFromNearestHorizantal, position, offsetFromNearestVertical);
		}

		public static RectDifference Subtract(this Rect rect1, Rect rect2)
		{
			// For example, (5,5,20,10) minus (1,2,10,10) gives (4,3,10,0). Negative components are
			// kept.
			return new RectDifference(rect1.X - rect2.X, rect1.Y - rect2.Y,
				rect1.Width - rect2.Width, rect1.Height - rect2.Height);
		}
	}
}
