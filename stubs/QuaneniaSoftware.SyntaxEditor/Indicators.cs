// Stand-in for the syntax editor's indicator contracts, tags and taggers (a third party's library that no registry
// serves), compiled into the editor assembly with the tree's part 348, whose indicator managers use them.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators {

	/// <summary>A document's indicators (bookmarks, breakpoints, current statement).</summary>
	public interface IIndicatorManager {
		IBookmarkIndicatorManager Bookmarks { get; }
		IBreakpointIndicatorManager Breakpoints { get; }
		ICurrentStatementIndicatorManager CurrentStatement { get; }
		IEditorDocument Document { get; }
		TagVersionRange<TTag> Add<TTagger, TTag>(ITextSnapshotLine snapshotLine, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		TagVersionRange<TTag> Add<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		void Clear<TTagger, TTag>() where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		TagVersionRange<TTag> FindNext<TTagger, TTag>(ITextSnapshotLine snapshotLine, ITagSearchOptions<TTag> options) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		TagVersionRange<TTag> FindNext<TTagger, TTag>(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		TagVersionRange<TTag> GetInstance<TTagger, TTag>(TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>() where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>(ITextSnapshotLine snapshotLine) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>(TextSnapshotRange snapshotRange) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		bool Remove<TTagger, TTag>(TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		int RemoveAll<TTagger, TTag>(Predicate<TagVersionRange<TTag>> match) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		TagVersionRange<TTag> Toggle<TTagger, TTag>(ITextSnapshotLine snapshotLine, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
		TagVersionRange<TTag> Toggle<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag) where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
	}

	/// <summary>Indicators that mark whole lines.</summary>
	public interface ILineIndicatorManager<TTagger, TTag> where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag, new() {
		TagVersionRange<TTag> this[TTag tag] { get; }
		TagVersionRange<TTag> Add(ITextSnapshotLine snapshotLine);
		TagVersionRange<TTag> Add(ITextSnapshotLine snapshotLine, TTag tag);
		void Clear();
		TagVersionRange<TTag> FindNext(ITextSnapshotLine snapshotLine, ITagSearchOptions<TTag> options);
		IEnumerable<TagVersionRange<TTag>> GetInstances();
		IEnumerable<TagVersionRange<TTag>> GetInstances(ITextSnapshotLine snapshotLine);
		bool Remove(TTag tag);
		int RemoveAll(Predicate<TagVersionRange<TTag>> match);
		TagVersionRange<TTag> Toggle(ITextSnapshotLine snapshotLine);
		TagVersionRange<TTag> Toggle(ITextSnapshotLine snapshotLine, TTag tag);
	}

	/// <summary>Indicators that mark ranges.</summary>
	public interface ITextRangeIndicatorManager<TTagger, TTag> where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag, new() {
		TagVersionRange<TTag> this[TTag tag] { get; }
		TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange);
		TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange, TTag tag);
		void Clear();
		TagVersionRange<TTag> FindNext(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options);
		IEnumerable<TagVersionRange<TTag>> GetInstances();
		IEnumerable<TagVersionRange<TTag>> GetInstances(TextSnapshotRange snapshotRange);
		bool Remove(TTag tag);
		int RemoveAll(Predicate<TagVersionRange<TTag>> match);
		TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange);
		TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange, TTag tag);
	}

	/// <summary>An indicator that marks one range at a time.</summary>
	public interface ISingleTextRangeIndicatorManager<TTagger, TTag> where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag, new() {
		TagVersionRange<TTag> this[TTag tag] { get; }
		void Clear();
		TagVersionRange<TTag> GetInstance();
		TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange);
		TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange, TTag tag);
	}

	public interface IBookmarkIndicatorManager : ILineIndicatorManager<BookmarkIndicatorTagger, BookmarkIndicatorTag> { }
	public interface IBreakpointIndicatorManager : ITextRangeIndicatorManager<BreakpointIndicatorTagger, BreakpointIndicatorTag> { }
	public interface ICurrentStatementIndicatorManager : ISingleTextRangeIndicatorManager<CurrentStatementIndicatorTagger, CurrentStatementIndicatorTag> { }
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation {

	/// <summary>Indicator glyphs are plain shapes (the editor's glyph drawings are not rebuilt).</summary>
	internal static class IndicatorGlyphs {
		public static FrameworkElement Create(Rect bounds, Brush fill) {
			double size = Math.Max(0, Math.Min(bounds.Width, bounds.Height) - 2);
			return new Ellipse { Width = size, Height = size, Fill = fill };
		}
	}

	public class BookmarkIndicatorTag : IndicatorTagBase {
		public bool IsEnabled { get; set; } = true;
		public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds) { return IndicatorGlyphs.Create(bounds, Brushes.SteelBlue); }
	}

	public class BookmarkIndicatorTagger : IndicatorTaggerBase<BookmarkIndicatorTag> {
		public BookmarkIndicatorTagger(ICodeDocument document) : base("BookmarkIndicator", null, document, true) { }
	}

	public class BreakpointIndicatorTag : IndicatorClassificationTagBase {
		public override IClassificationType ClassificationType { get { return this.IsEnabled ? DisplayItemClassificationTypes.BreakpointEnabled : DisplayItemClassificationTypes.BreakpointDisabled; } }
		public bool IsEnabled { get; set; } = true;
		public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds) { return IndicatorGlyphs.Create(bounds, Brushes.Firebrick); }
	}

	public class BreakpointIndicatorTagger : IndicatorClassificationTaggerBase<BreakpointIndicatorTag> {
		public BreakpointIndicatorTagger(ICodeDocument document) : base("BreakpointIndicator", null, document, true) { }
	}

	public class CurrentStatementIndicatorTag : IndicatorClassificationTagBase {
		public override IClassificationType ClassificationType { get { return DisplayItemClassificationTypes.CurrentStatement; } }
		public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds) { return IndicatorGlyphs.Create(bounds, Brushes.Gold); }
	}

	public class CurrentStatementIndicatorTagger : IndicatorClassificationTaggerBase<CurrentStatementIndicatorTag> {
		public CurrentStatementIndicatorTagger(ICodeDocument document) : base("CurrentStatementIndicator", null, document, true) { }
	}
}
