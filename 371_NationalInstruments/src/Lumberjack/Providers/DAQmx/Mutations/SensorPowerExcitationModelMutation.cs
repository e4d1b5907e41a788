/*
 * Reworks sensor power excitation data for each UnidirectionalDAQmxModuleModel with an integer
 * ProductIdentifier. Modules with no SensorPowerExcitationModel descendants are skipped, and so
 * are modules with the module identifier constant. For a module with the bank identifier constant,
 * each excitation model is replaced by a default PoweredSensorApiModel under the same parent. For
 * every other module, the excitation models are simply deleted. The method returns true when any
 * module was changed.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class SensorPowerExcitationModelMutation : ForwardMutation
    {
        private const int FieldDAQ11601BankPID = 31238;
        private const int CDAQ9218ModulePID = 30586;
        private const string DAQmxNamespaceName = "http://www.ni.com/FlexLogger/DAQmx";
        /// <summary>
        /// Each read builds a new element with ExcitationValue 5, SensorPowerCfg Disabled and
        /// SensorPowerType DC, so every replacement gets its own node.
        /// </summary>
        private static XElement DefaultPoweredSensorApiModel
        {
            get
            {
                const string template = "<PoweredSensorApiModel xmlns=\"{0}\" />";

                var element = XElement.Parse(string.Format(CultureInfo.InvariantCulture, template, DAQmxNamespaceName));
                element.SetAttributeValue("ExcitationValue", "[double]5");
                element.SetAttributeValue("SensorPowerCfg", "[SensorPowerCfg]Disabled");
                element.SetAttributeValue("SensorPowerType", "[SensorPowerType]DC");
                return element;
            }
        }

        #region Constructor

        public SensorPowerExcitationModelMutation()
            : base("6.4.0d0", new DateTime(2018, 12, 26))
        {
        }

        #endregion

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var mutationWasDone = false;

            var unidirectionalModuleModels = rootElement.Descendants(XName.Get(
                localName: "UnidirectionalDAQmxModuleModel",
                namespaceName: DAQmxNamespaceName));

            foreach (var moduleModel in unidirectionalModuleModels)
            {
                int productIdentifier;
                if (!this.TryGetInteger(moduleModel, "ProductIdentifier", out productIdentifier))
                {
                    continue;
                }

                var isCdaqModule = productIdentifier == CDAQ9218ModulePID;
                var hasSensorInputModels = GetSensorPowerExcitationModels(moduleModel).Any();
                // Modules skipped here do not count toward the return value.
                if (isCdaqModule || !hasSensorInputModels)
                {
                    continue;
                }

                if (productIdentifier == FieldDAQ11601BankPID)
                {
                    UpdateSensorPowerExcitationModel(moduleModel);
                }
                else
                {
                    RemoveSensorPowerExcitationModel(moduleModel);
                }

                mutationWasDone = true;
            }

            return mutationWasDone;
        }

        #region Methods

        private static IEnumerable<XElement> GetSensorPowerExcitationModels(XElement element)
        {
            return element.Descendants(
                XName.Get(
                    localName: "SensorPowerExcitationModel",
                    namespaceName: DAQmxNamespaceName));
        }

        private static void UpdateSensorPowerExcitationModel(XElement moduleModel)
        {
            // The snapshot taken by ToList keeps the lazy Descendants query from being disturbed
            // by the removals below.
            var models = GetSensorPowerExcitationModels(moduleModel).ToList();
            foreach (var model in models)
            {
                var parent = model.Parent;
                model.Remove();
                // The replacement is appended as the parent's last child, not at the removed
                // model's former position.
                parent.Add(DefaultPoweredSensorApiModel);
            }
        }

        private static void RemoveSensorPowerExcitationModel(XElement moduleModel)
        {
            // The matches are listed before removal for the same reason as in
            // UpdateSensorPowerExcitationModel.
            var models = GetSensorPowerExcitationModels(moduleModel).ToList();
            foreach (var model in models)
            {
                model.Remove();
            }
        }

        #endregion
    }
}
