/*
 * Turns the semantic ranges in the owner's latest parse data into classification tags for the
 * editor. Each requested range is translated into the snapshot that was parsed, the intersecting
 * semantic ranges are looked up there, and each is translated back to the requested snapshot with
 * its classification. A parse-data change on the document invalidates the whole current snapshot
 * so the editor asks for tags again. TagsProcessed is raised only after a full enumeration that
 * got past the early exits; closing removes the parse-data subscription.
 */
using System;
using System.Collections.Generic;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text
{
/// <summary>
/// A tagger implementation that updates from <see cref="ITextCodeParseData"/>.
/// </summary>
internal class SemanticTagger : TaggerBase<IClassificationTag>
{
    /// <summary>
    /// The semantic tagger key.
    /// </summary>
    internal const string SemanticTaggerKey = "SemanticTagger";

    /// <summary>
    /// Places this tagger before the tagger keyed "Token".
    /// </summary>
    private static readonly Ordering[] _semanticTaggerOrderings = new Ordering[]
    {
        new Ordering("Token", OrderPlacement.Before),
    };

    private readonly ITextCodeContentDocumentProvider _documentOwner;

    internal SemanticTagger(ITextCodeContentDocumentProvider documentOwner)
        : base(SemanticTaggerKey, _semanticTaggerOrderings, documentOwner.TextCodeContentDocument.EditorDocument, true)
    {
        _documentOwner = documentOwner;
        // Must be removed in OnClosed, or the document's event keeps this tagger reachable.
        Document.ParseDataChanged += OnParseDataChanged;
    }

    public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
    {
        // without semantic ranges there is nothing to tag
        var parseData = _documentOwner.ParseData;
        // Missing parse data, result, ranges or snapshot yields no tags and skips TagsProcessed.
        if (parseData?.ParseResult?.SemanticRanges == null || parseData.Snapshot == null)
        {
            yield break;
        }

        // An empty request also ends without raising TagsProcessed.
        if (snapshotRanges.Count == 0)
        {
            yield break;
        }

        foreach (var snapshotRange in snapshotRanges)
        {
            // Skips only this range. Remaining ranges are still tagged, and TagsProcessed is
            // still raised.
            if (snapshotRange.IsZeroLength
                || parseData.Snapshot.Document != snapshotRange.Snapshot.Document)
            {
                continue;
            }

            var snapshot = parseData.Snapshot;
            var semanticRanges = parseData.ParseResult.SemanticRanges;
            // Semantic offsets refer to the parsed snapshot, so the request is mapped there first;
            // e.g. after 3 characters are inserted at offset 0, range 10–20 maps back to 7–17.
            var translatedSnapshotRange = snapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default);
            foreach (var textCodeSemanticRange in semanticRanges.IntersectingRanges(translatedSnapshotRange.StartOffset, translatedSnapshotRange.EndOffset))
            {
                var semanticRange = new TextSnapshotRange(snapshot, textCodeSemanticRange.StartOffset, textCodeSemanticRange.EndOffset);
                // Inclusive tracking on both ends keeps text inserted at either edge of the mapped
                // range inside it.
                var semanticSnapshotRange = semanticRange.TranslateTo(snapshotRange.Snapshot, TextRangeTrackingModes.InclusiveInclusive);
                var classification = textCodeSemanticRange.TokenClassification.Classification;
                yield return new TagSnapshotRange<IClassificationTag>(semanticSnapshotRange, new ClassificationTag(classification));
            }
        }
        // Runs only if the caller enumerates every tag; stopping early skips it.
        OnTagsProcessed();
    }

    private void OnParseDataChanged(object sender, ParseDataPropertyChangedEventArgs e)
    {
        // New parse data can reclassify any text, so the whole current snapshot is marked changed.
        OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
    }

    protected override void OnClosed()
    {
        // Unsubscribes before the base close runs.
        Document.ParseDataChanged -= OnParseDataChanged;
        base.OnClosed();
    }

    internal event EventHandler TagsProcessed;

    private void OnTagsProcessed()
    {
        TagsProcessed?.Invoke(this, EventArgs.Empty);
    }
}
}
