/*
 * Registers the .ctl file type as one shared part, exported under both the general file-type
 * contract and its own class. It names the type-definition model as the conversion target and
 * builds a CustomControl for each path it is given.
 */
namespace NationalInstruments.Conversion.Classic.VI
{
    using NationalInstruments.Conversion.Classic.FileTypes.Common;
    using NationalInstruments.Conversion.Classic.Runner;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.Shared), Export(typeof(ClassicFileType)), Export(typeof(ClassicCustomControlType))]
    public class ClassicCustomControlType : ConvertibleFileType
    {
        /// <summary>
        /// Selection by extension is the only filter here;
        /// CustomControl.GetConversionEntryConfiguration decides whether a given .ctl actually
        /// converts or aborts.
        /// </summary>
        public override IEnumerable<string> SupportedFileExtensions =>
            ".ctl".ToEnumerable<string>();

        public override NationalInstruments.Core.BindingKeyword NextGenModelDefinitionType =>
            "NationalInstruments.MocCommon.Modeling.TypeDefinition";

        public override NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFile CreateFile(NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Conversion.Classic.LVPath path) =>
            new CustomControl(host, path);
    }
}
