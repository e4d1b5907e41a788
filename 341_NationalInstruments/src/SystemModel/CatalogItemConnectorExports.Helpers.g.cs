using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    [Export(typeof(IConnectorHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class ConnectorHighLevelHelper : HighLevelHelper, IConnectorHighLevelHelper
    {
        /// <summary>
        /// The format of an external port's name
        /// </summary>
        public const string ExternalPortFormat = "ExternalPort_{0}";
		
        /// <copydoc IConnectorHighLevelHelper.CreateRoot(KindName, string)"/>
		public IProcess CreateRoot(KindName portKind, string catalogName)
        {
            var cableKind = Helper.GetKind<CableKind>();
            var connectorKind = Helper.GetKind<ConnectorKind>();
			return CreateRoot(connectorKind, portKind, cableKind, catalogName);
        }

		/// <copydoc IConnectorHighLevelHelper.CreateRoot(KindName, KindName, KindName, string)"/>
        public IProcess CreateRoot(
			KindName connectorKind,
			KindName portKind,
			KindName cableKind,
			string catalogName)
        {
            VerifyKind(portKind, ConnectorPortKind.Name, "The kind of a connector must be derived from ConnectorPortKind.");
            VerifyKind(cableKind, CableKind.Name, "The kind of a cable must be derived from CableKind.");

			var connectorTree = Helper.CreateCatalogItem(catalogName);
            var connector = Helper.CreateRootProcess(connectorTree, catalogName, connectorKind);

            // Add the external port to the connector
            var externalPort = Helper.CreatePort(connector, string.Format(CultureInfo.CurrentCulture, ExternalPortFormat, catalogName), portKind, SolvaNia.Void);

            // Initialize connector cable compatibility
            KindInfo portKindInfo = KindRegistry.GetKind(portKind);
            KindInfo cableKindInfo = KindRegistry.GetKind(cableKind);
            
            Helper.SetValue(externalPort, Symbols.CompatibleCableInterfaces, new List<KindInfo>() { portKindInfo });
            Helper.SetValue(externalPort, Symbols.AssociatedCableKind, cableKindInfo);
            
            return connector;
        }

        /// <copydoc IConnectorHighLevelHelper.CreateInstance(XName, string, string)"/>
        public IProcess CreateInstance(XName connectorDefinition, string localizedConnectorName, string identifier)
        {
            var connector = Helper.InstantiateCatalogItem(connectorDefinition, identifier) as IProcess;
            Helper.SetValue(connector, Symbols.AliasName, localizedConnectorName);
            return connector;
        }

		/// <copydoc IConnectorHighLevelHelper.AddConnector(IProcess, XName, string, ConnectorDirection)"/>
		public IProcess AddConnector(IProcess owner, XName connectorDefinition, string localizedConnectorName, ConnectorDirection direction)
        {
            var connector = CreateInstance(connectorDefinition, localizedConnectorName, connectorDefinition.LocalName);
            SetConnectorDirection(connector, direction);
            Helper.AddSubprocess(owner, connector);
            return connector;
        }

        /// <summary>
        /// Sets whether a connector is required
        /// </summary>
        public void SetRequired(IProcess connector, bool isRequired)
        {
            EnsureProcessIsConnector(connector);
            Helper.SetValue(connector, Symbols.ConnectorIsRequired, isRequired);   
        }

        /// <summary>
        /// Sets wheter a connector is a communication connector
        /// </summary>
        public void SetIsCommunicationsConnector(IProcess connector, bool isCommunicationsConnector)
        {
            EnsureProcessIsConnector(connector);
            Helper.SetValue(connector, Symbols.ConnectorIsCommunicationsConnector, isCommunicationsConnector);
        }

        /// <summary>
        /// Sets the direction of a connector
        /// </summary>
        public void SetConnectorDirection(IProcess connector, ConnectorDirection direction)
        {
            EnsureProcessIsConnector(connector);
            Helper.SetValue(connector, Symbols.ConnectorDirection, direction);
        }

        private void EnsureProcessIsConnector(IProcess connector)
        {
            if (!connector.IsKind<ConnectorKind>())
            {
                throw new System.ArgumentException("Connector had an incorrect kind. It must be a Connector.", "connector");
            }
            int portCount = connector.Ports.OfKind<ConnectorPortKind>().Count();
            if (portCount != 1)
            {
                throw new System.ArgumentException($"Connector should only have a single external facing port, but {portCount} were found", "connector");
            }
        }
    }
	
	internal abstract class ConnectorInterfaceHighLevelHelper : HighLevelHelper
	{
		protected abstract KindInfo ConnectorKind { get; }
		protected abstract KindInfo ConnectorPortKind { get; }
		protected abstract XName ConnectorXName { get; }
		protected abstract string ConnectorAliasName { get; }
		protected abstract KindInfo InterfaceSubprocessKind { get; }
		protected abstract XName InterfaceSubprocessXName { get; }
		protected abstract string InterfaceSubprocessAliasName { get; }

		private IEnumerable<IProcess> GetConnectorProcesses(IProcess hardware)
		{
			return hardware.Subprocesses.OfKind<IProcess>( this.ConnectorKind );
		}

		protected virtual IProcess CreateConnectorIfNeeded(IProcess hardware, string aliasName, ConnectorDirection connectorDirection)
		{
			IProcess connectorProcess = this.FindConnector(hardware);

			if (connectorProcess == null)
			{
				if (string.IsNullOrEmpty(aliasName))
				{
					aliasName = ConnectorAliasName;
				}

				connectorProcess = Helper.InstantiateCatalogItem(ConnectorXName, ConnectorXName.LocalName) as IProcess;
				Helper.SetValue(connectorProcess, Symbols.AliasName, aliasName);
                
				// Set the direction ONLY when the process is first created since changing instances should be avoided
				Helper.SetValue(connectorProcess, Symbols.ConnectorDirection, connectorDirection);

				Helper.AddSubprocess(hardware, connectorProcess);
			}
			else
			{
				if (connectorDirection != ConnectorDirection.None)
				{
					ConnectorDirection direction;
					if (!connectorProcess.TryGetValue(Symbols.ConnectorDirection, out direction) ||
						connectorDirection != direction)
					{
						throw new ArgumentException(
							FormattableString.Invariant($"The specified connector direction {connectorDirection} does not match the actual direction {direction}" ),
							nameof(connectorDirection));
					}
				}
			}
			
			return connectorProcess;
		}

		protected virtual IProcess AddInterfaceSubprocess( IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection )
		{
			IProcess connectorProcess = this.CreateConnectorIfNeeded( hardware, localizedConnectorName, connectorDirection );

			IProcess interfaceProcess = (IProcess)Helper.InstantiateCatalogItem( InterfaceSubprocessXName,
				this.GetUniqueInterfaceName( connectorProcess ) );

			Helper.SetValue( interfaceProcess, Symbols.AliasName, InterfaceSubprocessAliasName );
			Helper.AddSubprocess( connectorProcess, interfaceProcess );

			return interfaceProcess;
		}

		protected virtual bool HasCorrectPort(IProcess process)
		{
			return process.Ports.OfKind<IPort>(this.ConnectorPortKind).Any();
		}

		private IProcess FindConnector(IProcess hardware)
		{
			return this.GetConnectorProcesses(hardware).FirstOrDefault(this.HasCorrectPort);
		}

		private string GetUniqueInterfaceName(IProcess connectorProcess)
		{
			var interfaces = connectorProcess.Subprocesses.OfKind<IProcess>(InterfaceSubprocessKind).ToArray();
			string interfaceName = InterfaceSubprocessXName.LocalName;
			int postFix = 2;

			while ( interfaces.Any(x => x.Name == interfaceName) )
			{
				interfaceName = InterfaceSubprocessXName.LocalName + postFix.ToString();
				postFix++;
			}

			return interfaceName;
		}
	}
}
