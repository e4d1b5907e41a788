namespace NationalInstruments.ExecutionFramework
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Threading;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;

	/// <summary>
	/// This class is used as a set of convenient methods for working with
	/// the <see cref="CompilableDefinitionName"/> structure.
	/// </summary>
	public static class CompilableDefinitionNameExtensions
	{
		/// <summary>
		/// Gets the last source name or subscope from the full compilable definition name.
		/// </summary>
		/// <param name="name">The full compilable definition name.</param>
		/// <returns> The last source name of subscope.</returns>
		public static string GetLastStringIdentifier(this CompilableDefinitionName name)
		{
			if (!name.HasSubscope)
			{
				return name.SourceName.Last;
			}

			// Subscope segments are joined with "::", so the last one is taken; a subscope with no
			// "::" is returned whole. Escaped colons are not honored here.
			return name.Subscope.Split(new[] { "::" }, StringSplitOptions.None).Last();
		}

		/// <summary>
		/// Gets the mangled name to be used by tools such as Xilinx for this full compilable definition name.
		/// </summary>
		public static string GetFunctionNameEncoding(this CompilableDefinitionName name)
		{
			if (name.HasSubscope)
			{
				// The subscope is passed separately so the encoding can keep it apart from the
				// source name.
				return FunctionNameEncoding.Encode(name.SourceName, name.Subscope);
			}

			return FunctionNameEncoding.Encode(name.SourceName);
		}

		/// <summary>
		/// Converts a CompilableDefinitionName into a simply-encoded string with subscope info.
		/// This can be converted back into a CompilableDefinitionName using ParseSimpleFullyQualifiedNameWithSubscope.
		/// </summary>
		/// <returns>A simply-encoded string containing the fully-qualified name with subscope info.</returns>
		public static string ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(this CompilableDefinitionName name)
		{
			return ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(name, true);
		}

		/// <summary>
		/// Parses a simple fully qualified name, obtained by calling ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo.
		/// </summary>
		/// <param name="extendedName">The simple encoding of the CompilableDefinitionName, created via ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo.</param>
		/// <returns>A <see cref="CompilableDefinitionName"/> matching the name encoded in the string</returns>
		public static CompilableDefinitionName ParseSimpleFullyQualifiedNameWithSubscope(string extendedName)
		{
			// Null or empty input yields no identifiers, which maps to the empty name rather than
			// an exception.
			var identifiers = ParseSimplyEncodedStringIdentifiers(extendedName);
			if (identifiers == null)
			{
				return CompilableDefinitionName.Empty;
			}

			// The first identifier is itself a simply encoded qualified name, so it is parsed
			// again into its own identifiers.
			var encodedName = ParseSimplyEncodedString(identifiers[0]);
			string subscope = string.Empty;
			// Identifiers past the second are ignored; only the first and second are used.
			if (identifiers.Count > 1)
			{
				subscope = identifiers[1];
			}

			return new CompilableDefinitionName(encodedName, CompilableDefinitionName.NoComponent, subscope);
		}

		/// <summary>
		/// Converts from an editor name to a runtime name.
		/// </summary>
		/// <param name="encodedEditorName">A string that represents the encoded editor name</param>
		/// <param name="targetName">A string that represents the qualified name of the target.</param>
		/// <returns>The runtime name given the target path</returns>
		public static string EditorNameToRuntimeName(string encodedEditorName, QualifiedName targetName)
		{
			return ConvertToEncodedRuntimeName(ParseSimpleFullyQualifiedNameWithSubscope(encodedEditorName), targetName);
		}

		/// <summary>
		/// Converts a <see cref="CompilableDefinitionName"/> that represents an editor name into a runtime encoded name.
		/// </summary>
		/// <param name="editorName">The class name to convert</param>
		/// <param name="targetName">Name of the target.</param>
		/// <returns>The runtime name as a string</returns>
		public static string ConvertToEncodedRuntimeName(this CompilableDefinitionName editorName, QualifiedName targetName)
		{
			// The runtime name is made first and then encoded with escaping, so reserved
			// characters in identifiers come out as "\:" or "\\".
			return DfirRootNameToRuntimeString(EditorNameToRuntimeName(editorName, targetName));
		}

		/// <summary>
		/// Converts a <see cref="CompilableDefinitionName"/> that represents an editor name into a runtime encoded name.
		/// </summary>
		/// <param name="editorName">The class name to convert</param>
		/// <param name="targetName">Name of the target.</param>
		/// <returns>The runtime name as a string</returns>
		public static string ConvertToEncodedRuntimeNameWithoutEscapingReservedCharacters(
			this CompilableDefinitionName editorName,
			QualifiedName targetName)
		{
			// Identifiers are joined as they are, so a ':' inside an identifier cannot be told
			// apart from a separator when parsed back.
			return ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(
				EditorNameToRuntimeName(editorName, targetName),
				false);
		}

		/// <summary>
		/// Converts a <see cref="CompilableDefinitionName"/> that represents an EditorName
		/// to a runtime name that can be used at runtime.
		/// </summary>
		/// <param name="editorName">The class name to convert</param>
		/// <param name="targetName">targetName is the name of the editor under which the declaration exists.</param>
		/// <returns>The runtime name as a string</returns>
		public static CompilableDefinitionName EditorNameToRuntimeName(
			this CompilableDefinitionName editorName,
			QualifiedName targetName)
		{
			// One leading identifier is dropped from the source name for each identifier in the
			// target name; the owning component name then takes their place.
			int stripCount = targetName.NumberOfIdentifiers;
			return CreateRuntimeName(editorName, stripCount);
		}

		/// <summary>
		/// Converts a <see cref="CompilableDefinitionName"/> that represents the runtime name of a declaration to a joined
		/// encoded name with the editor name of a target editor the declaration is under.
		/// </summary>
		/// <param name="encodedRuntimeName">A string that contains the encoded runtime name through out the result name.</param>
		/// <param name="targetName">targetName is the name of the editor under which the node exists.</param>
		/// <returns>The editor name as a string.</returns>
		/// <remarks>
		/// This can be a useful representation for persistence purposes, but should not itself be used as an identifier.
		/// </remarks>
		public static string RuntimeNameToEditorName(this string encodedRuntimeName, QualifiedName targetName)
		{
			// Lookups go through a bounded, locked cache because the conversion re-parses and
			// re-encodes the whole string each time.
			return _runtimeNameToEditorNameCache.GetEditorName(encodedRuntimeName, targetName);
		}

		/// <summary>
		/// Converts a fully-qualified class name into a string. This string is
		/// guaranteed to stay the same across different sessions of this software.
		/// </summary>
		/// <returns>The string that contains encoded fully qualified name</returns>
		public static string ToSerializedString(this CompilableDefinitionName name)
		{
			// The three fields are always written in this order; FromEncodedString depends on
			// exactly three identifiers in the same order.
			return QualifiedNameEncoder.PFEncode(new List<string> { name.SourceName.ToSerializedString(), name.Subscope, name.OwningComponentRuntimeName });
		}

		/// <summary>
		/// Converts an encoded string back into a <see cref="CompilableDefinitionName"/>.
		/// </summary>
		/// <remarks>
		/// This is part of the build api.  If the encoding changes, existing runtime objects may no longer be able to be loaded.
		/// </remarks>
		/// <param name="text">The text.</param>
		/// <returns>A <see cref="CompilableDefinitionName"/></returns>
		public static CompilableDefinitionName FromEncodedString(string text)
		{
			// The list is per thread and reused across calls, so it must be cleared before each
			// decode and must not be kept past this method.
			var localIdentifierList = _localIdentifierList.Value;
			localIdentifierList.Clear();
			QualifiedNameEncoder.PFDecodeToIdentifierList(text, localIdentifierList);

			// Any other count means the text was not produced by ToSerializedString, so it is
			// rejected rather than guessed at.
			if (localIdentifierList.Count != 3)
			{
				throw new ArgumentException(FormattableString.Invariant($"Expect 3 identifiers in text, there were {localIdentifierList.Count}, encoded string = {text}"));
			}

			var parsedName = QualifiedName.Parse(localIdentifierList[0]);
			var subscope = localIdentifierList[1];
			var projectContainer = localIdentifierList[2];
			return new CompilableDefinitionName(parsedName, projectContainer, subscope);
		}

		/// <summary>
		/// Creates a CompilableDefinitionName for an External Code Method Type.
		/// </summary>
		/// <param name="externalCodeMethodType">The External Code Method type.</param>
		/// <returns>An ECM method type CompilableDefinitionName.</returns>
		public static CompilableDefinitionName CreateCompilableDefinitionNameForExternalCodeMethodType(this ValriTor externalCodeMethodType)
		{
			return new CompilableDefinitionName(new QualifiedName(externalCodeMethodType.GetName()), CompilableDefinitionName.NoComponent);
		}

		private static CompilableDefinitionName CreateRuntimeName(CompilableDefinitionName editorName, int stripIdentifierCount)
		{
			IEnumerable<string> runtimeNameIdentifiers;
			QualifiedName editorNameWithoutProjectName = editorName.SourceName;
			// For example, source A::B::C with a two-identifier target becomes C, and with owning
			// component R the result is R::C.
			editorNameWithoutProjectName = editorNameWithoutProjectName.RemoveIdentifiers(0, stripIdentifierCount);
			runtimeNameIdentifiers = EnumerableHelper.Prepend(editorNameWithoutProjectName.Identifiers, editorName.OwningComponentRuntimeName);
			// The owning component is now the first identifier, so the component field is left
			// empty.
			return new CompilableDefinitionName(new QualifiedName(runtimeNameIdentifiers), String.Empty, editorName.Subscope);
		}

		private static QualifiedName ParseSimplyEncodedString(string text)
		{
			var identifiers = ParseSimplyEncodedStringIdentifiers(text);
			if (identifiers == null)
			{
				return QualifiedName.Empty;
			}

			return new QualifiedName(identifiers);
		}

		private static List<string> ParseSimplyEncodedStringIdentifiers(string text)
		{
			if (String.IsNullOrEmpty(text))
			{
				return null;
			}

			var result = new List<string>();
			// Surrounding whitespace is trimmed, except that a trailing space escaped by a
			// backslash is put back.
			var textToParse = text.Trim();
			// The original text is checked for a trailing space, because trimming would turn "a\ "
			// into "a\", which ends in a bare escape.
			if (text[text.Length - 1] == ' ' && textToParse.Length > 0 && textToParse[textToParse.Length - 1] == '\\')
			{
				textToParse += " ";
			}

			int length = textToParse.Length;
			var newIdentifier = new System.Text.StringBuilder(length);
			int charPointer = 0;
			while (charPointer < length)
			{
				char currentChar = textToParse[charPointer];
				charPointer++;
				// Both ':' and '::' end an identifier. A leading ':' adds an empty identifier.
				if (currentChar == ':')
				{
					if (charPointer < length && textToParse[charPointer] == ':')
					{
						// If there are two colons, skip the second one as well.
						charPointer++;
					}

					result.Add(newIdentifier.ToString());
					newIdentifier.Clear();
				}
				else if (currentChar == '\\')
				{
					// A backslash must be followed by a character; a trailing backslash is
					// invalid.
					if (charPointer >= length)
					{
						throw new InvalidQualifiedNameException(String.Format(CultureInfo.CurrentCulture, "The identifier '{0}' should not end in '\\'", text));
					}

					char nextChar = textToParse[charPointer];
					charPointer++;
					if (!IsEscapableCharacter(nextChar))
					{
						throw new InvalidQualifiedNameException(String.Format(CultureInfo.CurrentCulture, "The character '{0}' should not be escaped with '\\' in '{1}'.", nextChar, text));
					}

					newIdentifier.Append(nextChar);
				}
				else
				{
					// Unescaped '\' cannot reach this branch, so this rejects only... any
					// escapable character met without a preceding backslash.
					if (IsEscapableCharacter(currentChar))
					{
						throw new InvalidQualifiedNameException(String.Format(CultureInfo.CurrentCulture, "The character '{0}' should be escaped with '\\'. in '{1}'", currentChar, text));
					}

					newIdentifier.Append(currentChar);
				}
			}

			// A trailing separator adds no empty identifier, so "A::B::" parses the same as
			// "A::B".
			if (newIdentifier.Length > 0)
			{
				result.Add(newIdentifier.ToString());
			}

			return result;
		}

		/// <summary>
		/// Strips the subscope from a CompilableDefinitionName
		/// </summary>
		/// <param name="name">The name to strip the subscope from</param>
		/// <returns>The CompilableDefinitionName with the Subscope stripped away (if any).</returns>
		public static CompilableDefinitionName StripSubscope(this CompilableDefinitionName name)
		{
			return name.HasSubscope ? new CompilableDefinitionName(name.SourceName, name.OwningComponentRuntimeName) : name;
		}

		private static string SimplyEncodeIdentifier(string identifier, bool escapeReservedCharacters)
		{
			// Null and empty identifiers are returned unchanged.
			if (!escapeReservedCharacters || !NeedsSimpleEncoding(identifier))
			{
				return identifier;
			}

			int length = identifier.Length;
			var newIdentifier = new System.Text.StringBuilder(length);
			for (int i = 0; i < length; i++)
			{
				char currentChar = identifier[i];
				if (IsEscapableCharacter(currentChar))
				{
					newIdentifier.Append('\\');
				}

				newIdentifier.Append(currentChar);
			}

			return newIdentifier.ToString();
		}

		private static string ToSimplyEncodedString(IEnumerable<string> identifiers, bool escapeReservedCharacters)
		{
			// An empty sequence gives an empty string, not an empty identifier.
			if (!identifiers.Any())
			{
				return string.Empty;
			}

			bool isFirst = true;
			var newIdentifier = new System.Text.StringBuilder();
			foreach (var identifier in identifiers)
			{
				if (!isFirst)
				{
					newIdentifier.Append("::");
				}

				isFirst = false;
				newIdentifier.Append(SimplyEncodeIdentifier(identifier, escapeReservedCharacters));
			}

			return newIdentifier.ToString();
		}

		private static string ToSimplyEncodedString(QualifiedName name, bool escapeReservedCharacters)
		{
			return ToSimplyEncodedString(name.Identifiers, escapeReservedCharacters);
		}

		[System.Diagnostics.Contracts.Pure]
		private static bool IsEscapableCharacter(char c)
		{
			return c == ':' || c == '\\';
		}

		[System.Diagnostics.Contracts.Pure]
		private static bool NeedsSimpleEncoding(string identifier)
		{
			if (string.IsNullOrEmpty(identifier))
			{
				return false;
			}

			int length = identifier.Length;
			for (int i = 0; i < length; i++)
			{
				if (IsEscapableCharacter(identifier[i]))
				{
					return true;
				}
			}

			return false;
		}

		private static string ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(CompilableDefinitionName name, bool escapeReservedCharacters)
		{
			// An empty name encodes to an empty string, which parses back to
			// CompilableDefinitionName.Empty.
			if (name.IsEmpty)
			{
				return string.Empty;
			}

			if (!name.HasSubscope)
			{
				var result = new System.Text.StringBuilder();
				// The joined source name is escaped once more as one identifier, so its own "::"
				// separators become "\:\:" when escaping is on.
				result.Append(SimplyEncodeIdentifier(ToSimplyEncodedString(name.SourceName, escapeReservedCharacters), escapeReservedCharacters));

				// On the runtime we always treat these names as though they are fully qualified (for backwards compatibility reasons) so we append ::
				result.Append("::");
				return result.ToString();
			}

			// With a subscope, the source name and subscope become two identifiers, each escaped
			// again as a whole.
			return ToSimplyEncodedString(new[] { ToSimplyEncodedString(name.SourceName, escapeReservedCharacters), name.Subscope }, escapeReservedCharacters);
		}

		internal static string RuntimeNameToEditorNameInternal(string encodedRuntimeName, QualifiedName targetName)
		{
			var completeName = ParseSimpleFullyQualifiedNameWithSubscope(encodedRuntimeName);
			// The target name is joined back in front of the runtime source name; the component
			// field is cleared.
			var removingTargetName = QualifiedName.JoinWhileRemoving(targetName, completeName.SourceName);

			return DfirRootNameToRuntimeString(new CompilableDefinitionName(removingTargetName, CompilableDefinitionName.NoComponent, completeName.Subscope));
		}

		private static string DfirRootNameToRuntimeString(this CompilableDefinitionName name)
		{
			// The component is cleared, so only the source name and subscope take part in the
			// string.
			return ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(new CompilableDefinitionName(name.SourceName, CompilableDefinitionName.NoComponent, name.Subscope));
		}

		/// <summary>
		/// Parses the dfir root name from the runtime string.
		/// </summary>
		/// <param name="dfirRootRuntimeName">The dfir root runtime name.</param>
		/// <returns>The Editor name (or PackageName) for the encoded string</returns>
		public static CompilableDefinitionName ParseDfirRootNameFromRuntimeString(string dfirRootRuntimeName)
		{
			return ParseSimpleFullyQualifiedNameWithSubscope(dfirRootRuntimeName);
		}

		/// <summary>
		/// One list per thread lets FromEncodedString avoid an allocation per call without sharing
		/// state across threads.
		/// </summary>
		private static readonly ThreadLocal<List<string>> _localIdentifierList = new ThreadLocal<List<string>>(() => new List<string>());
		private static readonly RuntimeNameToEditorNameCache _runtimeNameToEditorNameCache = new RuntimeNameToEditorNameCache();

		/// <summary>
		/// A least-recently-used cache of up to MaxEntries results, keyed first by runtime name and
		/// then by target name. The list holds recency order, with the most recent first.
		/// </summary>
		private sealed class RuntimeNameToEditorNameCache
		{
			private sealed class CaseSensitiveTargetNameComparer : IEqualityComparer<QualifiedName>
			{
				/// <summary>
				/// Target names are compared by all of their identifiers, case-sensitively. The hash
				/// uses only the last identifier.
				/// </summary>
				public bool Equals(QualifiedName x, QualifiedName y)
				{
					return x.Identifiers.SequenceEqual(y.Identifiers, StringComparer.Ordinal);
				}

				public int GetHashCode(QualifiedName obj)
				{
					return obj.Last.GetHashCode();
				}
			}

			private static readonly CaseSensitiveTargetNameComparer _targetNameComparer = new CaseSensitiveTargetNameComparer();

			private const int MaxEntries = 50;
			private readonly LinkedList<Tuple<string, QualifiedName, string>> _recentList =
				new LinkedList<Tuple<string, QualifiedName, string>>();

			private readonly Dictionary<string, Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>>> _results =
				new Dictionary<string, Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>>>();

			private readonly object _lock = new object();

			/// <summary>
			/// Gets the associated editorname associated with runtimeName and targetName. Same as the original static
			/// RuntimeNameToEditorName function, but with a cache.
			/// </summary>
			/// <param name="encodedRuntimeName">The encoded runtime name.</param>
			/// <param name="targetName">The target name.</param>
			/// <returns>The associated editor name</returns>
			public string GetEditorName(string encodedRuntimeName, QualifiedName targetName)
			{
				// The list and both dictionaries change together, so every access is done under
				// one lock.
				lock (_lock)
				{
					LinkedListNode<Tuple<string, QualifiedName, string>> node;
					Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>> inner;
					if (_results.TryGetValue(encodedRuntimeName, out inner) && inner.TryGetValue(targetName, out node))
					{
						// only update position in the parent if this node is not already at the front of the list
						if (!ReferenceEquals(_recentList.First, node))
						{
							_recentList.Remove(node);
							_recentList.AddFirst(node);
						}

						return node.Value.Item3;
					}

					// The result is computed under the lock, so concurrent misses for other keys
					// wait on it.
					var result = RuntimeNameToEditorNameInternal(encodedRuntimeName, targetName);
					// The oldest entry is evicted before insertion, so the count never goes past
					// MaxEntries.
					if (_recentList.Count == MaxEntries)
					{
						// we wouldn't be here if MaxEntries was 0
						var old = _recentList.Last;
						_recentList.RemoveLast();
						if (_results.TryGetValue(old.Value.Item1, out inner))
						{
							// The inner dictionary is removed once it becomes empty.
							inner.Remove(old.Value.Item2);
							if (inner.Count == 0)
							{
								_results.Remove(old.Value.Item1);
							}
						}
					}

					var newNode = _recentList.AddFirst(Tuple.Create(encodedRuntimeName, targetName, result));
					if (!_results.TryGetValue(encodedRuntimeName, out inner))
					{
						inner = new Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>>(_targetNameComparer);
						_results[encodedRuntimeName] = inner;
					}

					// Add cannot throw here, because a hit for this key would have returned
					// earlier.
					inner.Add(targetName, newNode);

					return result;
				}
			}
		}
	}

	/// <summary>
	/// This class is used as a set of convenient methods for working with
	/// the <see cref="CompilableDefinitionName"/> structure for the purposes of creating encoded strings or comparing to them.
	/// </summary>
	public static class CompilableDefinitionNameDeprecatedExtensions
	{
		/// <summary>Do not use this API as compiler info encodies should not be separated from FunctionNameEncoding.</summary>
		[Obsolete("This has no real usages and one should use FunctionNameEncoding instead.")]
		public static string ToSimplyEncodedStringWithSubscope(this CompilableDefinitionName name)
		{
			// Only the last source identifier is kept. It is escaped here and then escaped again
			// by ToSimplyEncodedString, so reserved characters get doubled escaping.
			return ToSimplyEncodedString(
				new[]
				{
					SimplyEncodeIdentifier(name.SourceName.Last, escapeReservedCharacters: true),
					name.Subscope ?? string.Empty
				},
				escapeReservedCharacters: true);
		}

		private static string ToSimplyEncodedString(IEnumerable<string> identifiers, bool escapeReservedCharacters)
		{
			if (!identifiers.Any())
			{
				return string.Empty;
			}

			bool isFirst = true;
			var newIdentifier = new System.Text.StringBuilder();
			foreach (var identifier in identifiers)
			{
				if (!isFirst)
				{
					newIdentifier.Append("::");
				}

				isFirst = false;
				newIdentifier.Append(SimplyEncodeIdentifier(identifier, escapeReservedCharacters));
			}

			return newIdentifier.ToString();
		}

		private static string ToSimplyEncodedString(QualifiedName name, bool escapeReservedCharacters)
		{
			return ToSimplyEncodedString(name.Identifiers, escapeReservedCharacters);
		}

		[System.Diagnostics.Contracts.Pure]
		private static bool IsEscapableCharacter(char c)
		{
			return c == ':' || c == '\\';
		}

		[System.Diagnostics.Contracts.Pure]
		private static bool NeedsSimpleEncoding(string identifier)
		{
			if (string.IsNullOrEmpty(identifier))
			{
				return false;
			}

			int length = identifier.Length;
			for (int i = 0; i < length; i++)
			{
				if (IsEscapableCharacter(identifier[i]))
				{
					return true;
				}
			}

			return false;
		}

		private static string SimplyEncodeIdentifier(string identifier, bool escapeReservedCharacters)
		{
			if (!escapeReservedCharacters || !NeedsSimpleEncoding(identifier))
			{
				return identifier;
			}

			int length = identifier.Length;
			var newIdentifier = new System.Text.StringBuilder(length);
			for (int i = 0; i < length; i++)
			{
				char currentChar = identifier[i];
				if (IsEscapableCharacter(currentChar))
				{
					newIdentifier.Append('\\');
				}

				newIdentifier.Append(currentChar);
			}

			return newIdentifier.ToString();
		}
	}

	/// <summary>
	/// breakpoint hit event args
	/// </summary>
	public class BreakpointHitEventArgs : EventArgs, IProvidePendingNodeId
	{
		/// <summary>
		/// Event args for asynchronous breakpoint hit events.
		/// </summary>
		/// <param name="node">GUID of the node that has hit a breakpoint.</param>
		/// <param name="breakObjectType">type of node that hit a breakpoint.</param>
		/// <param name="debuggableFunction">The debuggable function associated with this break</param>
		public BreakpointHitEventArgs(string node, BreakObjectType breakObjectType, IDebuggableFunction debuggableFunction)
		{
			PendingNode = node;
			BreakObjectType = breakObjectType;
			DebuggableFunction = debuggableFunction;
		}

		/// <summary>
		/// Gets the String GUID of the breakpoint that has fired.
		/// </summary>
		public string PendingNode { get; private set; }

		/// <summary>
		/// Gets the BreakpointObjectType of the call to CreateBreak that triggers the callback.
		/// </summary>
		public BreakObjectType BreakObjectType { get; private set; }

		/// <summary>
		/// Gets the debuggable function associated with this event.
		/// </summary>
		public IDebuggableFunction DebuggableFunction { get; private set; }
	}
}
