using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Naming;

// Written new: the merge pieces no part of the tree declares. SourceFileParser makes MergeItems from a
// merge script ("MergeItem" elements: a Path attribute, IsPrimary, other attributes, and one element
// of content), the designer merges a script into a target through MergeScriptResolver, and the
// wiring behavior's answers are the intersection and near-child records below.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>An element of a merge script: its XML and where, relative to the merge target, it goes.</summary>
	public class MergeItem
	{
		/// <summary>Initializes a new instance.</summary>
		public MergeItem(DPath path, string content, bool isPrimary)
			: this(path, content, isPrimary, new Dictionary<string, string>())
		{
		}

		/// <summary>Initializes a new instance.</summary>
		/// <param name="path">Where the element goes, relative to the merge target.</param>
		/// <param name="content">The XML of the element.</param>
		/// <param name="isPrimary">Whether the element is a primary one (the one placed) or a helper.</param>
		/// <param name="attributes">The other attributes of the item.</param>
		public MergeItem(DPath path, string content, bool isPrimary, IDictionary<string, string> attributes)
		{
			Path = path;
			Content = content;
			IsPrimary = isPrimary;
			Attributes = attributes ?? new Dictionary<string, string>();
		}

		/// <summary>Gets where the element goes, relative to the merge target.</summary>
		public DPath Path { get; private set; }

		/// <summary>Gets the XML of the element.</summary>
		public string Content { get; private set; }

		/// <summary>Gets whether the element is a primary one.</summary>
		public bool IsPrimary { get; private set; }

		/// <summary>Gets the other attributes of the item.</summary>
		public IDictionary<string, string> Attributes { get; private set; }
	}

	/// <summary>Names given anew while merging: the name an element had in the script and the one it got.</summary>
	public class MergeNameResolver
	{
		private readonly Dictionary<string, string> _names = new Dictionary<string, string>();

		/// <summary>Records that an element named <paramref name="oldName"/> in the script got <paramref name="newName"/>.</summary>
		public void Add(string oldName, string newName)
		{
			_names[oldName] = newName;
		}

		/// <summary>Gets the name an element of the script got (its own name when it kept it).</summary>
		public string Resolve(string name)
		{
			string newName;
			return name != null && _names.TryGetValue(name, out newName) ? newName : name;
		}
	}

	/// <summary>
	/// Merges a merge script into a target element: the group of the script that matches the target
	/// is taken, each of its items is read (its parameters set on the elements they name) and put
	/// where its path leads from the target, through the diagram's merge when that is a diagram.
	/// </summary>
	public class MergeScriptResolver
	{
		private readonly MergeScript _script;
		private readonly ICompositionHost _host;
		private readonly HashSet<string> _givenNames = new HashSet<string>();

		/// <summary>Initializes a new instance.</summary>
		public MergeScriptResolver(MergeScript script, ICompositionHost host)
		{
			_script = script;
			_host = host;
			NameResolver = new MergeNameResolver();
		}

		/// <summary>Gets the names given anew while merging.</summary>
		public MergeNameResolver NameResolver { get; private set; }

		/// <summary>Gets the items read in the last merge, with the elements made from them.</summary>
		public IList<ParsedMergeItem> ParsedItems { get; private set; }

		/// <summary>Gets the script merged.</summary>
		public MergeScript Script
		{
			get { return _script; }
		}

		/// <summary>
		/// Gets a name made from <paramref name="baseName"/> that no element of <paramref name="scopes"/> holds and that
		/// this merge has not given yet.
		/// </summary>
		public string GetUniqueName(string baseName, IEnumerable<IQualifiedScope> scopes)
		{
			string trimmed = baseName.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
			string name = scopes.GetUniqueName(baseName);
			for (int i = 1; _givenNames.Contains(name); i++)
			{
				name = scopes.GetUniqueName(trimmed + i.ToString(CultureInfo.InvariantCulture));
			}
			_givenNames.Add(name);
			NameResolver.Add(baseName, name);
			return name;
		}

		/// <summary>Merges the script into the target.</summary>
		/// <returns>The elements added.</returns>
		public MergeResult Merge(Element target)
		{
			var result = new MergeResult { ElementsAdded = new List<Element>() };
			ParsedItems = new List<ParsedMergeItem>();
			MergeGroup group = _script.MatchingMergeGroup(target) ?? _script.MergeGroups.FirstOrDefault();
			if (group == null)
			{
				return result;
			}
			// Name parameters ("Type=Name" or "Type=xName", from merge sources' fused parameters) give their
			// placeholders a name unique in the target's scopes; the other parameters set properties after parsing.
			var scopes = new List<IQualifiedScope>();
			for (Element scope = target; scope != null; scope = scope.Parent)
			{
				if (scope is IQualifiedScope)
				{
					scopes.Add((IQualifiedScope)scope);
				}
			}
			var names = new Dictionary<string, string>();
			foreach (MergeParameter parameter in group.Parameters.Where(IsNameParameter))
			{
				string baseName;
				parameter.DataPairs.TryGetValue("BaseName", out baseName);
				names[parameter.ReplaceToken] = GetUniqueName(string.IsNullOrEmpty(baseName) ? parameter.ReplaceToken : baseName, scopes);
			}
			foreach (MergeItem item in group.ItemsToAdd)
			{
				SourceFileParser parser = _host.CreateInstance<SourceFileParser>();
				string content = item.Content;
				foreach (KeyValuePair<string, string> name in names)
				{
					content = content.Replace(MergeScriptBuilder.CreateParameterReplacementFromString(name.Key), name.Value);
				}
				ModelParserResult parsed = parser.ParseTopLevelElement(content);
				Element element = parsed.RootElement;
				if (element == null)
				{
					continue;
				}
				foreach (MergeParameter parameter in group.Parameters.Where(p => !IsNameParameter(p)))
				{
					ApplyParameter(element, parameter);
				}
				ParsedItems.Add(new ParsedMergeItem { Item = item, Element = element });

				Element container = item.Path.Matches(target).FirstOrDefault() ?? target;
				var diagram = container as Diagram;
				if (diagram != null)
				{
					MergeResult merged = diagram.Merge(this, new[] { element });
					foreach (Element added in merged.ElementsAdded)
					{
						result.ElementsAdded.Add(added);
					}
				}
				else
				{
					container.Children.Add(element);
					result.ElementsAdded.Add(element);
				}
			}
			return result;
		}

		private static bool IsNameParameter(MergeParameter parameter)
		{
			string type;
			return parameter.DataPairs.TryGetValue("Type", out type) && (type == "Name" || type == "xName");
		}

		// A parameter's Replace path picks elements of the merged element; each of its data pairs
		// sets the property of that name to the value (read through the property's type converter).
		private static void ApplyParameter(Element element, MergeParameter parameter)
		{
			IEnumerable<Element> targets = string.IsNullOrEmpty(parameter.ReplaceToken)
				? new[] { element }
				: DPath.Parse(parameter.ReplaceToken).Matches(element);
			foreach (Element target in targets)
			{
				foreach (KeyValuePair<string, string> pair in parameter.DataPairs)
				{
					PropertyInfo property = target.GetType().GetProperty(pair.Key, BindingFlags.Public | BindingFlags.Instance);
					if (property == null || !property.CanWrite)
					{
						continue;
					}
					TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
					object value = property.PropertyType == typeof(string)
						? pair.Value
						: converter.ConvertFromString(null, CultureInfo.InvariantCulture, pair.Value);
					property.SetValue(target, value, null);
				}
			}
		}
	}

	/// <summary>Where a wire's route crosses the edge of a structure.</summary>
	public class StructureIntersection
	{
		/// <summary>Initializes a new instance.</summary>
		/// <param name="point">The point on the edge.</param>
		/// <param name="docking">The edge.</param>
		/// <param name="crossing">Whether the route crosses the edge there.</param>
		/// <param name="originalPointSubstituted">Whether a point of the route had to be moved to find the crossing.</param>
		public StructureIntersection(DiagramPoint point, BorderNodeDocking docking, bool crossing, bool originalPointSubstituted)
		{
			Point = point;
			Docking = docking;
			Crossing = crossing;
			OriginalPointSubstituted = originalPointSubstituted;
		}

		/// <summary>Gets the point on the edge.</summary>
		public DiagramPoint Point { get; private set; }

		/// <summary>Gets the edge.</summary>
		public BorderNodeDocking Docking { get; private set; }

		/// <summary>Gets whether the route crosses the edge.</summary>
		public bool Crossing { get; private set; }

		/// <summary>Gets whether a point of the route had to be moved to find the crossing.</summary>
		public bool OriginalPointSubstituted { get; private set; }
	}

	/// <summary>A part of a wire (a joint or a segment) near a point, and how near.</summary>
	public class NearWireChild
	{
		/// <summary>Initializes a new instance.</summary>
		public NearWireChild(IWireChild child, double distance)
		{
			Child = child;
			Distance = distance;
		}

		/// <summary>Gets the part of the wire.</summary>
		public IWireChild Child { get; private set; }

		/// <summary>Gets its distance from the point.</summary>
		public double Distance { get; private set; }

		/// <summary>Gets or sets the point the part was found near.</summary>
		public DiagramPoint Point { get; set; }
	}
}
