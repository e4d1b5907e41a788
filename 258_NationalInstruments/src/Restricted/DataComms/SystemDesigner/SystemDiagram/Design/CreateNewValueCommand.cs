/*
 * Builds two shell selection commands for a selected system-diagram resource: a combo-box group
 * whose visibility depends on the resource's data type and initial-value settings, and a "Create
 * New Value" command. Running the latter resolves a data type and asks the control builder for an
 * input control of that type. It then creates a new VI in the active document's owning scope and
 * lays out five instruction texts and the generated control on its front panel in one transaction.
 * It relabels the control in a second transaction, waits for export notifications, and opens the
 * VI for editing.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using EDM = NationalInstruments.SourceModel;

using LVDATATYPES = NationalInstruments.DataTypes;

using VI = NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    internal static class CreateNewValueCommand
    {
        public static readonly ICommandEx GroupCommand;
        public static readonly ICommandEx NewValueCommand;

        /// <summary>
        /// Builds both commands once; GroupCommand gets null as its execute handler, so its
        /// can-execute check only decides visibility.
        /// </summary>
        static CreateNewValueCommand()
        {
            GroupCommand = new ShellSelectionRelayCommand(null, CanHandleInitializeSourcing)
            {
                LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_DataSourceDisplayName,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("InitializeDataSourceCommand"),
                UIType = "comboBox",
                SupportsMultipleSelection = false
            };

            NewValueCommand = new ShellSelectionRelayCommand(HandleCreateNewValue, CanCreateNewValue)
            {
                LabelTitle = "Create New Value",
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DataCommsResourceCommands), "SystemDesigner/SystemDiagram/View/Images/CMD_CreateNewValue_16x16.png"),
                UniqueId = ContextHelpHelper.CreateCommandHelpId("CreateNewValueCommand"),
                SupportsMultipleSelection = false,
            };
        }

        /// <summary>
        /// Shows the group when the type is not a simple primitive and the resource's
        /// UseInitialValueDefault setting is false, or when the resource already has an initial
        /// value source; the result is written to parameter.Visible and also returned.
        /// </summary>
        private static bool CanHandleInitializeSourcing(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var modelContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
            // A hard cast: a null Parameter yields an Unknown type, but a Parameter of any other
            // type throws here.
            var contextStates = (ContextStatesParameter)parameter.Parameter;
            var dataType = contextStates == null ? LVDATATYPES.PFTypes.Unknown : contextStates.AssumedValriTor;
            // An Unknown assumed type falls back to the resource's own data type before the
            // primitive check.
            bool arrayType = !DataCommsResourceCommands.IsSimplePrimitiveType((dataType.IsUnknown()) ? DataCommsResourceCommands.GetSystemContentDataType(modelContent) : dataType);
            // A missing UseInitialValueDefault setting reads as true, so discardConstants is then
            // false and only the initial-value-source test can make the group visible.
            bool discardConstants = !DataCommsResourceCommands.GetValueOrReturnDefault(modelContent, SharedResourceSymbols.UseInitialValueDefault, true);
            bool visible = ((arrayType && discardConstants) || DataCommsResourceCommands.GetContentInitialValueSource(modelContent) != null);
            parameter.Visible = visible;
            return visible;
        }

        private static bool CanCreateNewValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Returns true for every selection.
            return true;
        }

        /// <summary>
        /// Resolves inputs synchronously from the selection and active document, then starts the
        /// async work without awaiting it, so the handler returns before the VI is built.
        /// </summary>
        private static void HandleCreateNewValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var source = parameter.Parameter as ContextStatesParameter;
            var modelContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
            // The parameter's assumed type wins unless the parameter is absent or the type is
            // Unknown; otherwise the resource's own data type is used.
            var dataType = (source != null && !source.AssumedValriTor.IsUnknown()) ? source.AssumedValriTor : DataCommsResourceCommands.GetSystemContentDataType(modelContent);
            Envoy namespaceEnvoy = site.ActiveDocument.Envoy.GetOwningScope().Envoy;
            AsyncHelpers.IgnoreAwait(HandleCreateNewValueAsync(namespaceEnvoy, dataType, modelContent, host));
        }

        private static async Task HandleCreateNewValueAsync(Envoy namespaceEnvoy, LVDATATYPES.ValriTor type, ISystemModelContent modelContent, ICompositionHost host)
        {
            if (modelContent == null)
            {
                return;
            }

            Project.GetProject((Element)modelContent).GetTargets();
            Int32 rank = 2;
            // Fixed-size arrays of rank above one are rebuilt from their element type with
            // MakeArray(2); e.g. a rank-3 fixed-size array becomes a rank-2 array of the same
            // element type, while rank-1 fixed-size arrays and all other types pass through
            // unchanged.
            if (type.IsFixedSizeArray() && type.GetRank() > 1)
            {
                type = type.GetElementType().MakeArray(rank);
            }

            var controlBuilder = ControlBuilder.GetControlBuilder(namespaceEnvoy.Host);
            // Requests an input-direction control of the resolved type for a "Panel" in the
            // namespace's target scope.
            var context = new CreateControlContext(namespaceEnvoy.Host, "Panel", namespaceEnvoy.GetSelfOwningTargetScope().TargetScope, type, Directionality.Input);

            // create the control mergescript
            var createControlScript = (await controlBuilder.CreateControlAsync(context)).FirstOrDefault();

            // abort if no mergescript was created
            if (createControlScript == null)
            {
                return;
            }

            var fixedName = new QualifiedName(Resources.LocalizedStrings.DataCommsSystemDiagramConstants_CaptureValuesVIName);
            var createdInfo = EnvoyCreateInfo.CreateForNew(NationalInstruments.VI.SourceModel.VirtualInstrument.ModelDefinitionTypeKeyword, fixedName);
            ILockedSourceFile namespaceFile;
            // The new source file reference is added and committed in its own namespace
            // transaction before any of the VI's transactions start.
            using (var transaction = namespaceEnvoy.TransactionManager.BeginTransaction("Create VI for capture"))
            {
                namespaceFile = namespaceEnvoy.AddNewSourceFileReference(createdInfo);
                transaction.Commit();
            }

            var sfr = namespaceFile.Envoy;
            var vi = (NationalInstruments.VI.SourceModel.VirtualInstrument)sfr.ReferenceDefinition;
            // Disposing namespaceFile at the end of this block releases the lock from adding the
            // file; every VI edit below happens while it is held.
            using (namespaceFile)
            {
                // Vertical layout cursor: the five texts sit at 50, 100, 150, 200 and 250.
                var top = 50.0f;
                // The display name from palette metadata, or its default for the catalog item
                // name, is substituted into steps 1, 4 and 5.
                var info = NationalInstruments.SystemDiagram.SourceModel.PaletteDisplayInfoMetadata.GetFromOrDefault(modelContent.GetMetadata(), modelContent.GetCatalogItemName());
                VisualModel createControl;
                using (var transaction = vi.TransactionManager.BeginTransaction("Add control on front panel"))
                {
                    // add the explanitory strings
                    var step1 = CreateTextControl(host, sfr, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DataCommsSystemDiagramConstants_InitialValuesCaptureStep1Description, info.DisplayName));
                    step1.Top = top;
                    step1.Left = 100;
                    top += 50;

                    var step2 = CreateTextControl(host, sfr, LocalizedStrings.DataCommsSystemDiagramConstants_InitialValuesCaptureStep2Description);
                    step2.Top = top;
                    step2.Left = 100;
                    top += 50;

                    var step3 = CreateTextControl(host, sfr, LocalizedStrings.DataCommsSystemDiagramConstants_InitialValuesCaptureStep3Description);
                    step3.Top = top;
                    step3.Left = 100;
                    top += 50;

                    var step4 = CreateTextControl(host, sfr, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DataCommsSystemDiagramConstants_InitialValuesCaptureStep4Description, info.DisplayName));
                    step4.Top = top;
                    step4.Left = 100;
                    top += 50;

                    var step5 = CreateTextControl(host, sfr, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DataCommsSystemDiagramConstants_InitialValuesCaptureStep4DescriptionB, info.DisplayName));
                    step5.Top = top;
                    step5.Left = 100;

                    // add the control
                    createControl = new MergeScriptResolver(MergeScript.FromResult(createControlScript, host), host)
                        .Merge(vi.FrontPanel)
                        .ElementsAdded
                        .OfType<VisualModel>()
                        .First();
                    // top is 250 here, so the control lands at 350, indented to 140 versus 100 for
                    // the texts.
                    top += 100;
                    createControl.Top = top;
                    createControl.Left = 140;

                    transaction.Commit();
                }

                using (var transaction = vi.TransactionManager.BeginTransaction("Set representation type"))
                {
                    createControl.ToPanelControl().Label.Text = LocalizedStrings.DataCommsSystemDiagramConstants_ArrayPanelInitialValuesLabel;
                    transaction.Commit();
                }

                // Waits for pending export notifications before opening the VI in the editor.
                await vi.WaitForAllPendingExportsChangedNotificationsAsync();

                sfr.Edit();

                // Clears the VI's transaction manager after the editor is opened, dropping the
                // transactions committed above.
                vi.TransactionManager.DiscardAllTransactions();
            }
        }

        /// <summary>
        /// Pastes a one-item text merge script onto the front panel of the VI referenced by sfr and
        /// replaces its placeholder text; callers invoke it inside an open transaction on that VI
        /// and position the result afterward.
        /// </summary>
        private static EDM.TextModel CreateTextControl(ICompositionHost host, Envoy sfr, string text)
        {
            string mergescript = @"<pf:MergeScript xmlns:pf=""http://www.ni.com/PlatformFramework"">
                <pf:MergeItem>
                    <pf:Text Text=""[string]"" />
                </pf:MergeItem>
            </pf:MergeScript>";

            var textControl = ((NationalInstruments.VI.SourceModel.VirtualInstrument)sfr.ReferenceDefinition).FrontPanel.Paste(mergescript, host).First() as EDM.TextModel;
            textControl.Text = text;

            return textControl;
        }
    }
}
