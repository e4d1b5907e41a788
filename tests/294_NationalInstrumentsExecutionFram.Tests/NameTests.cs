/*
 * Tests CompilableDefinitionName, which is made of a qualified source name, a component and a
 * subscope, and the extension methods that encode it. The tests cover equality, the serialized
 * string and its parser, and conversion between editor names and runtime names under a target.
 * They also cover the simple encoding with a subscope, nested sub-definitions, and the identifiers
 * generated for function names. Several tests check the exact encoded text, in which the part
 * separator is escaped inside the name and a trailing "::" ends it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.ExecutionFramework.Tests
{
	/// <summary>
	/// The names of compiled definitions: their keys, the serialized form the build keeps, the editor and runtime
	/// names a target converts between, and the mangled function names.
	/// </summary>
	public class NameTests
	{
		/// <summary>
		/// A null component and subscope equal empty ones, with equal hash codes, while adding a
		/// component or changing the case of the source name gives a different name.
		/// </summary>
		[Fact]
		public void NamesMadeApartAreOneKeyWhenTheirPartsAreEqual()
		{
			var name = new CompilableDefinitionName(new QualifiedName("Project", "Main.gvi"), null, null);
			var same = new CompilableDefinitionName(new QualifiedName("Project", "Main.gvi"), string.Empty, string.Empty);

			Assert.True(name == same);
			Assert.Equal(name.GetHashCode(), same.GetHashCode());
			Assert.NotEqual(name, new CompilableDefinitionName(new QualifiedName("Project", "Main.gvi"), "Comp"));
			// Parts of the source name are compared with case taken into account: "main.gvi" does
			// not equal "Main.gvi".
			Assert.NotEqual(name, new CompilableDefinitionName(new QualifiedName("Project", "main.gvi"), null));
		}

		[Fact]
		public void SerializedNameReadsBackWithEveryPart()
		{
			// The source name holds ':' and '\' and the subscope holds "::", so the serialized
			// string has to keep these characters apart from its own separators for the name to
			// read back.
			var name = new CompilableDefinitionName(new QualifiedName("Project", @"a:b\c.gvi"), "Comp", "Diagram::Loop");

			var back = CompilableDefinitionNameExtensions.FromEncodedString(name.ToSerializedString());

			Assert.Equal(name, back);
			Assert.Equal("Comp", back.OwningComponentRuntimeName);
		}

		[Fact]
		public void EncodedTextThatIsNotASerializedNameIsRefused()
		{
			// Plain text and two colon-separated strings that ToSerializedString did not produce
			// are each refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => CompilableDefinitionNameExtensions.FromEncodedString("not encoded"));
			Assert.Throws<ArgumentException>(() => CompilableDefinitionNameExtensions.FromEncodedString("1:a1:b"));
			Assert.Throws<ArgumentException>(() => CompilableDefinitionNameExtensions.FromEncodedString("9:a1:b"));
		}

		[Fact]
		public void ARuntimeNameComesBackUnderEachOfTwoTargetsThatEndInTheSameName()
		{
			// The runtime name is made under the target One::Target; read back under either
			// target, the target's parts are put in front of Shared.gvi, so the runtime name
			// itself does not record which target it came from.
			var runtimeName = new CompilableDefinitionName(new QualifiedName("One", "Target", "Shared.gvi"), "Comp").ConvertToEncodedRuntimeName(new QualifiedName("One", "Target"));

			// In the encoded text, "::" between parts is escaped as \:\:, and the string ends with
			// an unescaped "::" that has nothing after it.
			Assert.Equal(@"One\:\:Target\:\:Shared.gvi::", runtimeName.RuntimeNameToEditorName(new QualifiedName("One", "Target")));
			Assert.Equal(@"Two\:\:Target\:\:Shared.gvi::", runtimeName.RuntimeNameToEditorName(new QualifiedName("Two", "Target")));
		}

		[Fact]
		public void EditorNameGoesToTheRuntimeUnderItsComponentAndComesBackUnderTheTarget()
		{
			var editorName = new CompilableDefinitionName(new QualifiedName("Project", "Target", "Main.gvi"), "Comp");
			var target = new QualifiedName("Project", "Target");

			// The target prefix Project::Target is replaced by the component:
			// Project::Target::Main.gvi with component Comp becomes Comp::Main.gvi.
			Assert.Equal(new QualifiedName("Comp", "Main.gvi"), editorName.EditorNameToRuntimeName(target).SourceName);
			var runtimeName = editorName.ConvertToEncodedRuntimeName(target);
			Assert.Equal(@"Comp\:\:Main.gvi::", runtimeName);

			// Converting back under the same target replaces Comp with Project::Target, and the
			// component is dropped, which the parse below reads as NoComponent.
			var encodedEditorName = CompilableDefinitionNameExtensions.RuntimeNameToEditorName(runtimeName, target);

			Assert.Equal(@"Project\:\:Target\:\:Main.gvi::", encodedEditorName);
			Assert.Equal(
				new CompilableDefinitionName(new QualifiedName("Project", "Target", "Main.gvi"), CompilableDefinitionName.NoComponent),
				CompilableDefinitionNameExtensions.ParseDfirRootNameFromRuntimeString(encodedEditorName));
			// Sending the component-less editor string to the runtime again leaves an empty first
			// part, so the result begins with an escaped separator.
			Assert.Equal(@"\:\:Main.gvi::", CompilableDefinitionNameExtensions.EditorNameToRuntimeName(encodedEditorName, target));
		}

		[Fact]
		public void SimplyEncodedNameKeepsItsSubscopeAndReservedCharacters()
		{
			// Combines NoComponent, reserved characters in the source name, and a two-level
			// subscope, all of which have to survive the simple encoding.
			var name = new CompilableDefinitionName(new QualifiedName("Lib", @"a:b\c"), CompilableDefinitionName.NoComponent, "Diagram::Loop");

			var encoded = name.ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo();

			Assert.Equal(name, CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(encoded));
			// An empty string parses to CompilableDefinitionName.Empty instead of throwing.
			Assert.Equal(CompilableDefinitionName.Empty, CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(string.Empty));
		}

		[Fact]
		public void SimplyEncodedNameWithABadEscapeIsRefused()
		{
			// A trailing backslash and a backslash before an ordinary letter are both refused with
			// InvalidQualifiedNameException.
			Assert.Throws<InvalidQualifiedNameException>(() => CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(@"a\"));
			Assert.Throws<InvalidQualifiedNameException>(() => CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(@"a\b::"));
		}

		[Fact]
		public void SubDefinitionsNestAndTheInnermostIsTheLastIdentifier()
		{
			// Each CreateSubDefinitionName call appends one level to the subscope with "::"; the
			// last identifier is the innermost subscope part when there is one and the last source
			// name part when there is not, and StripSubscope gives back the original name.
			var name = new CompilableDefinitionName(new QualifiedName("Lib", "Main.gvi"), "Comp");

			var loop = name.CreateSubDefinitionName("Diagram").CreateSubDefinitionName("Loop");

			Assert.Equal("Diagram::Loop", loop.Subscope);
			Assert.Equal("Loop", loop.GetLastStringIdentifier());
			Assert.Equal("Main.gvi", name.GetLastStringIdentifier());
			Assert.Equal(name, loop.StripSubscope());
		}

		[Fact]
		public void FunctionNamesAreCIdentifiersAndDistinctForDistinctNames()
		{
			// The names are chosen so that simple encodings would collide: a dot against an
			// underscore, two parts against one part that contains "::", "a_b" against the parts a
			// and b, a name starting with a digit against a digit as its own part, and the same
			// source name with one subscope level or two.
			var names = new[]
			{
				new CompilableDefinitionName(new QualifiedName("Lib", "Main.gvi"), null),
				new CompilableDefinitionName(new QualifiedName("Lib", "Main.gvi"), null, "Diagram"),
				new CompilableDefinitionName(new QualifiedName("Lib", "Main.gvi"), null, "Diagram::Loop"),
				new CompilableDefinitionName(new QualifiedName("Lib", "Main_gvi"), null),
				new CompilableDefinitionName(new QualifiedName("Lib::Main.gvi"), null),
				new CompilableDefinitionName(new QualifiedName("a_b"), null),
				new CompilableDefinitionName(new QualifiedName("a", "b"), null),
				new CompilableDefinitionName(new QualifiedName("1a"), null),
				new CompilableDefinitionName(new QualifiedName("1", "a"), null),
			};

			var encodings = names.Select(name => name.GetFunctionNameEncoding()).ToList();

			// Each encoding has to start with a letter and use only letters, digits and
			// underscores, including for the names that begin with '1'.
			Assert.All(encodings, encoding => Assert.Matches(new Regex("^[A-Za-z][A-Za-z0-9_]*$"), encoding));
			// A distinct count equal to the total means that no two of the nine names share an
			// encoding.
			Assert.Equal(encodings.Count, encodings.Distinct().Count());
			// The component is not part of the encoding: with component Comp the name encodes the
			// same as the first name, whose component is null.
			Assert.Equal(encodings[0], new CompilableDefinitionName(new QualifiedName("Lib", "Main.gvi"), "Comp").GetFunctionNameEncoding());
		}
	}
}
