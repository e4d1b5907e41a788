/*
 * Flattens the port names of every chassis in the list into one new list, in chassis order.
 */
using System.Collections.Generic;

namespace NationalInstruments.Config.cDAQSync
{
	public class ChassisList : List<Chassis>
	{
		public List<string> Ports
		{
			get
			{
				List<string> ports = new List<string>();
				foreach (Chassis chassis in this)
				{
					ports.AddRange(chassis.Ports);
				}
				return ports;
			}
		}
	}
}
