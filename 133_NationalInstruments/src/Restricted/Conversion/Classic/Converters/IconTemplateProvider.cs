using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Written new (the icon converter asks for it, no file declares it): the built-in icon templates, each a merge
    /// script of one icon template layer. The tree holds no template artwork, so each template is an empty layer
    /// under its name (the gray, textless one the converted palette icons are drawn on among them).
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class IconTemplateProvider
    {
        private static readonly string[] _templateNames = { IconTemplateModel.BlankTemplateName, "GrayNoText" };

        [Import]
        public ICompositionHost Host { get; set; }

        public IEnumerable<IconTemplateOption> BuiltInTemplates
        {
            get
            {
                foreach (var name in _templateNames)
                {
                    var template = IconTemplateModel.Create(ElementCreateInfo.ForNew);
                    template.TemplateName = name;
                    yield return new IconTemplateOption(name, MergeScriptBuilder.Create(new Element[] { template }, Host).ToString());
                }
            }
        }
    }

    /// <summary>
    /// A built-in icon template: its name and the merge script that makes its layer.
    /// </summary>
    public class IconTemplateOption
    {
        public IconTemplateOption(string templateName, string mergeScript)
        {
            TemplateName = templateName;
            MergeScript = mergeScript;
        }

        public string TemplateName { get; }

        public string MergeScript { get; }
    }
}
