using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// Generates the numeric identifiers the panel runtime knows the content of a panel by: each content gets one the
    /// first time it is asked for, and keeps it.
    /// </summary>
    public class PanelIdGeneratorForRuntime
    {
        private readonly Dictionary<ContentId, uint> _idsByContent = new Dictionary<ContentId, uint>();
        private readonly Dictionary<uint, ContentId> _contentByIds = new Dictionary<uint, ContentId>();
        private uint _lastId;

        /// <summary>
        /// Gets the runtime identifier of a content, creating it when the content has none yet.
        /// </summary>
        /// <param name="contentId">The content's identifier.</param>
        /// <returns>The runtime identifier (1 and up).</returns>
        public uint CreateOrGetIdForContent(ContentId contentId)
        {
            lock (_idsByContent)
            {
                uint id;
                if (!_idsByContent.TryGetValue(contentId, out id))
                {
                    id = ++_lastId;
                    _idsByContent.Add(contentId, id);
                    _contentByIds.Add(id, contentId);
                }
                return id;
            }
        }

        /// <summary>
        /// Makes a copy that holds the same contents and identifiers and the same last identifier, so identifiers made
        /// afterwards on either copy don't collide with the copied ones (351's DFIR builder keeps the ids the compiler invalidates).
        /// </summary>
        /// <returns>The copy.</returns>
        public PanelIdGeneratorForRuntime Clone()
        {
            var clone = new PanelIdGeneratorForRuntime();
            lock (_idsByContent)
            {
                foreach (var pair in _idsByContent)
                {
                    clone._idsByContent.Add(pair.Key, pair.Value);
                    clone._contentByIds.Add(pair.Value, pair.Key);
                }
                clone._lastId = _lastId;
            }
            return clone;
        }

        /// <summary>
        /// Gets the content a runtime identifier was created for.
        /// </summary>
        /// <param name="runtimeId">The runtime identifier.</param>
        /// <param name="contentId">The content's identifier.</param>
        /// <returns>Whether the identifier was created by this generator.</returns>
        public bool TryGetContentIdFromRuntimeId(uint runtimeId, out ContentId contentId)
        {
            lock (_idsByContent)
            {
                return _contentByIds.TryGetValue(runtimeId, out contentId);
            }
        }

        /// <summary>
        /// Gets the content a runtime identifier was created for.
        /// </summary>
        /// <param name="runtimeId">The runtime identifier.</param>
        /// <returns>The content's identifier; the default identifier, which names no content, when this generator did not
        /// create the runtime identifier.</returns>
        public ContentId GetContentIdFromRuntimeId(uint runtimeId)
        {
            TryGetContentIdFromRuntimeId(runtimeId, out var contentId);
            return contentId;
        }
    }
}
