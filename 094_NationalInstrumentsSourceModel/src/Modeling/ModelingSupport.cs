using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

// Written new: small types of the model that no part of the tree declares, with the members their
// callers use: the tag CoreBatchRule stores a size in, the error codes the parsers report, the merge
// script writer ElementSelection uses (it writes what SourceFileParser.ParseMergeScript reads), the
// parser exceptions and the Inject fold.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>A tag that carries a value.</summary>
	public class ObjectTag : ITag
	{
		/// <summary>Initializes a new instance.</summary>
		public ObjectTag(string tagName, object tagValue)
		{
			TagName = tagName;
			TagValue = tagValue;
		}

		/// <inheritdoc/>
		public string TagName { get; private set; }

		/// <summary>Gets the value.</summary>
		public object TagValue { get; private set; }
	}

	/// <summary>The categories of the model's messages (the first part of their resource names).</summary>
	public static class ErrorSourceCategory
	{
		/// <summary>Errors in a file's format.</summary>
		public const string FileFormat = "FileFormat";
	}

	/// <summary>Codes of the model's own errors.</summary>
	public enum SourceModelErrorCodes
	{
		/// <summary>A wire could not be read as it was written (category FileFormat).</summary>
		CouldNotLoadInvalidWire = 3
	}

	/// <summary>
	/// The codes of the errors XmlModelParser reports in the FileFormat category. The codes that
	/// MessageResources has texts for (1, 2, 4 to 10, 22) are not among them; a message without a
	/// text shows its arguments.
	/// </summary>
	public static class ParserErrorResources
	{
		/// <summary>A structure's grow behavior is wrong.</summary>
		public const int FileFormat_GrowBehaviorIncorrect = 11;
		/// <summary>An identifier is invalid (the argument is the error).</summary>
		public const int FileFormat_IdentifierInvalid_WithError = 12;
		/// <summary>A wireable names a terminal it has not (the argument is the terminal).</summary>
		public const int FileFormat_WireableTerminalMissing = 13;
		/// <summary>A wireable's terminal list is wrong (the argument is the error).</summary>
		public const int FileFormat_WireableTerminalsIncorrect = 14;
		/// <summary>A position is wrong.</summary>
		public const int FileFormat_PositionIncorrect = 15;
		/// <summary>A location is wrong.</summary>
		public const int FileFormat_LocationIncorrect = 16;
		/// <summary>A vertical position is wrong.</summary>
		public const int FileFormat_VerticalPositionIncorrect = 17;
		/// <summary>Bounds are wrong.</summary>
		public const int FileFormat_BoundsIncorrect = 18;
		/// <summary>Dimensions are wrong.</summary>
		public const int FileFormat_DimensionsIncorrect = 19;
		/// <summary>A width is wrong.</summary>
		public const int FileFormat_WidthIncorrect = 20;
		/// <summary>A height is wrong.</summary>
		public const int FileFormat_HeightIncorrect = 21;
		/// <summary>A grow node's chunk count is missing or wrong.</summary>
		public const int FileFormat_ChunkCountMissingOrIncorrect = 23;
		/// <summary>A terminal's hot spot is wrong.</summary>
		public const int FileFormat_HotSpotPositionIncorrect = 24;
		/// <summary>A terminal's direction is wrong.</summary>
		public const int FileFormat_TerminalDirectionIncorrect = 25;
		/// <summary>A wire's joint list is wrong (the argument is the error).</summary>
		public const int FileFormat_WireJointListIncorrect = 26;
	}

	/// <summary>An element that adds to what is copied with it when it is copied.</summary>
	public interface IMergeSource
	{
		/// <summary>Gets the elements copied with this one.</summary>
		IEnumerable<Element> ItemsToAddToSelection { get; }

		/// <summary>Adds the parameters of the copy to the merge script.</summary>
		void AddFusedParameters(MergeScriptBuilder builder);
	}

	/// <summary>Writes a merge script: its data, then groups of items and parameters.</summary>
	public class MergeScriptBuilder
	{
		private readonly Dictionary<string, string> _data = new Dictionary<string, string>();
		private readonly List<Group> _groups = new List<Group>();
		private Group _current;
		private readonly PropertyContext _propertyContext = new PropertyContext();

		/// <summary>
		/// Gets the context the builder writes its elements with: the fusions that merge sources add (their names
		/// written as parameter placeholders) replace the property values written.
		/// </summary>
		public PropertyContext PropertyContext
		{
			get { return _propertyContext; }
		}

		/// <summary>
		/// Makes the placeholder written in a script in place of a name that a parameter of <see cref="AddParameter"/>
		/// with <paramref name="name"/> as its Replace token renames on merging (a "Type=Name" or "Type=xName"
		/// parameter: the merge gives it a unique name made from the parameter's BaseName).
		/// </summary>
		public static string CreateParameterReplacementFromString(string name)
		{
			return "$(" + name + ")";
		}

		/// <summary>Makes the placeholder of a property bound to the data item that the named parameter renames.</summary>
		public static string CreateBoundPropertyReplacementFromString(string name)
		{
			return "{Binding " + CreateParameterReplacementFromString(name) + "}";
		}

		/// <summary>Escapes the ';' and '=' of a parameter's data value, as <see cref="MergeParameter"/> reads it.</summary>
		public static string EscapeParameterDataString(string data)
		{
			return data == null ? null : data.Replace(";", @"\;").Replace("=", @"\=");
		}

		private sealed class Group
		{
			public string Path;
			public readonly List<MergeItemInfo> Items = new List<MergeItemInfo>();
			public readonly List<KeyValuePair<string, string>> Parameters = new List<KeyValuePair<string, string>>();
		}

		/// <summary>Adds a data pair.</summary>
		public void AddData(string key, string value)
		{
			_data[key] = value;
		}

		/// <summary>Starts a group matched at the given path.</summary>
		public void BeginMergeGroup(string path)
		{
			_current = new Group { Path = path };
			_groups.Add(_current);
		}

		/// <summary>Ends the current group.</summary>
		public void EndMergeGroup()
		{
			_current = null;
		}

		/// <summary>Adds an item whose content is written already.</summary>
		public void AddItem(MergeItemInfo item)
		{
			CurrentGroup.Items.Add(item);
		}

		/// <summary>Adds elements; each is written by its model.</summary>
		public void AddElements(IEnumerable<MergeElementInfo> elements)
		{
			foreach (MergeElementInfo element in elements)
			{
				if (element.MOCCode == null && element.Element != null && element.Element.Model != null)
				{
					element.MOCCode = element.Element.Model.GenerateElementToString(element.Element,
						element.PropertyContext ?? _propertyContext, element.WiringContext);
				}
				CurrentGroup.Items.Add(element);
			}
		}

		/// <summary>Adds a parameter: the data pairs ("key=value;...") set on the elements the replace path picks.</summary>
		public void AddParameter(string replacePath, string data)
		{
			CurrentGroup.Parameters.Add(new KeyValuePair<string, string>(replacePath, data));
		}

		private Group CurrentGroup
		{
			get
			{
				if (_current == null)
				{
					BeginMergeGroup(".");
				}
				return _current;
			}
		}

		/// <summary>Writes the script ("MergeScript" with "MergeData", "MergeGroup", "MergeItem" and "MergeParameter" elements).</summary>
		public void WriteToStream(XmlWriter writer)
		{
			writer.WriteStartElement("MergeScript");
			foreach (KeyValuePair<string, string> pair in _data)
			{
				writer.WriteStartElement("MergeData");
				writer.WriteAttributeString("Key", pair.Key);
				writer.WriteAttributeString("Value", pair.Value);
				writer.WriteEndElement();
			}
			foreach (Group group in _groups)
			{
				writer.WriteStartElement("MergeGroup");
				writer.WriteAttributeString("Path", group.Path);
				foreach (MergeItemInfo item in group.Items.Where(i => !string.IsNullOrEmpty(i.MOCCode)))
				{
					writer.WriteStartElement("MergeItem");
					writer.WriteAttributeString("Path", item.Path);
					writer.WriteAttributeString("IsPrimary", item.Primary ? "true" : "false");
					if (item.CustomKeys != null)
					{
						foreach (KeyValuePair<string, string> key in item.CustomKeys)
						{
							writer.WriteAttributeString(key.Key, key.Value);
						}
					}
					writer.WriteRaw(item.MOCCode);
					writer.WriteEndElement();
				}
				foreach (KeyValuePair<string, string> parameter in group.Parameters)
				{
					writer.WriteStartElement("MergeParameter");
					writer.WriteAttributeString("Replace", parameter.Key);
					writer.WriteAttributeString("Data", parameter.Value);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}

	/// <summary>A model could not be read.</summary>
	[Serializable]
	public class ModelParserException : Exception
	{
		/// <summary>Initializes a new instance.</summary>
		public ModelParserException()
		{
		}

		/// <summary>Initializes a new instance.</summary>
		public ModelParserException(string message)
			: base(message)
		{
		}

		/// <summary>Initializes a new instance.</summary>
		public ModelParserException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>A file was written by a later version of the program than this one.</summary>
	[Serializable]
	public class ModelFromFutureException : ModelParserException
	{
		/// <summary>Initializes a new instance.</summary>
		public ModelFromFutureException()
			: base("The file was written by a newer version")
		{
		}
	}

	/// <summary>Folds a sequence.</summary>
	public static class EnumerableInjectExtensions
	{
		/// <summary>Folds the items into the seed, from the first to the last (Aggregate).</summary>
		public static TAccumulate Inject<TSource, TAccumulate>(this IEnumerable<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
		{
			return source.Aggregate(seed, func);
		}
	}
}

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
	/// <summary>A value can't be read (or written) by the inline converters.</summary>
	[Serializable]
	public class InlineConverterException : Exception
	{
		/// <summary>Initializes a new instance.</summary>
		public InlineConverterException()
		{
		}

		/// <summary>Initializes a new instance.</summary>
		public InlineConverterException(string message)
			: base(message)
		{
		}

		/// <summary>Initializes a new instance.</summary>
		public InlineConverterException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>The characters the inline writer escapes.</summary>
	public static class Chars
	{
		/// <summary>NUL.</summary>
		public const char Nul = '\0';
		/// <summary>Bell.</summary>
		public const char Alarm = '\a';
		/// <summary>Backspace.</summary>
		public const char BackSpace = '\b';
		/// <summary>Horizontal tab.</summary>
		public const char HorizontalTab = '\t';
		/// <summary>Line feed.</summary>
		public const char LineFeed = '\n';
		/// <summary>Vertical tab.</summary>
		public const char VerticalTab = '\v';
		/// <summary>Form feed.</summary>
		public const char FormFeed = '\f';
		/// <summary>Carriage return.</summary>
		public const char CarriageReturn = '\r';
		/// <summary>Double quote.</summary>
		public const char DoubleQuote = '"';
		/// <summary>Backslash.</summary>
		public const char BackSlash = '\\';
	}
}
