using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the copy of a selection into a merge script, as 351's disable and event structures duplicate a
    // frame: the frame's contents are copied, and the wires' ends that are wired to the structure's border nodes (the
    // connected contents, which are not copied) are recorded, so the merge into the new frame can wire them to the
    // border nodes' terminals there.
    public partial class ElementSelection
    {
        /// <summary>The merge data key under which <see cref="Copy"/> records the wire ends wired to the connected contents.</summary>
        public const string ConnectedContentKey = "ConnectedContent";

        /// <summary>
        /// Gets or sets whether the bounds of view elements that are not on the root diagram are used. The copy here
        /// reads the elements' model bounds (the connected contents carry theirs), so it takes the same path either way.
        /// </summary>
        public bool ForceViewElementBoundsNonRoot { get; set; }

        /// <summary>
        /// Writes the selected elements as a merge script (UTF-8) to a stream, with the given merge data and, under
        /// <see cref="ConnectedContentKey"/>, each end of a selected wire that is wired to a terminal of one of the
        /// connected contents: "wire id/end index=content id:terminal identifier", separated by ';'.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="mergeData">The merge data.</param>
        /// <param name="connectedContents">The contents outside the selection whose wiring is kept.</param>
        /// <param name="host">The composition host of the elements.</param>
        public void Copy(Stream stream, Dictionary<string, string> mergeData, IEnumerable<SelectedContentInfo> connectedContents, ICompositionHost host)
        {
            var builder = new MergeScriptBuilder(host);
            foreach (var data in mergeData ?? new Dictionary<string, string>())
            {
                builder.AddData(data.Key, data.Value);
            }
            builder.AddElements(SelectedElements);
            var contents = new HashSet<Content>((connectedContents ?? Enumerable.Empty<SelectedContentInfo>()).Select(info => info.Content).Where(content => content != null));
            var entries = new List<string>();
            foreach (var wire in SelectedElements.OfType<Wire>())
            {
                var ends = wire.Terminals.ToList();
                for (int i = 0; i < ends.Count; ++i)
                {
                    var terminal = ends[i].ConnectedTerminal;
                    var content = terminal?.GetSelfAndAncestors().OfType<Content>().FirstOrDefault(contents.Contains);
                    if (content != null)
                    {
                        entries.Add(string.Format(CultureInfo.InvariantCulture, "{0}/{1}={2}:{3}", wire.Identifier.ToParsableString(), i, content.Identifier.ToParsableString(), terminal.TerminalIdentifier));
                    }
                }
            }
            if (entries.Count > 0)
            {
                builder.AddData(ConnectedContentKey, string.Join(";", entries));
            }
            var bytes = Encoding.UTF8.GetBytes(builder.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Gets the objects of the last copy (<see cref="CopyMergeScript"/>) that its merge script could not hold and that
        /// travel beside it. This copy writes every selected element into the script, so it leaves none.
        /// </summary>
        public List<object> Cookies { get; } = new List<object>();

        /// <summary>Writes the selected elements as a merge script (<see cref="Copy"/>, with no merge data).</summary>
        /// <param name="host">The composition host of the elements.</param>
        /// <param name="prohibitCookies">Whether the copy may leave no <see cref="Cookies"/> (it leaves none either way).</param>
        /// <returns>The merge script.</returns>
        public string CopyMergeScript(ICompositionHost host, bool prohibitCookies)
        {
            Cookies.Clear();
            using (var stream = new MemoryStream())
            {
                Copy(stream, null, null, host);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>Reads the wire ends a copy recorded as wired to its connected contents (<see cref="Copy"/>).</summary>
        /// <param name="script">The merge script.</param>
        /// <returns>The recorded wire ends.</returns>
        public static IEnumerable<CopiedWireEndConnection> GetConnectedContent(MergeScript script)
        {
            string text;
            if (script == null || !script.MergeData.TryGetValue(ConnectedContentKey, out text))
            {
                yield break;
            }
            foreach (var entry in text.Split(';'))
            {
                var equals = entry.IndexOf('=');
                var slash = entry.IndexOf('/');
                var colon = entry.IndexOf(':', equals + 1);
                ContentId wireId, contentId;
                int endIndex;
                if (slash < 0 || equals < slash || colon < equals
                    || !ContentId.TryParse(entry.Substring(0, slash), out wireId)
                    || !int.TryParse(entry.Substring(slash + 1, equals - slash - 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out endIndex)
                    || !ContentId.TryParse(entry.Substring(equals + 1, colon - equals - 1), out contentId))
                {
                    continue;
                }
                yield return new CopiedWireEndConnection(wireId, endIndex, contentId, entry.Substring(colon + 1));
            }
        }
    }

    /// <summary>A content outside a copied selection whose wiring to the selection is kept, with its bounds.</summary>
    public sealed class SelectedContentInfo
    {
        /// <summary>Initializes a new instance of the <see cref="SelectedContentInfo"/> class.</summary>
        /// <param name="content">The content.</param>
        /// <param name="bounds">Its bounds.</param>
        public SelectedContentInfo(Content content, SMRect bounds)
        {
            Content = content;
            Bounds = bounds;
        }

        /// <summary>Gets the content.</summary>
        public Content Content { get; }

        /// <summary>Gets its bounds.</summary>
        public SMRect Bounds { get; }
    }

    /// <summary>
    /// A copied wire's end that was wired to a terminal of a connected content: the wire (by the identifier it had when
    /// copied; <see cref="MergeScriptResolver.OldToNewIds"/> gives the merged one), the index of the end among the wire's
    /// terminals, the content and the terminal's identifier.
    /// </summary>
    public sealed class CopiedWireEndConnection
    {
        /// <summary>Initializes a new instance of the <see cref="CopiedWireEndConnection"/> class.</summary>
        /// <param name="wireId">The wire's identifier when copied.</param>
        /// <param name="wireEndIndex">The index of the end among the wire's terminals.</param>
        /// <param name="contentId">The connected content's identifier.</param>
        /// <param name="terminalIdentifier">The identifier of the content's terminal the end was wired to.</param>
        public CopiedWireEndConnection(ContentId wireId, int wireEndIndex, ContentId contentId, string terminalIdentifier)
        {
            WireId = wireId;
            WireEndIndex = wireEndIndex;
            ContentId = contentId;
            TerminalIdentifier = terminalIdentifier;
        }

        /// <summary>Gets the wire's identifier when copied.</summary>
        public ContentId WireId { get; }

        /// <summary>Gets the index of the end among the wire's terminals.</summary>
        public int WireEndIndex { get; }

        /// <summary>Gets the connected content's identifier.</summary>
        public ContentId ContentId { get; }

        /// <summary>Gets the identifier of the content's terminal the end was wired to.</summary>
        public string TerminalIdentifier { get; }
    }
}
