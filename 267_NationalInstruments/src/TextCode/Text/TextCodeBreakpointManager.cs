using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Metadata attribute in the form: Export(typeof(TextCodeBreakpointManager)) with LanguageIdentifier property.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ExportBreakpointManagerAttribute : ExportAttribute, INamedLanguageService
	{
		/// <summary>
		/// The MEF metadata view reads this through the LanguageIdentifier property. GetManager
		/// matches it against the content's language.
		/// </summary>
		private readonly string _identifier;

		/// <summary>
		/// Construct a new ExportBreakpointManagerAttribute.
		/// </summary>
		/// <param name="languageIdentifier">The unique LanguageIdentifier property that identifies the language service.</param>
		public ExportBreakpointManagerAttribute(string languageIdentifier)
			 : base(typeof(TextCodeBreakpointManager))
		{
			_identifier = languageIdentifier;
		}

		/// <summary>
		/// The unique LanguageIdentifier property that identifies the language service.
		/// </summary>
		public string LanguageIdentifier { get { return _identifier; } }
	}

	/// <summary>
	/// Provides common APIs across ITextDocument implementations (not Tree-Info) for managing breakpoints.
	/// </summary>
	public abstract class TextCodeBreakpointManager
	{
		/// <summary>
		/// Creates a breakpoint over the passed range of in the TextCodeContent
		/// </summary>
		/// <param name="content">The content if the code snippet.</param>
		/// <param name="offset">Offset in the specified range where the (first) intended breakpoint is to be created.</param>
		/// <returns>New Breakpoint, or null if the breakpoint failed to create.</returns>
		public abstract TextCodeBreakpoint CreateBreakpoint(Content content, int offset);

		/// <summary>
		/// Returns the breakpoint at the specified offset.
		/// </summary>
		/// <param name="content">The content to get the breakpoint from.</param>
		/// <param name="offset">The offset.</param>
		/// <returns>Breakpoint at the passed offset, or null if none.</returns>
		public TextCodeBreakpoint GetBreakpointAt(Content content, int offset)
		{
			var provider = content as ITextCodeContentDocumentProvider;
			if (provider == null)
				return null;

			// The lookup range has zero width at the offset, so only breakpoints whose range
			// intersects that point are found.
			return GetBreakpointsAt(content, new DocumentRange(offset, (ITextCodeContent)provider.TextCodeContentDocument)).FirstOrDefault();
		}

		/// <summary>
		/// Returns an enumerable of breakpoints that in the specified DocumentRange.
		/// </summary>
		/// <param name="content">The content to get the breakpoint from.</param>
		/// <param name="range">The DocumentRange to search for breakpoints.</param>
		/// <returns>An enumerable of breakpoints contained in the range.</returns>
		public IEnumerable<TextCodeBreakpoint> GetBreakpointsAt(Content content, DocumentRange range)
		{
			// Null content gives an empty sequence and not an exception.
			if (content == null)
				return Enumerable.Empty<TextCodeBreakpoint>();
			else
				return GetBreakpointsForRange(content, range).ToSafeEnumerable();
		}

		/// <summary>
		/// Returns an enumerable of breakpoints that in the specified DocumentRange.
		/// </summary>
		/// <param name="content">The content to get the breakpoint from.</param>
		/// <param name="range">The DocumentRange to search for breakpoints.</param>
		/// <returns>An enumerable of breakpoints contained in the range.</returns>
		protected virtual IEnumerable<TextCodeBreakpoint> GetBreakpointsForRange(Content content, DocumentRange range)
		{
			// Intersects is used, not containment, so a breakpoint only partly inside the range
			// still counts.
			return GetBreakpoints(content).Where(bp => range.Intersects(bp.Range));
		}

		/// <summary>
		/// Returns all the breakpoints in the TextCodeContent.
		/// </summary>
		/// <param name="content">The content to search for breakpoints.</param>
		/// <returns>A enumerable of breakpoints in the content.</returns>
		public IEnumerable<TextCodeBreakpoint> GetBreakpoints(Content content)
		{
			return content.GetBreakpoints<TextCodeBreakpoint>();
		}

		/// <summary>
		/// Returns the breakpoint at the view's selection position.
		/// </summary>
		/// <param name="view">The view to get the breakpoint from.</param>
		/// <returns>Breakpoint at the passed view location, or null if none.</returns>
		internal TextCodeBreakpoint GetBreakpoint(IEditorView view)
		{
			return GetBreakpoints(view).FirstOrDefault();
		}

		/// <summary>
		/// Returns the breakpoints at the view's selection position.
		/// </summary>
		/// <param name="view">The view to get the breakpoints from.</param>
		/// <returns>Enumerable list of breakpoints at the passed view location</returns>
		internal IEnumerable<TextCodeBreakpoint> GetBreakpoints(IEditorView view)
		{
			// The view is dereferenced here before the later null check on it, so that check
			// cannot protect this call.
			var content = view.GetContent();
			if (content == null)
				return Enumerable.Empty<TextCodeBreakpoint>();

			// Compute break point
			int offset = 0;
			// With no selection, offset 0 is searched.
			if (view != null && view.Selection != null)
				offset = view.Selection.EndOffset;

			return GetBreakpointsAt(content, new DocumentRange(offset, content.GetTextCodeContent()));
		}

		internal void ToggleBreakpoints(IEditorView view)
		{
			if (view != null && view.Selection != null)
			{
				var range = view.Selection.SnapshotRange;
				ToggleBreakpoints(range.ToDocumentRange(), view.Selection.EndOffset, view.GetNode());
			}
		}

		/// <summary>
		/// Toggles breakpoints in the range specified. The range may span more than one breakpoint, in which case they
		/// are all cleared. If no range is selected, the view is queried for offset-specific information.
		/// </summary>
		/// <param name="range">The range to select breakpoints from.</param>
		/// <param name="requestingOffset">The offset (generated from view if coming from view) to test if selection (i.e. zero length selections) is inside breakpoint.</param>
		/// <param name="content">The content to toggle the breakpoint in.</param>
		public void ToggleBreakpoints(DocumentRange range, int requestingOffset, Content content)
		{
			if (content == null || range.IsInvalid)
				return;

			// ToList takes a snapshot of the query first, so deleting breakpoints in the loop does
			// not change the sequence being walked.
			var breakpointsToRemove = GetBreakpointsAt(content, range).ToList();

			// Existing breakpoint(s)
			if (breakpointsToRemove.Any())
				breakpointsToRemove.ForEach(b => ClearBreakpoint(b));
			else
			{
				// This runs only when the range found nothing. The requesting offset is checked
				// again before a breakpoint is created, so a duplicate is not added there.
				var breakpoint = GetBreakpointAt(content, requestingOffset);
				if (breakpoint == null)
				{
					breakpoint = CreateBreakpoint(content, requestingOffset);

					// CreateBreakpoint may return null. In that case the toggle does nothing.
					if (breakpoint != null)
						content.AddBreakpoint(breakpoint);
				}
			}
		}

		/// <summary>
		/// Set the enabled/disabled state of a breakpoint.
		/// </summary>
		/// <param name="breakpoint">The breakpoint to set the state of.</param>
		/// <param name="enabled">True to set breakpoint enabled.</param>
		public void SetBreakpointEnabled(Breakpoint breakpoint, bool enabled)
		{
			// The change is wrapped in a user transaction, so it can be undone as one step.
			breakpoint.TransactionManager.Transact("Enable/Disable Breakpoint", TransactionPurpose.User, delegate ()
			{
				breakpoint.Enabled = enabled;
			});
		}

		/// <summary>
		/// Deletes the breakpoint.
		/// </summary>
		/// <param name="breakpoint">The breakpoint to delete.</param>
		public void ClearBreakpoint(Breakpoint breakpoint)
		{
			breakpoint.TransactionManager.Transact("Delete Breakpoint", TransactionPurpose.User, delegate ()
			{
				breakpoint.Delete();
			});
		}

		/// <summary>
		/// Only text code nodes, or definitions marked debuggable, get a breakpoint manager.
		/// </summary>
		private static bool CanDebug(Content content)
		{
			return (content is TextCodeNode || ((content as TextCodeDefinition)?.IsDebuggableDocument == true));
		}

		/// <summary>
		/// Gets the breakpoint manager based on the language of the content and the passed Definition.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns>The breakpoint manager for the content's language, or null if none.</returns>
		public static TextCodeBreakpointManager GetManager(Content content)
		{
			if (!CanDebug(content)) return null;

			TextCodeBreakpointManager result = null;
			var languageProvider = content as ITextCodeLanguageProvider;
			if (languageProvider?.Host != null)
			{
				// The first export whose metadata language matches is used. If none match, the
				// result is null.
				var breakpointManagerService = languageProvider.Host.GetExports<TextCodeBreakpointManager, INamedLanguageService>().FirstOrDefault(m => (m.Metadata.LanguageIdentifier == languageProvider.LanguageIdentifier));
				result = breakpointManagerService?.Value;
			}

			return result;
		}
	}
}
