/*
 * Forward mutation that rewrites stored process names so MXIe connector references point to
 * CopperG1X4Def connector definitions. Roots that are not project files are left alone and the
 * method reports false. Otherwise it builds a list of old and new name pairs and returns whatever
 * MutateProcessName reports after applying them to the root element.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Mxi.SystemModel
{
    internal class MxiPortMutations_4_0_0d0 : ForwardMutation
    {
        public MxiPortMutations_4_0_0d0() : base("4.0.0d0", new DateTime(2015, 9, 30))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // The out parameter must be assigned on every path, including the early return, and
            // this mutation adds no namespaces.
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // Each pair is old name then new name. The two device-qualified MxieConnector entries
            // map to Port 1, while the bare MxieConnector entry listed after them maps to
            // Upstream. MxiConnectorDown becomes Port 1 and MxiConnectorUp becomes Upstream.
            var processMutations = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8374]Pxie8374/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8374]Pxie8374/[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Port 1"),
                new Tuple<string, string>("[{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371]Pcie8371/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector", "[{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371]Pcie8371/[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Port 1"),
                new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector", "[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Upstream"),
                new Tuple<string, string>("[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]MxiConnectorDown", "[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Port 1"),
                new Tuple<string, string>("[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]MxiConnectorUp", "[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Upstream"),
                new Tuple<string, string>("ExternalPort_MxieConnector", "ExternalPort_CopperG1X4Def")
            };

            return MutateUtilities.MutateProcessName(rootElement, processMutations);
        }
    }
}
