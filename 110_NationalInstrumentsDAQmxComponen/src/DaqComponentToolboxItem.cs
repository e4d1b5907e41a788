/*
 * Toolbox item for DAQ components. Dropping it on a designer does not create a fixed type: it runs
 * a one-step wizard that lists the DaqComponent types found and creates the one picked.
 * CreateComponentsCore wraps the host, calls SelectDaqComponent and returns either that single
 * component or an empty array. The chosen type name travels from the step to SelectDaqComponent
 * through a shared settings dictionary under the SelectedItem key, written by the step's
 * SaveWizardSettings. The DAQmx assembly references are added only after a successful selection.
 */
using NationalInstruments.MeasurementStudio;
using NationalInstruments.MeasurementStudio.WizardFramework;

using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.Serialization;

using EnvDTE;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    [Serializable]
    internal class DaqComponentToolboxItem : ToolboxItem
    {
        public DaqComponentToolboxItem()
            : base()
        {
            Initialize();
        }

        public DaqComponentToolboxItem(Type toolType)
            : base(toolType)
        {
            ParameterCheck.ValidateNotNull(toolType, "toolType");
            Initialize();
        }

        /// <summary>
        /// Used when the toolbox item is deserialized. It restores state through
        /// ToolboxItem.Deserialize instead of calling Initialize.
        /// </summary>
        private DaqComponentToolboxItem(SerializationInfo info, StreamingContext context)
        {
            ParameterCheck.ValidateNotNull(info, "info");
            ParameterCheck.NoValidation(context, "context");
            Deserialize(info, context);
        }

        private void Initialize()
        {
            DisplayName = Resources.ToolboxItemDisplayName;
        }

        #region Protected Methods

        /// <summary>
        /// Returns the empty array when no type was chosen or creation produced no component, and
        /// stays null when an exception was passed to the handler.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            IComponent[] result = null;

            try
            {
                ParameterCheck.ValidateNotNull(host, "host");

                IComponent component = null;

                DesignerHost designerHost = new DesignerHost(host);
                string componentType = SelectDaqComponent(designerHost);
                if (componentType != null)
                {
                    component = designerHost.CreateComponent(componentType);
                }

                result = (component != null) ? new IComponent[] { component } : EmptyComponents;
            }
            catch (Exception ex)
            { 
                DesignUtility.HandleToolboxItemException(host, ex);
            }

            return result;
        }

        #endregion Protected Methods
        #region Private Methods

        private static string SelectDaqComponent(DesignerHost host)
        {
            ParameterCheck.ValidateNotNull(host, "host");

            string selectedComponentType = null;

            List<WizardStep> steps = new List<WizardStep>();
            Dictionary<string, object> wizardSettings = new Dictionary<string, object>();

            // The step writes into wizardSettings, the same dictionary read below after the dialog
            // closes.
            steps.Add(new DaqComponentSelectionStep(host, wizardSettings, "FUsingNETDAQComponent"));

            using (WizardDialog dialog = new WizardDialog(host, Resources.ToolboxItemDialogTitle, steps))
            {
                // Starts as Cancel, so a failed license check, which never shows the dialog, is
                // treated like a cancellation and the method returns null.
                wizardResult result = wizardResult.wizardResultCancel;

                using (NationalInstruments.MeasurementStudio.LicenseManager licManager = new NationalInstruments.MeasurementStudio.LicenseManager(host, false))
                {
                    if (!DaqUtility.Integration2010OrNewerInstalled() || licManager.CheckLicenseAndShowDialog(NationalInstruments.MeasurementStudio.Interfaces90.LicensedEdition.Advanced))
                    {
                        result = dialog.ShowDialog();
                    }
                }

                if (result == wizardResult.wizardResultSuccess)
                {
                    // A successful finish must have stored a string. A missing key, or a null
                    // selection stored by SaveWizardSettings, throws here, and
                    // CreateComponentsCore's handler receives the exception.
                    if (!wizardSettings.ContainsKey(Settings.SelectedItem))
                    {
                        throw ExceptionBuilder.WizardSettingsDoesNotContainExpectedEntry();
                    }

                    selectedComponentType = wizardSettings[Settings.SelectedItem] as string;
                    if (selectedComponentType == null)
                    {
                        throw ExceptionBuilder.WizardSettingIsIncorrectType();
                    }

                    // add references to host
                    AssemblyReferenceManager references = AssemblyReferenceManager.FromDesignerHost(host);
                    // These references are added only on the success path; a cancelled or
                    // unlicensed run adds none.
                    references.AddAssembly("NationalInstruments.Common.dll");
                    references.AddAssembly("NationalInstruments.DAQmx.dll");
                    references.AddAssembly("NationalInstruments.DAQmx.ComponentModel.dll");
                }
            }

            return selectedComponentType;
        }

        #endregion Private Methods

        #region DaqComponentSelectionStep

        private class DaqComponentSelectionStep : WizardStep
        {
            public DaqComponentSelectionStep(IServiceProvider provider, Dictionary<string, object> wizardSettings, string helpKeyword)
                : base(provider, wizardSettings, helpKeyword)
            { 
                ParameterCheck.ValidateNotNull(provider, "provider");
                ParameterCheck.ValidateNotNull(wizardSettings, "wizardSettings");
                ParameterCheck.ValidateNotEmpty(helpKeyword, "helpKeyword");
            }            

            #region Public Methods

            public override WizardStepControl CreateControl()
            {
                return new DaqComponentToolboxItemStepControl();
            }

            #endregion // Public Methods

            #region Public Properties

            public override string Description
            {
                get { return Resources.ToolboxItemDescription; }
            }

            public override string Title
            {
                get { return Resources.ToolboxItemTitle; }
            }
            #endregion // Public Properties

            #region Private Properties

            private DaqComponentToolboxItemStepControl ComponentSelectionControl
            {
                get
                {
                    DaqComponentToolboxItemStepControl control = Control as DaqComponentToolboxItemStepControl;
                    if (control == null)
                    {
                        throw ExceptionBuilder.ReferenceIsNotExpectedType();
                    }
                    return control;
                }
            }

            #endregion Private Properties

            #region Public Methods

            public override void BeforeShow()
            {
                // The wizard has only this step, so Back and Next are hidden and Finish is the
                // only way to complete it.
                WizardDialog.WizardBackButton.Visible = false;
                WizardDialog.WizardNextButton.Visible = false;
            }

            public override void SaveWizardSettings()
            {
                // Stores the full type name from the selected row's Tag, or null when nothing is
                // selected.
                WizardSettings[Settings.SelectedItem] = ComponentSelectionControl.SelectedItem;
            }

            #endregion // Public Methods
        }

        #endregion // DaqComponentSelectionStep

        #region Private Constants

        /// <summary>
        /// A single shared zero-length result, so the no-selection case allocates nothing.
        /// </summary>
        private static readonly IComponent[] EmptyComponents = new IComponent[0];

        #endregion Private Constants

        #region Private Types

        /// <summary>
        /// Key shared by the step that writes the selection and by SelectDaqComponent, which reads
        /// it.
        /// </summary>
        private static class Settings
        {
            public const string SelectedItem = "SelectedItem";
        }
        #endregion // Private types
    }
}
