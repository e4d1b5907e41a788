/*
 * Gives the base real-time process-name mutation the pairs of old and new process names for two
 * PXI controller types. For each type, the process named "Controller for PXI" becomes
 * "PxiRealTimeTarget", and the namespace and type parts stay the same.
 */
using NationalInstruments.RealTime.SystemModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Upgrades Pxie8135Rt and Pxie8880Rt ConfigurationCatalogReference to active System Manager defined PXI controller process name.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    class PxiRealTimeControllerProcessNameMutation : RealTimeTargetProcessNameMutation
    {
        /// <summary>
        /// The version and date are passed unchanged to the base constructor.
        /// </summary>
        public PxiRealTimeControllerProcessNameMutation(Version version, DateTime dateAdded) : base(version, dateAdded) { }

        protected override IEnumerable<Tuple<string, string>> OldToNewProcessNameMappings
        {
            get
            {
                // A new list is built on every get, so no list instance is shared between callers.
                List<Tuple<string, string>> controllerMappings = new List<Tuple<string, string>>();
                const string defaultNamespaceName = "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel";

                // Pxie8135Rt
                string oldPxie8135RtProcessName = "{" + defaultNamespaceName + "}Pxie8135Rt]Pxie8135Rt/Controller for PXI";
                // Names take the form "{namespace}Type]Type/Process". Only the part after the
                // slash differs between the old and new names.
                string newPxie8135RtProcessName = "{" + defaultNamespaceName + "}Pxie8135Rt]Pxie8135Rt/PxiRealTimeTarget";
                controllerMappings.Add(new Tuple<string, string>(oldPxie8135RtProcessName, newPxie8135RtProcessName));

                // Pxie8880Rt
                string oldPxie8880RtProcessName = "{" + defaultNamespaceName + "}Pxie8880Rt]Pxie8880Rt/Controller for PXI";
                string newPxie8880RtProcessName = "{" + defaultNamespaceName + "}Pxie8880Rt]Pxie8880Rt/PxiRealTimeTarget";
                controllerMappings.Add(new Tuple<string, string>(oldPxie8880RtProcessName, newPxie8880RtProcessName));

                // In each tuple, Item1 is the old name and Item2 is its replacement.
                return controllerMappings;
            }
        }
    }
}
