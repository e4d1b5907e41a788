using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using BindingKeyword = NationalInstruments.Core.BindingKeyword;
using IconConverter = NationalInstruments.Restricted.Conversion.Classic.Converters.IconConverter;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converter which converts a .ctl file to a typedef.  Converts the control into an
    /// underlying type and assigns the control's icon to the typedef.
    /// </summary>
    public class CustomControlConverter : DefinitionGeneratingConverter, ISignatureDefinitionConverter
    {
        /// <summary>
        /// Shared by all three transactions and the log calls; taken from the entry once so every
        /// message lands in the same log.
        /// </summary>
        private readonly IMessageLog _errorLog;
        /// <summary>
        /// Set only when the underlying type converted cleanly; the after-linker pass returns early
        /// while it is false.
        /// </summary>
        private bool _underlyingTypeConvertedSuccessfully = false;
        private GTypeDefinition _typeDefinition;
        /// <summary>
        /// Null when the control has no underlying type, because OnAddedToProject only creates it
        /// in that case.
        /// </summary>
        private BasicObjectConversionContext _conversionContext;
        private NextGenDefinition _nextGenTypeDefinition;

        /// <summary>
        /// Creates a new CustomControlConverter.
        /// </summary>
        public CustomControlConverter(ICompositionHost host, ConversionEntry entry)
            : base(host, entry)
        {
            _errorLog = entry.ErrorLog;
        }

        /// <inheritdoc />
        public override void OnAddedToProject()
        {
            base.OnAddedToProject();
            // Keeps a definition that is already assigned, so a second call does not replace the
            // one the context was built around.
            _typeDefinition = _typeDefinition ?? GetDefinition<GTypeDefinition>();

            var customControl = (CustomControl) ClassicFile;

            // The typedef needs to know the root control and the root definition in order for value conversion to work.
            // We create those here. Do this in OnAddedToProject as we need the NextGenDefinition in the actionsToBeReadyForLinker.
            if (customControl.UnderlyingType != null)
            {
                // Must exist before the linker runs, since the before- and after-linker passes
                // both reach the definition through this wrapper and the context below.
                _nextGenTypeDefinition = new NextGenDefinition(_typeDefinition, Host);
                // The positioner lays controls out in two columns with a value of 200.
                _conversionContext = new BasicObjectConversionContext(Host, ConversionEntry.PrimaryPackage.Project,
                        customControl.OriginatingVIForContent, _nextGenTypeDefinition, this, null, null, new TwoColumnControlPositioner(200f), null);
            }
        }

        /// <summary>
        /// Converts the CustomControl definition before linker updates.
        /// </summary>
        public async Task ConvertSignatureDefinitionBeforeLinkerUpdates()
        {
            var classicControl = (CustomControl)ClassicFile;

            // A control with a front panel controller converts its type from the display;
            // otherwise the full-resolution conversion is used, and with neither the type is left
            // unset and only the icon is converted.
            if (classicControl.FrontPanelController != null)
            {
                // Convert the control's underlying type
                if (!classicControl.ContainsMultipleFrontPanelControllers)
                {
                    // Uses the context built in OnAddedToProject, so that method must have run
                    // with a non-null underlying type first.
                    TypeConversionResult conversionResult =
                        await
                            _conversionContext.ValueConversionContext.ConvertTypeAsync(
                                classicControl.FrontPanelController.DataDisplay);
                    await SetTypedefUnderlyingTypeAsync(conversionResult);
                }
                else
                {
                    // Several front panel controllers are not converted; only a message is logged,
                    // and the typedef keeps no underlying type.
                    _errorLog.LogMessage(
                        ConversionMessageFactory.TypeDefinitionWithMultipleControlsNotSupported(
                            LVPathHelper.GetFileName(ClassicFile.Path)));
                }
            }
            else if (classicControl.UnderlyingTypeFullResolutionConversion != null)
            {
                TypeConversionResult conversionResult =
                    await
                        classicControl.UnderlyingTypeFullResolutionConversion.ConvertTypeAsync(
                            ConversionEntry);
                await SetTypedefUnderlyingTypeAsync(conversionResult);
            }

            // Convert the typedef icon
            if (classicControl.Icon != null)
            {
                // Each edit runs in its own committed transaction; a transaction disposed before
                // Commit leaves its edit unapplied.
                using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_typeDefinition.TransactionManager, "Set typedef icon"))
                {
                    // The icon is converted at a fixed 40 by 40 size.
                    IconConverter.ConvertTypeDefinitionIcon(_typeDefinition, Host, classicControl.Icon,
                                                            new Size(40, 40));
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        protected override Task ConvertInternalAsync()
        {
            // All the work happens in the two signature-definition passes around the linker
            // updates, so the ordinary conversion step has nothing to do.
            return AsyncHelpers.CompletedTask;
        }

        private async Task SetTypedefUnderlyingTypeAsync(TypeConversionResult typeConversionResult)
        {
            // Assign the converted underlying type to the typedef
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_typeDefinition.TransactionManager, "Set typedef data type"))
            {
                // The type is assigned even when conversion failed, so the default control below
                // is built from whatever partial type was returned.
                _typeDefinition.UnderlyingType = typeConversionResult.ConvertedType;
                transaction.Commit();
            }

            // If the type conversion was unsuccessful, log the error and create a default control definition 
            if (!typeConversionResult.Success)
            {
                _errorLog.LogMessage(
                    ConversionMessageFactory.TypeDefinitionTypeUnsupported(LVPathHelper.GetFileName(ClassicFile.Path)));

                ConversionEventSource.Log.ErrorOccurredInTypeConverter(ClassicFile.Path,
                                                                       typeConversionResult.Errors);

                // Create the control definition for the unsupported type
                using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_typeDefinition.TransactionManager, "Create default control definition"))
                {
                    // On failure the layout is never converted from the classic control, so a
                    // default control definition is generated here instead.
                    _typeDefinition.DefaultControl.CreateControlDefinitionForType(_typeDefinition.UnderlyingType, _errorLog);
                    transaction.Commit();
                }
            }
            else
            {
                _underlyingTypeConvertedSuccessfully = true;
            }

            // Runs on both the success and the failure path, so the later steps see the edits in
            // every linked context.
            await SynchronizeEditsAcrossLinkedContextsAsync();
        }

        /// <summary>
        /// Converts the CustomControl definition after linker updates.
        /// </summary>
        public async Task ConvertSignatureDefinitionAfterLinkerUpdates()
        {
            // If the type conversion was not conducted successfully, there is no need to run this
            // (like when we encountered junk/nested variant/refnum types)
            if (!_underlyingTypeConvertedSuccessfully)
            {
                return;
            }

            var classicControl = (CustomControl)ClassicFile;

            if (classicControl.FrontPanelController != null)
            {
                if (!classicControl.ContainsMultipleFrontPanelControllers)
                {
                    var convertedType = _typeDefinition.UnderlyingType;

                    // The push and pop must stay paired around the traversal; the layout control
                    // is pushed so the converted controls land in the front panel layout.
                    _nextGenTypeDefinition.PushLayoutControl(_nextGenTypeDefinition.FrontPanelLayoutControl);
                    _nextGenTypeDefinition.ControlDefinitionControlContext = new ControlDefinitionControlContext(this._typeDefinition.DefaultControl, ConversionEntry.ErrorLog, convertedType);

                    // Convert the control definition according to the value
                    await BasicObjectHeapTraverser.TraverseAsync(classicControl.FrontPanelController, _conversionContext);

                    // Popped before auto layout and default-value setup, which therefore work on
                    // the completed control definition.
                    _nextGenTypeDefinition.PopLayoutControl();

                    // Auto layout the control definition
                    _nextGenTypeDefinition.AutoLayoutContext.DoFrontPanelAutoLayout(TransactionPurpose.PurposeDoesNotMatterNotMissable);

                    // When all changes have been made for the definition, configure the default value
                    await
                        _conversionContext.ConfigureDefaultDataValueForTypeDefinitionAsync(
                        classicControl.FrontPanelController, _typeDefinition);

                    // Waits for pending export notifications so the definition is settled before
                    // the method returns.
                    await _typeDefinition.DefaultControl.WaitForAllPendingExportsChangedNotificationsAsync();
                }
            }
            else
            {
                // With no front panel controller there is no layout to convert, so a default
                // control is generated from the type; FrontPanelController is null when passed
                // below.
                using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_typeDefinition.TransactionManager, "Create default control definition"))
                {
                    _typeDefinition.DefaultControl.CreateControlDefinitionForType(_typeDefinition.UnderlyingType, _errorLog);
                    transaction.Commit();
                }

                // When all changes have been made for the definition, configure the default value
                await _conversionContext.ConfigureDefaultDataValueForTypeDefinitionAsync(
                    classicControl.FrontPanelController, _typeDefinition);
            }
        }

        /// <inheritdoc />
        public override BindingKeyword NextGenModelDefinitionType { get { return (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition"; } }
    }
}
