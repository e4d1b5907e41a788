/*
 * Defines the plaintext language, exported for composition and bound to PlaintextNode, by
 * supplying its fixed identifier, localized display name, service types and highlighting styles.
 * Styles come from the shared PlaintextStyler collection during GetHighlightingStyles, while
 * DeclareHighlightingStyles declares none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Restricted.TextCode.Editor.Text;

namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Implementation of a <see cref="TextCodeLanguage"/> for the Plaintext language.
	/// </summary>
	[Export]
	[ExportLanguage(typeof(PlaintextNode))]
	[PartMetadata("RootContainer", "")]
	internal class PlaintextLanguage : TextCodeLanguage
	{
		/// <summary>
		/// ServiceTypes returns this single static array itself, so every instance hands out the
		/// same service list.
		/// </summary>
		private static readonly Type[] _serviceTypes = new Type[]
														{
															typeof(PlaintextLexer),
															typeof(PlaintextParser),
															typeof(PlaintextParseResult),
															typeof(PlaintextTokenIdProvider),
															typeof(PlaintextCurrentTextProvider),
															typeof(DefaultNumberWordFindService),
															typeof(PlaintextDebugInfoContextProvider),
														};

		/// <summary>
		/// LanguageIdentifier returns this constant, so every instance reports the same identifier.
		/// </summary>
		internal const string PlaintextIdentifier = "NationalInstruments.PlainText";

		/// <summary>
		/// A unique identifier for this language.
		/// </summary>
		public override string LanguageIdentifier
		{
			get { return PlaintextIdentifier; }
		}

		/// <inheritdoc/>
		public override string LanguageName
		{
			get { return NationalInstruments.TextCode.Resources.TextCodeStrings.PlaintextLanguageName; }
		}

		/// <inheritdoc/>
		public override IEnumerable<Type> ServiceTypes
		{
			get { return _serviceTypes; }
		}

		/// <inheritdoc/>
		public override void GetHighlightingStyles(IStyleRegistry registry)
		{
			// Each style in the styler's collection is registered in turn, so the registry
			// receives all of them.
			foreach (TextHighlightingStyle plaintextType in PlaintextStyler.GetInstance().Collection)
			{
				registry.Register(plaintextType);
			}
		}

		/// <inheritdoc/>
		public override void DeclareHighlightingStyles(IStyleRegistry registry)
		{
			//No custom settings to declare.
		}
	}
}
