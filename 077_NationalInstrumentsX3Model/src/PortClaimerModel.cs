using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.ClientInterfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel.Composition;

namespace NationalInstruments.X3.Model
{
	/// <summary>
	/// Model that keeps track of the port claims of a target
	/// </summary>
	[Export(typeof(PortClaimerModel))]
	[PartMetadata("ForRootCatalog", null)]
	public class PortClaimerModel : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// String indicating the division between the daisy chain port
		/// and its ports (if any).
		/// </summary>
		public const char DaisyChainSeparator = '.';

		/// <summary>
		/// Default daisy chain value.
		/// </summary>
		public const string DefaultDaisyChainValue = "1";

		/// <summary>
		/// String indicating the separation between the two ports on a dual port block.
		/// </summary>
		public const char PortSeparator = '+';

		/// <summary>
		/// Initialize compares against this to decide whether to rebuild the port table.
		/// OnImportsSatisfied sets it to empty.
		/// </summary>
		string _target;

		/// <summary>
		/// Keyed by the full port ID "daisychain.port", e.g. "2.B". Only keys created in Initialize
		/// exist, and claims for any other port are ignored.
		/// </summary>
		Dictionary<string, PortClaim> _portClaims;

		/// <summary>
		/// The declaration order is the search priority in GetPortIDForAvailableHardware. That loop
		/// increments the stage until End, so End must stay last, and reordering changes which port
		/// is suggested.
		/// </summary>
		enum MatchStage
		{
			FullMatch,
			MatchAndAvailable,
			Available,
			MatchAndConflict,
			AvailableAndConflict,
			Conflict,
			End
		}

		/// <summary>
		/// Get the list of ports and all of their claim information
		/// </summary>
		public List<PortClaim> PortClaims
		{ 
			get 
			{
				// A new list is built on each read, but it holds the same PortClaim objects as the
				// table.
				List<PortClaim> retVal = new List<PortClaim>();
				foreach (KeyValuePair<string, PortClaim> pair in _portClaims)
				{
					retVal.Add(pair.Value);
				}
				return retVal;
			}
		}

		#region MEF

		/// <summary>
		/// BlockCollectionModelCore reference
		/// </summary>
		[Import]
		public BlockCollectionModelCore BlockCollectionModelCore { get; set; }

		/// <summary>
		/// Client reference
		/// </summary>
		[Import]
		public IClient Client { get; set; }

		/// <summary>
		/// DeviceModel reference
		/// </summary>
		[Import]
		public DeviceModel DeviceModel { get; set; }

		#endregion

		#region Public API

		/// <summary>
		/// Initialize the PortClaimerModel for a specific target
		/// </summary>
		/// <param name="target">The target in question</param>
		public void Initialize(string target)
		{
			// RemovePortClaim clears claims in place and never changes keys, so enumerating Keys
			// here does not throw. Claims are dropped even when the target is unchanged.
			foreach (string port in _portClaims.Keys)
			{
				RemovePortClaim(port);
			}
			// The port table is rebuilt only when the target changes. Re-initializing with the
			// same target keeps the ports and loses only the claims.
			if (target != _target)
			{
				_target = target;

                ObservableCollection<string> portsOnGivenTarget = new ObservableCollection<string>
                {
					//Controller ports go from port 1.1 to 4.D
                    "1.1", "1.2", "1.3", "1.4", "1.A", "1.B", "1.C", "1.D",
                    "2.1", "2.2", "2.3", "2.4", "2.A", "2.B", "2.C", "2.D",
                    "3.1", "3.2", "3.3", "3.4", "3.A", "3.B", "3.C", "3.D",
                    "4.1", "4.2", "4.3", "4.4", "4.A", "4.B", "4.C", "4.D"
                };

                // Only "NXT" gets the smaller 7-port table. Every other target string gets all 32
                // ports.
                if(target == "NXT")
                {
                    portsOnGivenTarget = new ObservableCollection<string>
                    {
						//NXT ports go from port 1.1 to 1.C
                        "1.1", "1.2", "1.3", "1.4", "1.A", "1.B", "1.C"
                    };
                }

				// The old PortClaim objects are replaced, so references held elsewhere stop being
				// updated.
				_portClaims = new Dictionary<string, PortClaim>();
				foreach (string port in portsOnGivenTarget)
				{
					_portClaims.Add(port, new PortClaim(port, PortClaimerPortStatus.NotConfigured, null));
				}
				
				NotifyPropertyChanged("Port1.AClaimManager");
			}
		}

        /// <summary>
        /// Compares only the Block reference and the status. Value and Port are ignored.
        /// </summary>
        bool PortClaimDiffers(PortClaim a, PortClaim b)
        {
            return b.Block != a.Block || b.PortStatus != a.PortStatus;
        }

		/// <summary>
		/// Attempt to reserve or remove a port claim. Reserving a port consists of passing
		/// a claim to an unclaimed port. Force claiming a port consists of passing a claim
		/// to an already reserved port. Removing a port claim consists of passing an
		/// unclaimed claim to an already reserved port. There are no other operations
		/// allowed (e.g. forced removal).
		/// </summary>
		/// <param name="newPortClaim">The new port claim</param>
		public void AddPortClaim(PortClaim newPortClaim)
		{
			// The claim is stored only if the status rules below set this flag and the claim
			// differs from the stored one. newPortClaim may be cleared or have its status changed,
			// and it is stored by reference.
			bool claimClobbered = false;
			if (_portClaims.ContainsKey(newPortClaim.Port))
			{
				PortClaim oldPortClaim = _portClaims[newPortClaim.Port];

                switch (newPortClaim.PortStatus)
                {
                    // A pending mode update always replaces the stored claim.
                    case PortClaimerPortStatus.AutoIDModeUpdatePending:
                        claimClobbered = true;
                        break;
                    case PortClaimerPortStatus.AutoIDConfigured:
                        // An auto-ID report with no block frees the port, unless the port is
                        // manually configured; in that case the manual claim is kept.
                        if (newPortClaim.Block == null)
                        {
                            //manually configured port overrides auto id port conflict
                            if (oldPortClaim.PortStatus == PortClaimerPortStatus.ManuallyConfigured)
                                break;
                            newPortClaim.Clear();
                        }
                        claimClobbered = true;
                        break;
                    case PortClaimerPortStatus.ManuallyConfigured:
                        claimClobbered = true;
                        // A manual claim with no block, or with the "NoSensor" mode, is stored as
                        // an unclaimed port.
                        if (newPortClaim.Block == null || newPortClaim.Block.Mode == "NoSensor")
                            newPortClaim.Clear();

                        // When auto-ID already holds the port: the same polygroup in a different
                        // mode becomes a pending mode update. Any other manual claim is dropped
                        // and the auto-ID claim stays.
                        if (oldPortClaim.IsPortClaimed && oldPortClaim.PortStatus == PortClaimerPortStatus.AutoIDConfigured)
                        {
                            if (newPortClaim.Block != null && newPortClaim.Block.PolyGroupName == oldPortClaim.Block.PolyGroupName && newPortClaim.Block.Mode != oldPortClaim.Block.Mode)
                            {
                                newPortClaim.PortStatus = PortClaimerPortStatus.AutoIDModeUpdatePending;
                            }
                            else
                            {
                                claimClobbered = false;
                            }
                        }
                        break;
                    case PortClaimerPortStatus.DataloggerConfigured:
                        // The flag stays false here, so a cleared datalogger claim leaves the
                        // table unchanged.
                        if (newPortClaim.Block == null || newPortClaim.Block.Mode == "NoSensor")
                            newPortClaim.Clear();
                        else if (oldPortClaim.IsPortClaimed && newPortClaim.Block.PolyGroupName == oldPortClaim.Block.PolyGroupName && oldPortClaim.PortStatus == PortClaimerPortStatus.AutoIDConfigured)
                        {
                            // A datalogger claim replaces only a same-polygroup auto-ID claim, and
                            // only when the datalogging mode differs or its dataset index is
                            // higher. It is then stored as pending. Otherwise nothing changes.
                            if (oldPortClaim.Block.HardwareModeInfo.DataloggingModeID != newPortClaim.Block.HardwareModeInfo.DataloggingModeID)
                            {
                                claimClobbered = true;
                                newPortClaim.PortStatus = PortClaimerPortStatus.AutoIDModeUpdatePending;
                            }
                            else if (oldPortClaim.Block.HardwareModeInfo.DataloggingDatasetIndex < newPortClaim.Block.HardwareModeInfo.DataloggingDatasetIndex)
                            {
                                claimClobbered = true;
                                newPortClaim.PortStatus = PortClaimerPortStatus.AutoIDModeUpdatePending;
                            }
                        }
                        break;
                    // A NotConfigured claim never changes the table. Use RemovePortClaim to free a
                    // port.
                    case PortClaimerPortStatus.NotConfigured:
                        break;
                    default:
                        break;
                }

				if (PortClaimDiffers(newPortClaim, oldPortClaim))
				{
					if (claimClobbered)
					{
						_portClaims[newPortClaim.Port] = newPortClaim;
						// Property name example: "Port2.BClaimManager".
						NotifyPropertyChanged("Port" + newPortClaim.Port + "ClaimManager");
					}
				}
			}
		}

		/// <summary>
		/// Attempt to remove a port claim
		/// </summary>
		/// <param name="portID">The ID of the port to be cleared</param>
		public void RemovePortClaim(string portID)
		{
			// Unknown ports are ignored. An already unclaimed port raises no notification.
			if (_portClaims.ContainsKey(portID))
			{
				if (_portClaims[portID].IsPortClaimed)
				{
					_portClaims[portID].Clear();
					NotifyPropertyChanged("Port" + portID + "ClaimManager");
				}
			}
		}

		/// <summary>
		/// Parses a two-port block's port claim string into an array of single port string.
		/// Removes the daisy chain value if present.
		/// </summary>
		/// <param name="ports">Two-port block port claim string. Can be null.</param>
		/// <returns>Array of strings. Can be empty.</returns>
		public static string[] GetSeparatedPorts(string ports)
		{
			// Null input gives an empty array. Example: "2.A+B" gives "A+B", then ["A", "B"]. The
			// daisy-chain prefix is not put back.
			if (ports == null)
				return new string[0];

			string strippedPorts = GetPorts(ports);
			return strippedPorts.Split(PortSeparator);
		}

        /// <summary>
        /// Return the ports from a port ID string (daisy chain and ports).
        /// Returns the passed port string when no daisy chain was present.
        /// </summary>
        /// <param name="ports">String of port IDs (daisy chain and ports).</param>
        public static string GetPorts(string ports)
        {
            if (ports == null)
                return null;

            // Examples: "2.A" gives "A", "A" gives "A", and "1.2.3" gives "2" because only the
            // second segment is used.
            string[] daisyChainPorts = ports.Split(DaisyChainSeparator);

            if (daisyChainPorts.Length == 1)
                return daisyChainPorts[0];
            else
                return daisyChainPorts[1];
        }

        /// <summary>
        /// Return the daisy chain value from a port ID string. Defaults to "1".
        /// </summary>
        /// <param name="ports">String of port IDs (daisy chain and ports).</param>
        public static string GetDaisyChain(string ports)
        {
            if (ports == null)
                return DefaultDaisyChainValue;

            // Examples: "3.B" gives "3", and "B" gives "1".
            string[] daisyChainPorts = ports.Split(DaisyChainSeparator);

            if (daisyChainPorts.Length != 1)
                return daisyChainPorts[0];
            else
                return DefaultDaisyChainValue;
        }

		/// <summary>
		/// Check if all single port IDs in the configured value are valid ports
		/// </summary>
		/// <param name="configuredValue">The configured port string (daisy chain and ports)</param>
		/// <param name="hardwarePolyGroup">Polygroup of the hardware that's trying to claim the ports</param>
		/// <returns>Boolean. False if at least one of the single port IDs was not valid, or true if they were all valid.</returns>
		public bool IsPortClaimValid(string configuredValue, PolyGroup hardwarePolyGroup)
        {
			string daisyChain = GetDaisyChain(configuredValue);
			// Example: "2.A+B" gives "2.A" and "2.B". A null value yields no ports, so the method
			// returns true. Any port missing from the table returns false.
			string[] ports = GetSeparatedPorts(configuredValue).Select(s => daisyChain + DaisyChainSeparator + s).ToArray();
            foreach (string port in ports)
			{
				if (_portClaims.ContainsKey(port))
				{
					if (!_portClaims[port].IsPortClaimValid(port, hardwarePolyGroup))
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Return the PortClaim with the passed in portID
		/// </summary>
		/// <param name="portID">portID being retrieved</param>
		/// <returns>A complete port claim object containing port claim information (e.g. Whether the port is claimed, PortStatus etc)</returns>
		public PortClaim GetPortClaim(string portID)
		{
			// Returns null for null, whitespace or unknown IDs.
			if (!string.IsNullOrWhiteSpace(portID) && _portClaims.ContainsKey(portID))
			{
				return _portClaims[portID];
			}
			return null;
		}

		#endregion

		#region Device port string calculations

		/// <summary>
		/// Set port value used by the Device code.
		/// </summary>
		/// <param name="portID">The port ID (e.g. 1.A).</param>
		/// <param name="value">The value to display.</param>
		public void SetPortValue(string portID, double value)
		{
            if (_portClaims.ContainsKey(portID))
            {
                PortClaim pc = _portClaims[portID];
                // Values are stored only on claimed ports whose hardware uses auto ID, i.e.
                // EV3AutoID is not "-1". The claimed port is expected to have a Block.
                if (pc.IsPortClaimed && pc.Block.PolyGroup.Hardware.EV3AutoID != "-1")
                {
                    // NaN is replaced by 0. Infinities pass through unchanged.
                    if (Double.IsNaN(value))
                        value = 0.0;
                    _portClaims[portID].Value = value;
                    NotifyPropertyChanged("Port" + portID + "Value");
                }
            }
		}

		/// <summary>
		/// Select ports for block placement - mostly determined by default ports, port direction
		/// </summary>
		/// <param name="hardwarePolyGroup">The type of hardware being claimed</param>
		/// <param name="portType">The port type of the block claiming the port (e.g. Output, Input or DualOutput)</param>
		/// <param name="searchDaisyChainPorts">Whether or not to search for daisy chain ports.</param>
		/// <returns>The portID of the first available hardware match or an empty string if there is no match</returns>
		public string GetPortIDForAvailableHardware(PolyGroup hardwarePolyGroup, NationalInstruments.X3.Model.Block.PortType portType, bool searchDaisyChainPorts)
		{
            // Without auto ID, every port in the direction counts as available and none as
            // conflicted.
            bool useAutoID = hardwarePolyGroup.Hardware.EV3AutoID != "-1";  

			// Both OutputPort and DualOutputPort search output ports. Direction comes from the
			// port suffix (see PortClaim.PortDirection).
			PortDirection direction = (portType == NationalInstruments.X3.Model.Block.PortType.InputPort) ? PortDirection.Input : PortDirection.Output;
			// Defaults are bare port names such as "A" or "A+B" parts, compared without the daisy
			// chain. The sort below puts defaults first (false sorts before true). OrderBy is
			// stable, so the other ports keep PortClaims order.
			string[] defaults = PortClaimerModel.GetSeparatedPorts(hardwarePolyGroup.Hardware.DefaultPort);

			// Pick the possible default port
			var claims = (from pc in PortClaims
						  where (searchDaisyChainPorts || PortClaimerModel.GetDaisyChain(pc.Port) == PortClaimerModel.DefaultDaisyChainValue) &&
								pc.PortDirection == direction
						  orderby !defaults.Contains(PortClaimerModel.GetPorts(pc.Port))
						  select pc).ToList();

			// Extract possible port subsets 
			// For each daisy chain
			//	match/match & available/available/match & conflict/available & conflict/conflict
			// For each match grouping, return the first sorted port claim with the matching daisy chain value
            var matchedPorts = from pc in claims
                               where pc.Block != null && hardwarePolyGroup.IsMatchingPolyGroup(pc.Block.PolyGroup)
                               select pc;

            // These queries are deferred, so each stage re-evaluates them against the current
            // claims.
            var availablePorts = useAutoID ? from pc in claims
                                             where pc.PortStatus == PortClaimerPortStatus.NotConfigured
											   select pc : claims;

		    var conflictedPorts = useAutoID ? from pc in claims
                                              where pc.Block != null && !hardwarePolyGroup.IsMatchingPolyGroup(pc.Block.PolyGroup)
                                              select pc : Enumerable.Empty <PortClaim>();

			// Stages are tried in enum order. Within a stage, daisy chains are tried in ascending
			// order, and the first hit wins. A full match on chain 4 therefore beats an available
			// port on chain 1.
			for (MatchStage stage = MatchStage.FullMatch; stage != MatchStage.End; stage++)
			{
				// Only chain 1 is searched unless searchDaisyChainPorts is set. The upper bound 4
				// matches the chains in the 32-port table.
				for (int i = 1; i <= (searchDaisyChainPorts ? 4 : 1); i++)
				{
					IEnumerable<PortClaim> possibilities;
					switch (stage)
					{
						case MatchStage.FullMatch:
							possibilities = matchedPorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString());
							break;
						case MatchStage.MatchAndAvailable:
							// At most one free port is appended after the matches. This lets a
							// dual-output block pair one existing match with one free port.
							possibilities = matchedPorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString())
								.Concat(availablePorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString()).Take(1));
							break;
						case MatchStage.Available:
							possibilities = availablePorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString());
							break;
						case MatchStage.MatchAndConflict:
							possibilities = matchedPorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString())
								.Concat(conflictedPorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString()).Take(1));
							break;
						case MatchStage.AvailableAndConflict:
							possibilities = availablePorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString())
								.Concat(conflictedPorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString()).Take(1));
							break;
						case MatchStage.Conflict:
							possibilities = conflictedPorts.Where(pc => GetDaisyChain(pc.Port) == i.ToString());
							break;
						default:
							return String.Empty;
					}

					switch (portType)
					{
						case NationalInstruments.X3.Model.Block.PortType.DualOutputPort:
							// Needs two ports on the same chain. They are returned in ascending
							// order, e.g. "1.C" and "1.A" on chain 1 give "1.A+C".
							if (possibilities.Count() >= 2)
							{
								string port1 = possibilities.ElementAt(0).Port;
								string port2 = possibilities.ElementAt(1).Port;
								bool prefix1 = port1.CompareTo(port2) < 0;
								string prefixPort = prefix1 ? GetPorts(port1) : GetPorts(port2);
								string suffixPort = prefix1 ? GetPorts(port2) : GetPorts(port1);

								return i.ToString() + DaisyChainSeparator
									+ prefixPort + PortSeparator
									+ suffixPort;
							}
							break;
						case NationalInstruments.X3.Model.Block.PortType.InputPort:
						case NationalInstruments.X3.Model.Block.PortType.OutputPort:
							// Single-port blocks take the first candidate, which is a default port
							// if one is available.
							if (possibilities.Count() > 0)
							{
								return possibilities.FirstOrDefault().Port;
							}
							break;
					}
				}
			}
			// An empty result means no stage produced enough ports. A dual-output block needs two
			// on one chain.
			return String.Empty;
		}

		/// <summary>
		/// Decipher the block shown on the computer from the autoID and mode.
		/// </summary>
		/// <param name="autoID">The He and EV3 autoID</param>
		/// <param name="mode">The mode the hardware is in</param>
		/// <param name="datasetIndex">The datalog dataset index</param>
		/// <returns>BlockDefinition of the block shown on the computer. Will return null if no block could be found.</returns>
		public BlockDefinition GetBlockDefinitionFromAutoID(string autoID, int mode, byte datasetIndex)
		{
			BlockCollectionModelCore BlockModel = this.BlockCollectionModelCore;
            // The autoID matches either the primary EV3AutoID or any of OtherAutoIDs.
            var blocks = from t in BlockModel.PolyGroups
                         where t.Hardware != null && (t.Hardware.EV3AutoID == autoID || t.Hardware.OtherAutoIDs.Contains(autoID))
						 from t2 in t.Blocks
							select t2;

			// Find all blocks that have the specified hardware mode
            var blockHardwareModes = from t in blocks
                                    where t.ShowInHardwarePage && t.HardwareModeInfo != null && t.HardwareModeInfo.ID == mode
                                    select t;
			
			// Prefer blocks that have the specified hardware datalog dataset index
			if (blockHardwareModes.Any())
				return blockHardwareModes.OrderBy(t => t.HardwareModeInfo.DataloggingDatasetIndex != datasetIndex).First();

			// If there are no matches for the given mode, fall back to the dataset index
			IEnumerable<BlockDefinition> blockDatasetOverride = blocks.Where(t => t.ShowInHardwarePage && t.HardwareModeInfo != null
				&& t.HardwareModeInfo.DataloggingModeID == mode && t.HardwareModeInfo.DataloggingDatasetIndex == datasetIndex);
			return blockDatasetOverride.FirstOrDefault();
		}

		/// <summary>
		/// Given a hardware definition, return whether or not it matches the claimed ports.
		/// </summary>
		/// <param name="hardwarePolyGroup">PolyGroup of the hardware being queried.</param>
		/// <param name="port">Specific port to search in. Optional.</param>
		/// <returns>"Available" if a matching claim was found, "Conflict" if the port is claimed by other hardware, "Unknown" otherwise.</returns>
		public string IsHardwareAvailable(PolyGroup hardwarePolyGroup, string port)
		{
			// With no port given, only chain 1 is searched. The result is then "Available" or
			// "Unknown" and never "Conflict".
			if (string.IsNullOrEmpty(port))
			{
                var claims = from pc in PortClaims
                             where PortClaimerModel.GetDaisyChain(pc.Port) == PortClaimerModel.DefaultDaisyChainValue
                             select pc;

				foreach (PortClaim pc in claims)
				{
					if (pc.Block != null && hardwarePolyGroup.IsMatchingPolyGroup(pc.Block.PolyGroup))
					{
						return "Available";
					}
				}
			}
			else
			{
				PortClaim pc = GetPortClaim(port);
				if (pc != null)
				{
					if (pc.Block != null && hardwarePolyGroup.IsMatchingPolyGroup(pc.Block.PolyGroup))
					{
						return "Available";
					}
					// A conflict is reported only for auto-ID hardware on a port claimed by a
					// different polygroup.
					if (pc.PortStatus == PortClaimerPortStatus.NotConfigured ||
                        hardwarePolyGroup.Hardware.EV3AutoID == "-1")
					{
						return "Unknown";
					}
					return "Conflict";
				}
			}

			return "Unknown";
		}

		#endregion

		#region IPartImportsSatisfiedNotification Members
		/// <summary>
		/// This method implements the IPartImportasSatisfiedNotification interface. Once the MEF container has imported the BlockModel,
		/// any initialization dependant on it can be executed safely in this function stub.
		/// </summary>
		public void OnImportsSatisfied()
		{
			// The table stays empty until Initialize runs. With _target empty, the first call with
			// another target builds the ports.
			_portClaims = new Dictionary<string, PortClaim>();
			_target = String.Empty;
		}
		#endregion

		#region INotifyPropertyChanged Members
		/// <summary>
		/// Notify the View that a property has been updated
		/// </summary>
		/// <param name="propertyName">The name of the property that has changed.</param>
		public void NotifyPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Implement System.ComponentModel.INotifyPropertyChanged to allow the Views to bind to properties in the Model.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion
	}

	/// <summary>
	/// Class used to keep track of the claimed ports for a given target
	/// </summary>
	public class PortClaim
	{
		/// <summary>
		/// PortID for the claimer
		/// </summary>
		public string Port { get; set; }

		/// <summary>
		/// Raw value on the port.
		/// </summary>
		public double Value { get; set; }

		/// <summary>
		/// PortClaimerPortStatus enum value corresponding to the status of the port (e.g Not configured, auto ID configured or manual port configured)
		/// </summary>
		public PortClaimerPortStatus PortStatus { get; set; }

		/// <summary>
		/// Whether or not the port has been claimed.
		/// </summary>
		public bool IsPortClaimed
		{
			get
			{
                // Any status other than NotConfigured counts as claimed, including
                // AutoIDModeUpdatePending.
                return PortStatus != PortClaimerPortStatus.NotConfigured;
			}
		}

		/// <summary>
		/// The port's direction - either input or output. Calculated with the suffix.
		/// </summary>
		public PortDirection PortDirection
		{
			get
			{
				// In ordinal order, letters sort after digits, so ports "A" to "D" are outputs and
				// "1" to "4" are inputs. Example: "2.B" is an output.
				if (String.Compare(PortClaimerModel.GetPorts(Port), "A", StringComparison.Ordinal) >= 0)
				{
					return PortDirection.Output;
				}
				else
				{
					return PortDirection.Input;
				}
			}
		}

		/// <summary>
		/// The block that's claiming the port. Null if no claim exists.
		/// </summary>
		public BlockDefinition Block { get; set; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="port">PortID of the passed in port</param>
		/// <param name="portStatus">PortClaimerPortStatus enum value corresponding to the status of the port</param>
		/// <param name="block">The block claiming the port. This can be null in which no block claim.</param>
		public PortClaim(string port, PortClaimerPortStatus portStatus, BlockDefinition block)
		{
			Port = port;
			PortStatus = portStatus;
            Value = 0.0;
			Block = block;
		}

        /// <summary>
        /// Clears the port of all claim information.
        /// </summary>
        public void Clear()
        {
            // Port is kept, and only the claim data is reset.
            Value = 0.0;
            PortStatus = PortClaimerPortStatus.NotConfigured;
            Block = null;
        }

        /// <summary>
        /// Check whether or not the port claim is valid (No conflict between block and configured port)
        /// </summary>
        /// <param name="port">port in question</param>
        /// <param name="hardwarePolyGroup">Polygroup of the hardware that's trying to claim the port</param>
        /// <returns>True of the port claim is valid and false otherwise</returns>
		public bool IsPortClaimValid(string port, PolyGroup hardwarePolyGroup)
		{
            // An unclaimed port accepts any hardware. Hardware without auto ID is always accepted.
            // Otherwise the claiming block's polygroup must match.
            if (!IsPortClaimed)
            {
                return true;
            }
            if (hardwarePolyGroup.Hardware != null && hardwarePolyGroup.Hardware.EV3AutoID == "-1")
            {
                return true;
            }
            if (hardwarePolyGroup.IsMatchingPolyGroup(Block.PolyGroup))
            {
                return true;
            }
			return false;
		}
	}
}
