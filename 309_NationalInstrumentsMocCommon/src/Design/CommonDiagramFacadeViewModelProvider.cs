/*
 * Registers a table of view model factories for diagram facade elements and adds extra services to
 * view models as they are created. AddSupportedModels pairs a model type and a string key with a
 * lambda that builds the matching view model; most entries key ILiteralModel.
 * OnAnyViewModelCreated runs after the base class handles each new view model. It then tests the
 * model and view model types and attaches type definition, array and context palette services.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides ViewModels for commonly used DiagramFacade elements from MocCommon.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(DocumentEditControl), "FacadeViewModelProvider")]
    public class CommonDiagramFacadeViewModelProvider : ViewModelProvider
    {
        /// <inheritdoc cref="ViewModelProvider" />
        protected override void AddSupportedModels() 
        {
            // This one entry keys Wireable rather than ILiteralModel, so the docked constant
            // facade factory receives a Wireable element.
            AddSupportedModel<Wireable>("DockedConstantFacade", e => new DockedConstantViewModel(e));
            // Each factory lambda is called with the element and builds a new view model for it.
            // The string key is the only thing that tells these ILiteralModel entries apart.
            AddSupportedModel<ILiteralModel>("Enum", e => new EnumLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Ring", e => new RingLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("ComboBox", e => new ComboBoxLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("String", e => new StringLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Numeric", e => new NumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Cluster", e => new ClusterConstantViewModel(e));
            AddSupportedModel<ILiteralModel>("Array", e => new ArrayConstantViewModel(e));
            // Boolean is keyed on the concrete Literal type. Every other literal entry here uses
            // the ILiteralModel interface.
            AddSupportedModel<Literal>("Boolean", e => new BooleanLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Timestamp", e => new TimestampLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("IONameConstant", e => new IONameConstantViewModel(e));
            // OpaqueRefnumLiteralViewModel is reused further down for both data value reference
            // keys, so those three keys share one view model type.
            AddSupportedModel<ILiteralModel>("OpaqueRefnumLiteral", e => new OpaqueRefnumLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("ValueClass", e => new ValueClassLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Path", e => new PathLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Waveform", e => new WaveformLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("DigitalWaveform", e => new DigitalWaveformLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("DigitalTable", e => new DigitalTableLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Variant", e => new VariantLiteralViewModel(e));
            // This key and the other named numeric constants, such as "e", "ln2" and "Planck
            // Constant", all build FixedNumericLiteralViewModel. Only their key differs, so a new
            // fixed numeric constant needs just another line of this form.
            AddSupportedModel<ILiteralModel>("Pi", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Pi/2", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Pi*2", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("1/Pi", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Positive Infinity", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Negative Infinity", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("e", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("1/e", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("ln10", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("ln2", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("lnPi", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Log10e", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Machine Epsilon", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Avogadro Constant", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Planck Constant", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Speed Of Light Constant", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Rydberg Constant", e => new FixedNumericLiteralViewModel(e));
            // The string constant keys all build FixedStringLiteralViewModel. This one and the
            // carriage return, tab, line feed, space and end of line entries follow the same
            // one-line pattern.
            AddSupportedModel<ILiteralModel>("Empty String Constant", e => new FixedStringLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Carriage Return Constant", e => new FixedStringLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Tab Constant", e => new FixedStringLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Line Feed Constant", e => new FixedStringLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Space Constant", e => new FixedStringLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("End of Line Constant", e => new FixedStringLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Molar Gas Constant", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Elementary Charge Constant", e => new FixedNumericLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Gravitational Constant", e => new FixedNumericLiteralViewModel(e));
            // Not A Refnum Constant gets its own ConstantGenericRefnumLiteralViewModel rather than
            // the opaque refnum view model used by the other refnum keys.
            AddSupportedModel<ILiteralModel>("Not A Refnum Constant", e => new ConstantGenericRefnumLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("ColorBox", e => new ColorBoxLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("Data Value Reference", e => new OpaqueRefnumLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("External Data Value Reference", e => new OpaqueRefnumLiteralViewModel(e));
        }

        /// <inheritdoc />
        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
            // The base handling runs first, so the services below are attached after whatever the
            // base class sets up.
            base.OnAnyViewModelCreated(model, viewModel);

            // The checks on this line and the next two are independent ifs, so one view model can
            // receive services from more than one of them. For example, a data accessor editor
            // whose model is also a Literal gets three services.
            if (viewModel is DataAccessorEditor dataAccessorEditorViewModel)
            {
                // The same ArrayModelProvider.Instance object is attached to every data accessor
                // editor, while the type definition service below is created new for each view
                // model.
                dataAccessorEditorViewModel.AttachService(ArrayModelProvider.Instance);
                dataAccessorEditorViewModel.AttachService(new TypeDefinitionDataAccessorViewModel(model, viewModel));
            }

            // The test is on the model, not the view model, so any view model created for a
            // Literal element gets the type definition literal service.
            if (model is Literal literalModel)
            {
                viewModel.AttachService(new TypeDefinitionLiteralViewModel(model, viewModel));
            }

            // Both conditions must hold: a DiagramLabel whose Owner is not a Literal gets nothing
            // here.
            if (model is DiagramLabel diagramLabelModel && diagramLabelModel.Owner is Literal) // if this label is with a literal
            {
                viewModel.AttachService(new TypeDefinitionLabelViewModel(model, viewModel));
            }

            // Terminal and wire handling are exclusive: a view model gets at most one of the two
            // context palette providers.
            if (viewModel is TerminalViewModel terminalViewModel)
            {
                terminalViewModel.AttachService(new TerminalContextPaletteContentProvider(terminalViewModel));
            }
            else if (viewModel is WireViewModel wireViewModel)
            {
                // The view model is handed over as a lambda that returns it. DataType and
                // EditControl are read once, at the moment the view model is created, and passed
                // in as values.
                wireViewModel.AttachService(new WireSegmentContextPaletteContentProvider(
                    () => wireViewModel,
                    wireViewModel.DataType,
                    viewModel.EditControl));
            }
        }
    }
}
