using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Converts DAQmx mandate to define a timing owner on each timing model.
    /// </summary>
    internal class TimingOwnerMutation : ForwardMutation
    {
        // Timing owner templates
        private const string TimingOwnerTemplate = @"<{0} xmlns=""http://www.ni.com/FlexLogger/DAQmx"" />";

        // Daq mandator templates
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";
        private const string DaqProcessingElementName = @"DAQmxProcessingElement";
        private const string DaqChassisProxyName = @"DAQmxChassisModelProxy";

        // Xml element and attribute names
        private const string TopLevelTimingOwnerName = @"TopLevelTimingOwner";
        private const string ChassisTimingOwnerName = @"ChassisTimingOwner";
        private const string SampleTimingName = @"SampleTiming";
        private const string ChassisSampleTimingModelName = @"ChassisSampleTimingModel";
        private const string OnDemandTimingName = @"OnDemandTiming";
        private const string ChassisOnDemandTimingModelName = @"ChassisOnDemandTimingModel";
        private const string IdAttributeName = @"Id";
        private const string LevelAttributeName = @"Level";
        private const string LevelAttributeType = @"SampleRateLevel";
        private const string FallbackAttributeName = @"FallbackMediumSampleRateLevel";

        /// <summary>
        /// Initializes a TimingOwnerMutation.
        /// </summary>
        public TimingOwnerMutation() : base("7.1.0d0", new System.DateTime(2019, 7, 23))
        {
        }

        /// <summary>
        /// Moves top level timing attributes to the top level timing owner, sample and on-demand timing models to the top level timing owner, and
        /// sample and on-demand chassis timing models to the respective chassis timing owners.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">A dictionary containing any xml namespaces added to the XML.</param>
        /// <returns>True, if a mutation occurs.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;

            // Find daq processing element
            var daqProcessingElement = rootElement.Descendants(XName.Get(DaqProcessingElementName, DaqNamespace)).FirstOrDefault();
            // Only the first processing element is migrated; any further ones are left as they
            // are.
            if (daqProcessingElement == null)
            {
                // There is no DAQmx data in this file so this mutation does not need to be applied.
                return false;
            }

            // Create top level timing owner and move top level timing attributes
            CreateTopLevelTimingOwner(daqProcessingElement);

            // Add chassis timing owner to each chassis proxy
            var chassisProxies = daqProcessingElement.Descendants(XName.Get(DaqChassisProxyName, DaqNamespace)).ToList();
            // Each proxy needs its owner before the models are moved, because a missing owner
            // gives a null parent in MoveElement.
            CreateChassisTimingOwners(chassisProxies);

            // Update sample timing models
            UpdateSampleTimingModels(daqProcessingElement, chassisProxies);

            // Update on demand timing models
            UpdateOnDemandTimingModels(daqProcessingElement, chassisProxies);

            return true;
        }

        private void CreateTopLevelTimingOwner(XElement daqProcessingElement)
        {
            var topLevelTimingOwner = XElement.Parse(string.Format(CultureInfo.InvariantCulture, TimingOwnerTemplate, TopLevelTimingOwnerName));

            // Move FallbackMediumSampleRateLevel attribute from the daqProcessingElement to the topLevelTimingOwner
            MoveAttribute(daqProcessingElement, topLevelTimingOwner, FallbackAttributeName);

            daqProcessingElement.Add(topLevelTimingOwner);
        }

        /// <summary>
        /// Does nothing when the attribute is absent; otherwise a copy goes to the destination and
        /// the original is removed, so no element keeps both.
        /// </summary>
        private void MoveAttribute(XElement source, XElement destination, string attributeName)
        {
            var sourceAttribute = source.Attribute(attributeName);
            if (sourceAttribute == null)
                return;

            var destinationAttribute = new XAttribute(sourceAttribute);
            sourceAttribute.Remove();
            destination.Add(destinationAttribute);
        }

        private void CreateChassisTimingOwners(IEnumerable<XElement> chassisProxies)
        {
            foreach (var chassisProxy in chassisProxies)
            {
                chassisProxy.Add(XElement.Parse(string.Format(CultureInfo.InvariantCulture, TimingOwnerTemplate, ChassisTimingOwnerName)));
            }
        }

        private void UpdateSampleTimingModels(XElement daqProcessingElement, IList<XElement> chassisProxies)
        {
            UpdateTimingModels(daqProcessingElement, chassisProxies, SampleTimingName, ChassisSampleTimingModelName);
        }

        private void UpdateOnDemandTimingModels(XElement daqProcessingElement, IList<XElement> chassisProxies)
        {
            UpdateTimingModels(daqProcessingElement, chassisProxies, OnDemandTimingName, ChassisOnDemandTimingModelName);
        }

        private void UpdateTimingModels(XElement daqProcessingElement, IList<XElement> chassisProxies, string timingModelName, string chassisTimingModelName)
        {
            // Get all models
            var timingModels = daqProcessingElement.Descendants(XName.Get(timingModelName, DaqNamespace)).ToList();

            // Get top level timing owner
            var topLevelTimingOwner = GetTimingOwner(daqProcessingElement, TopLevelTimingOwnerName);

            foreach (var timingModel in timingModels)
            {
                // Get timing level
                var timingLevel = GetTimingLevel(timingModel);

                // Every chassis receives the settings of each top-level model, matched by Level,
                // so the chassis models pick up values the top-level model set.
                foreach (var chassisProxy in chassisProxies)
                {
                    // Get chassis timing model and chassis timing owner
                    var chassisTimingModel = GetChassisTimingModel(chassisProxy, chassisTimingModelName, timingLevel);
                    if (chassisTimingModel == null)
                        continue;
                    var chassisTimingOwner = GetTimingOwner(chassisProxy, ChassisTimingOwnerName);

                    // Copy timing model attributes other than Id and Level to chassis timing model (if it does not have the attribute)
                    CopyTimingModelAttributes(timingModel, chassisTimingModel);

                    // Move chassis timing model to chassis timing owner
                    MoveElement(chassisTimingModel, chassisTimingOwner);
                }

                // move timing model to top level timing owner
                MoveElement(timingModel, topLevelTimingOwner);
            }
        }

        /// <summary>
        /// Descendants rather than Elements, so an owner at any depth below the parent is found,
        /// and the first one wins.
        /// </summary>
        private XElement GetTimingOwner(XElement parent, string timingOwnerName)
        {
            return parent.Descendants(XName.Get(timingOwnerName, DaqNamespace)).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when the Level attribute is missing or cannot be read.
        /// </summary>
        private string GetTimingLevel(XElement timingModel)
        {
            // Get timing rate being changed, sample or on-demand
            this.TryGetValueAsString(timingModel, LevelAttributeName, LevelAttributeType, out var timingLevel);
            return timingLevel;
        }

        private XElement GetChassisTimingModel(XElement chassisProxy, string chassisTimingModelName, string timingLevel)
        {
            // Get chassis timing model that has the same timing level
            return chassisProxy.Descendants(XName.Get(chassisTimingModelName, DaqNamespace)).FirstOrDefault(chassisTimingModel =>
            {
                // A chassis model with no readable Level only matches a top-level model that also
                // has no readable Level.
                return string.Equals(GetTimingLevel(chassisTimingModel), timingLevel);
            });
        }

        private void CopyTimingModelAttributes(XElement source, XElement destination)
        {
            // Id and Level are skipped so that the chassis model keeps its own identity and level.
            foreach (var sourceAttribute in source.Attributes())
            {
                if (sourceAttribute.Name == IdAttributeName || sourceAttribute.Name == LevelAttributeName)
                    continue;

                // Skips attributes the destination already has, so later attributes are still
                // copied if missing.
                if (destination.Attribute(sourceAttribute.Name) != null)
                    continue;

                var destinationAttribute = new XAttribute(sourceAttribute);
                destination.Add(destinationAttribute);
            }
        }

        private void MoveElement(XElement element, XElement newParent)
        {
            // The clone is taken before Remove so the subtree survives detaching; the added node
            // is yet another copy, so the original reference no longer points into the document.
            var clone = new XElement(element);
            element.Remove();
            newParent.Add(new XElement(clone));
        }
    }
}
