/*
 * Defines an abstract buildable component subtype whose supported file types come from one fixed
 * list of binding keywords. Subclasses get that list through the SupportedFileTypes override
 * unless they override it again.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A component subtype that contains only native files. Files targeted to non-native targets will be
    /// ignored.
    /// </summary>
    public abstract class NativeBuildableComponentSubtype : BuildableComponentSubtype
    {
        /// <summary>
        /// Built once and shared by every instance of every subclass. The string entries are
        /// converted implicitly to BindingKeyword. A file type is reported as supported only when
        /// its keyword appears here.
        /// </summary>
        private static readonly List<BindingKeyword> _nativeTargetBuildableFileTypes = new List<BindingKeyword>()
        {
            MenuDefinition.ModelDefinitionTypeEnvoyKeyword,
            "NationalInstruments.SourceModel.PaletteDocument",
            "NationalInstruments.InstrumentFramework.AnalogInput",
            "NationalInstruments.InstrumentFramework.AnalogOutput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
            "NationalInstruments.InstrumentFramework.DigitalOutput",
            "NationalInstruments.InstrumentFramework.Dmm",
            "NationalInstruments.InstrumentFramework.Document.Compiler.AggregateTask",
            "NationalInstruments.InstrumentFramework.Scope",
            "NationalInstruments.InstrumentFramework.Vps",
            "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument",
            "NationalInstruments.MocCommon.Modeling.TypeDefinition",
            "NationalInstruments.MScript.TextCodeDocument.SourceModel.MScriptDefinition",
            "SharedResourceCollection",
            "SharedLibrary",
            "FakeDaqResource",
            "DotNetInterface",
            "MatlabDefinition"
        };

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> SupportedFileTypes
        {
            // Every instance returns the same static list object, so all subtypes that keep this
            // override report an identical set.
            get { return _nativeTargetBuildableFileTypes; }
        }
    }
}
