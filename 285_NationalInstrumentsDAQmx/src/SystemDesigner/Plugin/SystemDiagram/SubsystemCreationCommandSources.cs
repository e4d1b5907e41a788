/*
 * Adds a cold-junction-compensation checkbox to the configuration pane for a single selected DAQ
 * accessory process that reports a CJC sensor, and registers driver services that require the
 * NI-DAQmx package for the DAQ hardware kinds. Both command-content entry points go through
 * AddCommands, which resolves one process through FindSingleSelectedContent before building the
 * pane group. Each time the checkbox's can-execute handler runs, it sets the check mark from the
 * process's AccessoryCJCSensorEnabled value, and the execute handler writes the new state back.
 * Both command objects are static, so every instance of the content class shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// CJC checkbox command for the right rail.
    /// </summary>
    [ExportPushCommandContent]
    public class DaqDevicePushCommandContent : PushCommandContent
    {
        /// <summary>
        /// Created once in the static constructor and passed to AddGroup as the heading of the
        /// accessory options group.
        /// </summary>
        private static readonly ICommandEx AccessoryGroupCommand;
        private static readonly ICommandEx CjcCheckBoxCommand;

        /// <summary>
        /// Runs before the class is first used, so both commands exist before AddCommands can refer
        /// to them.
        /// </summary>
        static DaqDevicePushCommandContent()
        {
            AccessoryGroupCommand = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.AccessoryOptions,
                UniqueId = "NI.DAQmx.SystemDesigner.AccessoryGroup",
            };

            // The two handlers below act as execute and can-execute, and each receives the command
            // parameter, the current selection, the host and the edit site.
            CjcCheckBoxCommand = new ShellSelectionRelayCommand(CjcCheckboxExecuteHandler, CjcCheckboxCanExecuteHandler)
            {
                UIType = "checkBox",
                LabelTitle = LocalizedStrings.CjcCheckbox,
                UniqueId = "NI.DAQmx.SystemDesigner.CjcCheckbox",
                Weight = 0.5
            };
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            // The element path and the selection path both end in AddCommands, so the checkbox is
            // offered the same way in either case.
            AddCommands(context);
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            AddCommands(context);
        }

        private static void AddCommands(ICommandPresentationContext context)
        {
            // Count() enumerates the selection, and two or more selected items add nothing; an
            // empty selection is rejected later, when FirstOrDefault yields null.
            if (context.Selection.Count() > 1)
            {
                return;
            }

            // Passing null as the command parameter makes the lookup use the first selected view
            // model.
            IProcess? process = FindSingleSelectedContent(null, context.Selection);
            if (process == null)
            {
                return;
            }

            AddCommandsForRightRail(context, process);
        }

        private static void AddCommandsForRightRail(ICommandPresentationContext context, IProcess process)
        {
            // Only processes of the accessory kind get the group.
            if (!process.IsKind<DAQAccessoryKind>())
            {
                return;
            }

            // The group is opened inside the configuration pane scope, and disposal closes the
            // scopes in reverse order, so the checkbox lands inside the group. The group is still
            // added when the sensor flag is not true, but then it has no checkbox.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(AccessoryGroupCommand))
                {
                    if (process.CheckValueIsTrue(DAQmxSymbols.AccessoryHasCJCSensor))
                    {
                        context.Add(CjcCheckBoxCommand);
                    }
                }
            }
        }

        private static void CjcCheckboxExecuteHandler(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The command parameter may carry the process directly, and that takes priority over
            // the selection.
            IProcess? process = FindSingleSelectedContent(parameter.Parameter, selection);
            if (process == null)
            {
                return;
            }

            // A null IsChecked leaves the stored setting unchanged, and the process must also be
            // an Element.
            if (process is Element element && parameter is CheckableCommandParameter checkableParameter && checkableParameter.IsChecked.HasValue)
            {
                // The write is started and not awaited, so the handler returns before the value is
                // stored.
                process.SetValueOnContentAsync(DAQmxSymbols.AccessoryCJCSensorEnabled, checkableParameter.IsChecked!.Value)
                    .IgnoreAwait();
            }
        }

        private static bool CjcCheckboxCanExecuteHandler(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // A multiple selection hides the checkbox rather than only disabling it.
            if (selection.Count() > 1)
            {
                parameter.Visible = false;
                return false;
            }

            IProcess? process = FindSingleSelectedContent(parameter.Parameter, selection);
            if (process == null)
            {
                // With no process, Visible keeps whatever value it had before.
                return false;
            }
            // Visible is set as soon as a process is found, even if the parameter turns out not to
            // be checkable.
            parameter.Visible = true;

            if (!(parameter is CheckableCommandParameter))
            {
                return false;
            }

            // The return value of TryGetValue is ignored, so whatever isEnabled holds after a
            // failed lookup becomes the check state.
            process.TryGetValue(DAQmxSymbols.AccessoryCJCSensorEnabled, out bool isEnabled);
            // Doing this on each can-execute pass keeps the check mark in step with the stored
            // value.
            CheckableCommandParameter.SetChecked(parameter, isEnabled);

            return true;
        }

        /// <summary>
        /// Resolution order: a command parameter that is an IProcess is returned as it is, even
        /// when the selection is empty. Otherwise the first view model's system model content is
        /// returned if it is an IProcess, and anything else gives null.
        /// </summary>
        private static IProcess? FindSingleSelectedContent(object? commandParameter, IEnumerable<IViewModel> selection)
        {
            if (commandParameter is IProcess process)
            {
                return process;
            }

            var viewModel = selection.FirstOrDefault();
            if (viewModel == null)
            {
                return null;
            }

            if (viewModel is IProvideSystemDocumentContent provider)
            {
                return provider.SystemModelContent as IProcess;
            }

            return null;
        }
    }

    /// <summary>
    /// The shared creation policy gives one builder instance per composition container.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ProcessServiceBuilder("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")]
    public class DAQmxHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        // Every package info built in this class uses this package id.
        private const string DAQmx = "ni-daqmx";
        private const string DAQmxDisplayName = "NI-DAQmx";

        /// <summary>
        /// The driver package a DAQ network device needs (368's network discovery agent checks it is installed before it
        /// offers a device). Written new: its minimum version is not in the tree; it takes the one this builder gives the
        /// DAQ device kinds.
        /// </summary>
        public static readonly HardwareDriverPackageInfo DriverPackageForNetworkDevices =
            HardwareDriverPackageInfo.CreateBuilder(DAQmx, DAQmxDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("17.5.0")
                .Build();

        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One service instance requiring version 17.5.0 or later is shared by the seven DAQ
            // kinds registered below.
            var legacyService = new SimpleHardwareDriverService(new[]
            {
                    HardwareDriverPackageInfo.CreateBuilder(DAQmx, DAQmxDisplayName)
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("17.5.0")
                        .Build()
            }, null);

            helper.RegisterService<IHardwareDriverService, DAQDeviceKind>(legacyService);
            helper.RegisterService<IHardwareDriverService, DAQAccessoryKind>(legacyService);
            helper.RegisterService<IHardwareDriverService, DAQPXIModuleKind>(legacyService);
            helper.RegisterService<IHardwareDriverService, DAQDesktopModuleKind>(legacyService);
            helper.RegisterService<IHardwareDriverService, CompactDAQModuleKind>(legacyService);
            helper.RegisterService<IHardwareDriverService, DAQChassisKind>(legacyService);
            helper.RegisterService<IHardwareDriverService, CompactDAQKind>(legacyService);

            // The Field DAQ kinds get their own service with a higher minimum. For example,
            // FieldDAQDeviceKind needs at least 18.1.0, while DAQDeviceKind accepts 17.5.0.
            var legacyFieldDAQService = new SimpleHardwareDriverService(new[]
            {
                    HardwareDriverPackageInfo.CreateBuilder(DAQmx, DAQmxDisplayName)
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.1.0")
                        .Build()
            }, null);

            helper.RegisterService<IHardwareDriverService, FieldDAQBankKind>(legacyFieldDAQService);
            helper.RegisterService<IHardwareDriverService, FieldDAQDeviceKind>(legacyFieldDAQService);
        }
    }
}
