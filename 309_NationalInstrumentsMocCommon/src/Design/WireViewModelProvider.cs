using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A MEF exported class that provides ViewModels for a limited number of SourceModel.Element's
    /// specific to supporting the Common diagram artifacts that depend on UIModel.
    /// </summary>
    [Weight(0.6)]
    [PartMetadata(PartMetadataConstants.RootContainer, "")]
    [ExportProvideViewModels(typeof(NationalInstruments.Shell.DocumentEditControl), "NationalInstruments.SourceModel.Wire")]
    public class WireViewModelProvider : NationalInstruments.Shell.ViewModelProvider
    {
        /// <summary>
        /// <see cref="ViewModelProvider.AddSupportedModels()"/>
        /// </summary>
        protected override void AddSupportedModels()
        {
            // The weight on this class ranks it against other providers exported for wires; any
            // wire shown in a document edit control gets the common wire view model from here when
            // this provider wins.
            base.AddSupportedModel<Wire>(e => new MocCommonWireViewModel(e));
        }
    }
}
