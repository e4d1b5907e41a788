/*
 * Inlines a compatibility VI for one property item, using a terminal info list supplied by the
 * caller instead of one derived from the node.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining
{
    internal class PropertyItemInliningConverter : InlineVIConverter
    {
        #region Fields

        private readonly List<InliningTerminalInfo> _terminalInfos;

        #endregion

        #region Construction

        public PropertyItemInliningConverter(string originalName, MappingTarget compatibilityVITarget, List<InliningTerminalInfo> terminalInfos) 
            : base(originalName, compatibilityVITarget)
        {
            _terminalInfos = terminalInfos;
        }

        #endregion

        #region InlineVIConverter Interface

        /// <summary>
        /// Ignores node and returns the caller's own list, so any later changes the caller makes to
        /// it are seen here.
        /// </summary>
        internal override List<InliningTerminalInfo> GenerateIndexedTerminalInfo(Node node)
        {
            return _terminalInfos;
        }

        #endregion
    }
}
