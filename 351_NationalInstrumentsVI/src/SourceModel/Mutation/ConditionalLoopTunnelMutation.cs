using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
	// The conditional loop has some changes in the terminal names in version 4.0 alpha 10
	// The "node" iteration terminal becomes "i0", the "out" or "dont know" iteration terminal becomes "o0"
	// Connected wires must be updated to use the new names because this means a single terminal can do both input and output now
	internal class ConditionalLoopTunnelMutation : IXmlMutation
	{
		/// <summary>
		/// Fixed version and date, so this mutation takes no constructor arguments, unlike the
		/// other mutations here.
		/// </summary>
		private static readonly Version _version = VersionExtensions.Parse("4.0.0d10");
		private static readonly DateTime _date = new DateTime(2015, 7, 6);

		private static readonly XName[] _tunnelNames = new[]
		{
			XName.Get("LoopTunnel", "http://www.ni.com/LabVIEW.VI"),
			XName.Get("ClockDrivenLoop.Tunnel", "http://www.ni.com/LabVIEW.FPGA"),
			XName.Get("ConfigurableWhileLoop.ConfigurableLoopTunnel", "http://www.ni.com/X3")
		};

		private static readonly char[] _terminalTokenSeparator = new[] { ',' };

		public ConditionalLoopTunnelMutation()
		{
		}

		public virtual MutationAttributes Attributes => MutationAttributes.DoesNotSupportSourceFileSaving;

		public Version Version => _version;

		public DateTime DateAdded => _date;
		
		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
            addedNamespaces = null;
            // Project files have no loops, so the tunnel scan is skipped.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var mutated = false;
			var wireElements = new List<XElement>();
			var wireUpdates = new List<Tuple<string, string>>();
			var wireName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");

			// Wires and tunnels are gathered in one pass; wire joints are rewritten only after
			// every tunnel has recorded its renames.
			foreach (var element in rootElement.Descendants())
			{
				var isTunnelElement = _tunnelNames.Any(tunnelName => element.Name == tunnelName);

				// Only wires with Joints can refer to tunnel terminals.
				if (element.Name == wireName && element.Attribute("Joints") != null)
				{
					wireElements.Add(element);
				}

				if (isTunnelElement)
				{
					var terminalsAttribute = element.Attribute("Terminals");
					var tunnelIdAttribute = element.Attribute("Id");

					// Tunnels missing Terminals or Id are left as they are, since the wire
					// references need the tunnel Id.
					if (terminalsAttribute != null && tunnelIdAttribute != null)
					{
						element.SetAttributeValue("Terminals", MutateTerminalsAttribute(terminalsAttribute.Value, tunnelIdAttribute.Value, wireUpdates));
						mutated = true;
					}
				}
			}
			// With no tunnel changed, wireUpdates is empty, so the wires are left alone.
			if (!mutated) //nothing to do
			{
				return false;
			}

			foreach (var wireElement in wireElements)
			{
				var joints = wireElement.Attribute("Joints").Value;
				foreach (var update in wireUpdates)
				{
					// Replacement works on plain substrings like "(12:node)". Each tunnel Id and
					// old terminal name pair gives its own key, but an old name that equals a
					// later new name could be rewritten twice.
					joints = joints.Replace(update.Item1, update.Item2);
				}

				wireElement.SetAttributeValue("Joints", joints);
			}

			return true;
		}

		private static string MutateTerminalsAttribute(string oldTerminalsValue, string tunnelId, List<Tuple<string, string>> wireUpdates)
		{
			// Builds the new Terminals value in a fixed order: o0, then i0, then the optional
			// condition terminal.
			var output = new StringBuilder();

			// terminal names are like: { "Value (grayed)=\"1\"", "Value (grayed)=\"2\"" }
			var names = oldTerminalsValue.Split(_terminalTokenSeparator, StringSplitOptions.RemoveEmptyEntries);
			string currentTerminalName;

			// o0, the new name for the iteration terminal, ("value" could be a default value)
			var newName = "o0";
			output.Append(newName);
			var name = names[0].Trim();
			var index = name.IndexOf('=');
			// Any "=value" suffix carries over to the new name, so "node=\"1\"" becomes i0="1".
			if (index > 0)
			{
				output.Append(name.Substring(index));
				currentTerminalName = name.Substring(0, index);
			}
			else
			{
				currentTerminalName = name;
			}
			output.Append(", ");
			AddWireUpdate(tunnelId, currentTerminalName, newName, wireUpdates);

			// i0, the new name for the iteration input terminal ("node" in the earlier version)
			newName = "i0";
			output.Append(newName);
			name = names[1].Trim();
			index = name.IndexOf('=');
			if (index > 0)
			{
				output.Append(name.Substring(index));
				currentTerminalName = name.Substring(0, index);
			}
			else
			{
				currentTerminalName = name;
			}

			AddWireUpdate(tunnelId, currentTerminalName, newName, wireUpdates);

			// A third entry is renamed from the name the file stored for it, as for the others.
			if (names.Length == 3) //this is the feedback node
			{
				newName = "condition";
				output.Append(", " + newName);
				name = names[2].Trim();
				index = name.IndexOf('=');
				if (index > 0)
				{
					output.Append(name.Substring(index));
					currentTerminalName = name.Substring(0, index);
				}
				else
				{
					currentTerminalName = name;
				}

				AddWireUpdate(tunnelId, currentTerminalName, newName, wireUpdates);
			}
			return output.ToString();
		}

		private static void AddWireUpdate(string tunnelId, string oldTerminalName, string newTerminalName, List<Tuple<string, string>> wireUpdates)
		{
		// Invariant culture keeps the "(Id:terminal)" keys the same in any locale.
		wireUpdates.Add(Tuple.Create(String.Format(CultureInfo.InvariantCulture, "({0}:{1})", tunnelId, oldTerminalName), String.Format(CultureInfo.InvariantCulture, "({0}:{1})", tunnelId, newTerminalName)));
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}
	}
}
