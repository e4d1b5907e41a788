/*
 * Maps each CompileSpecification to its stored entry id, revision token string and URI string,
 * with every access under one lock on the dictionary. Initialize replaces the whole map from a
 * full table read and sets HasPreLoaded, after which callers can treat a missing key as absent
 * from the database. Insert and Remove keep single entries in step with saves and deletions.
 */
using System.Collections.Generic;

namespace NationalInstruments.Compiler.Database
{
    /// <summary> Cache for semantic cache entry id and revision token string.
    /// Used by the CompiledCodeCacheDatabaseConnection to store previously loaded revision token strings.</summary>
    internal sealed class SemanticCacheEntryIdAndRevisionTokenCache
    {
        internal SemanticCacheEntryIdAndRevisionTokenCache() { }

        internal bool TryGetValue(CompileSpecification compileSpecification,
                               out SemanticCacheEntryIdAndRevisionToken info)
        {
            lock (m_semanticCacheEntryIdAndRevisionTokenInfo)
            {
                return m_semanticCacheEntryIdAndRevisionTokenInfo.TryGetValue(compileSpecification, out info);
            }
        }

        internal void Insert(CompileSpecification compileSpecification,
                          SemanticCacheEntryIdAndRevisionToken info)
        {
            lock (m_semanticCacheEntryIdAndRevisionTokenInfo)
            {
                // Assigning through the indexer overwrites any entry already held for the same
                // specification instead of throwing.
                m_semanticCacheEntryIdAndRevisionTokenInfo[compileSpecification] = info;
            }
        }

        internal void Initialize(Dictionary<CompileSpecification, SemanticCacheEntryIdAndRevisionToken> allEntries)
        {
            lock(m_semanticCacheEntryIdAndRevisionTokenInfo)
            {
                // Clearing first means entries inserted before the preload that are not in
                // allEntries are dropped.
                m_semanticCacheEntryIdAndRevisionTokenInfo.Clear();

                foreach(var pair in allEntries)
                {
                    var compileSpecification = pair.Key;
                    var info = pair.Value;
                    m_semanticCacheEntryIdAndRevisionTokenInfo[compileSpecification] = info;
                }

                m_hasPreLoaded = true;
            }
        }

        internal bool HasPreLoaded
        {
            get
            {
                lock (m_semanticCacheEntryIdAndRevisionTokenInfo)
                {
                    // Read under the same lock, so it is seen together with the map that
                    // Initialize filled.
                    return m_hasPreLoaded;
                }
            }
        }

        internal void Remove(CompileSpecification compileSpecification)
        {
            lock (m_semanticCacheEntryIdAndRevisionTokenInfo)
            {
                // Removing a specification that is not held does nothing.
                m_semanticCacheEntryIdAndRevisionTokenInfo.Remove(compileSpecification);
            }
        }

        private bool m_hasPreLoaded = false;
        private readonly Dictionary<CompileSpecification, SemanticCacheEntryIdAndRevisionToken> m_semanticCacheEntryIdAndRevisionTokenInfo = new Dictionary<CompileSpecification, SemanticCacheEntryIdAndRevisionToken>(); //holds the semantic cache entry id and revision token information per compilable definition.
    }
}
