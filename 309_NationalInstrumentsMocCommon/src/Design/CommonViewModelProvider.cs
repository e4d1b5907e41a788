/*
 * Registers factories that build view models for source-model elements shown in the document edit
 * control, and attaches extra services to each view model after it is created. The constructor
 * maps literal kinds to view model classes by element type and a string name, and maps several
 * other element types by type alone. The OnAnyViewModelCreated override then inspects the model
 * and the new view model. It adds type-definition helpers for data accessors, literals and labels
 * owned by literals, and context palette content for terminals and wires.
 */
using System;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// ViewModelProvider for this extension
	/// </summary>
	[ExportProvideViewModels(typeof(DocumentEditControl))]
	[BindsToKeyword("UserSettings")]
	public class CommonViewModelProvider : ViewModelProvider
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CommonViewModelProvider()
		{
			// This is the only registration keyed on Wireable, and Boolean below is keyed on
			// Literal rather than ILiteralModel, so these two match on a different model type than
			// the other named literals.
			AddSupportedModel<Wireable>("DockedConstantFacade", e => new DockedConstantViewModel(e));
			AddSupportedModel<ILiteralModel>("Enum", e => new EnumLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Ring", e => new RingLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("ComboBox", e => new ComboBoxLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("String", e => new StringLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Numeric", e => new NumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Cluster", e => new ClusterConstantViewModel(e));
			AddSupportedModel<ILiteralModel>("Array", e => new ArrayConstantViewModel(e));
			AddSupportedModel<Literal>("Boolean", e => new BooleanLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Timestamp", e => new TimestampLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("IONameConstant", e => new IONameConstantViewModel(e));
			AddSupportedModel<ILiteralModel>("OpaqueRefnumLiteral", e => new OpaqueRefnumLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("ValueClass", e => new ValueClassLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Path", e => new PathLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Waveform", e => new WaveformLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("DigitalWaveform", e => new DigitalWaveformLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("DigitalTable", e => new DigitalTableLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Variant", e => new VariantLiteralViewModel(e));
			// From here, many named constants share ConstantNumericLiteralViewModel; only the name
			// string separates these registrations, and each builds the same view model class.
			AddSupportedModel<ILiteralModel>("Pi", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Pi/2", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Pi*2", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("1/Pi", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Positive Infinity", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Negative Infinity", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("e", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("1/e", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("ln10", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("ln2", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("lnPi", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Log10e", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Machine Epsilon", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Avogadro Constant", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Planck Constant", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Speed Of Light Constant", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Rydberg Constant", e => new ConstantNumericLiteralViewModel(e));
			// The string constants likewise share ConstantStringLiteralViewModel, separated only
			// by their names.
			AddSupportedModel<ILiteralModel>("Empty String Constant", e => new ConstantStringLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Carriage Return Constant", e => new ConstantStringLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Tab Constant", e => new ConstantStringLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Line Feed Constant", e => new ConstantStringLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Space Constant", e => new ConstantStringLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("End of Line Constant", e => new ConstantStringLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Molar Gas Constant", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Elementary Charge Constant", e => new ConstantNumericLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("Gravitational Constant", e => new ConstantNumericLiteralViewModel(e));
			// The not-a-refnum constant gets its own generic refnum view model instead of the
			// opaque refnum one used for the reference kinds below.
			AddSupportedModel<ILiteralModel>("Not A Refnum Constant", e => new ConstantGenericRefnumLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("ColorBox", e => new ColorBoxLiteralViewModel(e));
			// Both data value reference kinds reuse OpaqueRefnumLiteralViewModel, the same class
			// as the "OpaqueRefnumLiteral" registration above.
			AddSupportedModel<ILiteralModel>("Data Value Reference", e => new OpaqueRefnumLiteralViewModel(e));
			AddSupportedModel<ILiteralModel>("External Data Value Reference", e => new OpaqueRefnumLiteralViewModel(e));
			// These registrations give no name string and are matched by element type alone.
			AddSupportedModel<PlaceholderNode>(e => new PlaceholderNodeViewModel(e));
			AddSupportedModel<Breakpoint>(e => new BreakpointViewModel(e));
			AddSupportedModel<Probe>(e => new ProbeViewModel(e));
			AddSupportedModel<Wire>(e => new MocCommonWireViewModel(e));
			AddSupportedModel<DataAccessor>(e => new DataAccessorEditor(e));
			AddSupportedModel<ControlDefinitionPanel>(e => new ControlDefinitionPanelViewModel(e));
			// The enum, ring and combo box info types all map to the same
			// SelectorLiteralInfoViewModel.
			AddSupportedModel<EnumConstantInfo>(e => new SelectorLiteralInfoViewModel(e));
			AddSupportedModel<RingConstantInfo>(e => new SelectorLiteralInfoViewModel(e));
			AddSupportedModel<ComboBoxConstantInfo>(e => new SelectorLiteralInfoViewModel(e));
		}

		/// <summary>
		/// Handler for AnyViewModelCreated event.
		/// </summary>
		/// <param name="model">The parent model.</param>
		/// <param name="viewModel">The corresponding view model.</param>
		public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
		{
			// The base handling runs before any of the services below are attached.
			base.OnAnyViewModelCreated(model, viewModel);

			// A data accessor editor gets the shared ArrayModelProvider instance plus a
			// type-definition helper built from both the model and the view model.
			if (viewModel is DataAccessorEditor)
			{
				viewModel.AttachService(ArrayModelProvider.Instance);
				viewModel.AttachService(new TypeDefinitionDataAccessorViewModel(model, viewModel));
			}

			// These checks are separate if statements, so one view model can collect several
			// services when more than one condition matches.
			if (model is Literal)
			{
				viewModel.AttachService(new TypeDefinitionLiteralViewModel(model, viewModel));
			}

			// Only labels whose owner is a Literal get this helper; any other diagram label is
			// passed over here.
			if (model is DiagramLabel label && label.Owner is Literal)
			{
				viewModel.AttachService(new TypeDefinitionLabelViewModel(model, viewModel));
			}

			// The control type-definition helper is attached only while
			// GlobalTestingState.IsInTestCode is true; outside that state this whole block is
			// skipped.
			if (GlobalTestingState.IsInTestCode)
			{
				// EditControl is checked for null before it is dereferenced, and the document's
				// edit control info must be a ControlDefinitionDocumentEditControlInfo for the
				// helper to be added.
				if (viewModel is IUIViewModel uiViewModel &&
					viewModel.EditControl != null &&
					viewModel.EditControl.DocumentEditControlViewModel.Info is ControlDefinitionDocumentEditControlInfo)
				{
					viewModel.AttachService(new TypeDefinitionControlViewModel(model, uiViewModel));
				}
			}

			// Terminal and wire are joined by else-if, so each view model gets at most one context
			// palette provider, and the terminal check wins if both types match.
			if (viewModel is TerminalViewModel terminalViewModel)
			{
				viewModel.AttachService(new TerminalContextPaletteContentProvider(terminalViewModel));
			}
			else if (viewModel is WireViewModel wireViewModel)
			{
				// The wire view model is handed over as a lambda returning the captured instance,
				// together with its data type read at this moment and the edit control.
				viewModel.AttachService(new WireSegmentContextPaletteContentProvider(() => wireViewModel, wireViewModel.DataType, viewModel.EditControl));
			}
		}
	}
}
