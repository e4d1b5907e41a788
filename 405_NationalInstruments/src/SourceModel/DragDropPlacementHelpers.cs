using System;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the placeholder scripts that the merge-script data services of 318, 351 and
    // 381 give for a document that isn't loaded.

    /// <summary>
    /// Helpers for dropping content whose document isn't loaded yet.
    /// </summary>
    public static class DragDropPlacementHelpers
    {
        /// <summary>
        /// Creates the merge script of a placeholder that stands for the content of an envoy whose document isn't loaded:
        /// once dropped, the placeholder depends on the envoy by name and is replaced by the envoy's content of the
        /// clipboard format when the document loads (<see cref="DragDropPlaceholderModel"/>, <see cref="DragDropPlaceholderVisualModel"/>).
        /// </summary>
        /// <typeparam name="T">The placeholder's type.</typeparam>
        /// <param name="host">The composition host.</param>
        /// <param name="clipboardDataFormat">The clipboard format of the content that replaces the placeholder.</param>
        /// <param name="paletteIdentifier">The palette the content is dropped from (the placeholder keeps none).</param>
        /// <param name="envoy">The envoy the content comes from.</param>
        /// <param name="createPlaceholder">Creates the placeholder.</param>
        /// <returns>The merge script.</returns>
        public static string CreatePlaceholderMergeScriptForUnloadedDocument<T>(
            ICompositionHost host,
            string clipboardDataFormat,
            string paletteIdentifier,
            Envoy envoy,
            Func<T> createPlaceholder)
            where T : Element, IDragDropPlaceholderModel
        {
            T placeholder = createPlaceholder();
            placeholder.OriginatingEnvoyName = envoy.MakeRelativeDependencyName();
            switch (placeholder)
            {
                case DragDropPlaceholderModel node:
                    node.ClipboardDataFormat = clipboardDataFormat;
                    break;
                case DragDropPlaceholderVisualModel visual:
                    visual.ClipboardDataFormat = clipboardDataFormat;
                    break;
            }
            var builder = new MergeScriptBuilder(host, MergeScriptType.Transient, useWeakCookies: true);
            builder.AddElement(new MergeElementInfo(placeholder));
            return builder.CreateResult().Script;
        }
    }
}
