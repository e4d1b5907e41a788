/*
 * Specializes the base palette service for tags by giving each palette element the same fixed tag
 * icon and the single search synonym "Tag"; display name and tooltip keep the base class's alias
 * name.
 */
using System.Collections.Generic;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// Class used to provide palette elements for Tag resources.
    /// </summary>
    internal class TagResourceProvidePaletteContentService : DataCommsProvidePaletteContentService
    {
        public override string GetIconPath(ISystemModelContent content)
        {
            // The content argument is ignored, so every tag shares this icon.
            return "/NationalInstruments.DataComms;component/SystemDesigner/SystemDiagram/Design/Images/Palette_Tag_40x40.xml";
        }

        public override IEnumerable<string> GetSynonyms(ISystemModelContent content)
        {
            return new List<string>() { "Tag" };
        }
    }
}
