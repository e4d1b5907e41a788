using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy service giving the merge scripts of its item: what is merged into a document when the item is dropped
    /// from a palette or pasted, one script per palette and clipboard format.
    /// </summary>
    public interface IProvideMergeScriptData
    {
        /// <summary>Gets all the merge scripts of the item.</summary>
        IEnumerable<MergeScriptData> MergeScriptData { get; }

        /// <summary>Gets the merge scripts of the item that match a filter.</summary>
        /// <param name="filter">The palette and clipboard format asked for.</param>
        /// <returns>The matching scripts.</returns>
        Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter);
    }

    /// <summary>
    /// What a merge script is asked for.
    /// </summary>
    public interface IMergeScriptFilter
    {
        /// <summary>Gets the identifier of the palette the script is for, or null for any.</summary>
        string PaletteIdentifier { get; }

        /// <summary>Gets the clipboard format of the document the script is merged into, or null for any.</summary>
        string ClipboardDataFormat { get; }

        /// <summary>Gets whether the script may not carry cookies (data of this session that a saved palette would
        /// keep stale).</summary>
        bool ProhibitCookies { get; }
    }

    /// <summary>
    /// A merge script filter.
    /// </summary>
    public class MergeScriptFilter : IMergeScriptFilter
    {
        /// <summary>Initializes a new instance of the <see cref="MergeScriptFilter"/> class.</summary>
        /// <param name="paletteIdentifier">The identifier of the palette the script is for, or null for any.</param>
        /// <param name="clipboardDataFormat">The clipboard format asked for, or null for any.</param>
        /// <param name="prohibitCookies">Whether the script may not carry cookies.</param>
        public MergeScriptFilter(string paletteIdentifier, string clipboardDataFormat, bool prohibitCookies)
        {
            PaletteIdentifier = paletteIdentifier;
            ClipboardDataFormat = clipboardDataFormat;
            ProhibitCookies = prohibitCookies;
        }

        /// <inheritdoc />
        public string PaletteIdentifier { get; }

        /// <inheritdoc />
        public string ClipboardDataFormat { get; }

        /// <inheritdoc />
        public bool ProhibitCookies { get; }
    }

    /// <summary>
    /// A merge script of an item, with the palette and clipboard format it is for. The text may be made on first use.
    /// </summary>
    public class MergeScriptData
    {
        private readonly Lazy<string> _mergeText;

        /// <summary>Initializes a new instance of the <see cref="MergeScriptData"/> class.</summary>
        /// <param name="mergeText">The script.</param>
        /// <param name="clipboardDataFormat">The clipboard format of the documents it merges into.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it is for.</param>
        public MergeScriptData(string mergeText, string clipboardDataFormat, string paletteIdentifier)
            : this(() => mergeText, clipboardDataFormat, paletteIdentifier)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="MergeScriptData"/> class for no palette (a drag or a
        /// paste between documents).</summary>
        /// <param name="mergeText">The script.</param>
        /// <param name="clipboardDataFormat">The clipboard format of the documents it merges into.</param>
        public MergeScriptData(string mergeText, string clipboardDataFormat)
            : this(mergeText, clipboardDataFormat, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="MergeScriptData"/> class whose script is made when
        /// first read.</summary>
        /// <param name="createMergeText">Makes the script.</param>
        /// <param name="clipboardDataFormat">The clipboard format of the documents it merges into.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it is for.</param>
        public MergeScriptData(Func<string> createMergeText, string clipboardDataFormat, string paletteIdentifier)
        {
            _mergeText = new Lazy<string>(createMergeText);
            ClipboardDataFormat = clipboardDataFormat;
            PaletteIdentifier = paletteIdentifier;
        }

        /// <summary>Gets the script.</summary>
        public string MergeText => _mergeText.Value;

        /// <summary>Gets the clipboard format of the documents it merges into.</summary>
        public string ClipboardDataFormat { get; }

        /// <summary>Gets the identifier of the palette it is for.</summary>
        public string PaletteIdentifier { get; }

        /// <summary>Gets whether the script is for what a filter asks (a filter's empty palette or format
        /// matches any).</summary>
        /// <param name="filter">The filter.</param>
        /// <returns>Whether it matches.</returns>
        public bool Matches(IMergeScriptFilter filter)
        {
            return (string.IsNullOrEmpty(filter.PaletteIdentifier) || filter.PaletteIdentifier == PaletteIdentifier)
                && (string.IsNullOrEmpty(filter.ClipboardDataFormat) || filter.ClipboardDataFormat == ClipboardDataFormat);
        }
    }

    /// <summary>
    /// Helpers of the merge script services.
    /// </summary>
    public static partial class ProvideMergeScriptDataHelpers
    {
        /// <summary>Gets the scripts that match a filter.</summary>
        /// <param name="mergeScriptData">The scripts.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>The matching scripts.</returns>
        public static Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(this IEnumerable<MergeScriptData> mergeScriptData, IMergeScriptFilter filter)
        {
            return Task.FromResult<IEnumerable<MergeScriptData>>(mergeScriptData.Where(data => data.Matches(filter)).ToList());
        }

        /// <summary>Gets the merge data key under which a script carries the localizable name of a terminal of a node it
        /// holds (351's VI merge script names its method call's terminals so).</summary>
        /// <param name="terminalIdentifier">The terminal's identifier.</param>
        /// <returns>The key.</returns>
        public static string GetLocalizableTerminalNameMergeDataKey(string terminalIdentifier)
        {
            return "LocalizableTerminalName." + terminalIdentifier;
        }
    }
}
