using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
	/// <summary>
	/// Exception that is thrown when the decompile algorithm is unable to decompile the Source Model from DFIR.
	/// </summary>
	[Serializable]
	public class DfirDecompileException : Exception
	{
		/// <summary>
		/// Constructor for DfirDecompileException.
		/// </summary>
		/// <param name="message">Message for the exception.</param>
		public DfirDecompileException(string message)
			: this(message, (NationalInstruments.Dfir.Node)null, (NationalInstruments.SourceModel.Node)null)
		{
		}

		/// <summary>
		/// Constructor for DfirDecompileException that takes in the respective VI node.
		/// </summary>
		/// <param name="message">Message for the exception.</param>
		/// <param name="viNode">VI node.</param>
		public DfirDecompileException(string message, NationalInstruments.SourceModel.Node viNode)
			: this(message, null, viNode)
		{
		}

		/// <summary>
		/// Constructor for DfirDecompileException that takes in the respective DFIR node.
		/// </summary>
		/// <param name="message">Message for the exception.</param>
		/// <param name="dfirNode">DFIR node.</param>
		public DfirDecompileException(string message, NationalInstruments.Dfir.Node dfirNode)
			: this(message, dfirNode, null)
		{
		}

		/// <summary>
		/// Constructor for DfirDecompileException.
		/// </summary>
		/// <param name="reason">Reason for exception.</param>
		/// <param name="dfirNode">DFIR node.</param>
		/// <param name="viNode">VI node.</param>
		public DfirDecompileException(string reason, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.SourceModel.Node viNode)
			: base(FormatMessage(reason, dfirNode, viNode))
		{
		}

		/// <summary>
		/// Both node arguments are typed as object because only their runtime type names go into
		/// the message.
		/// </summary>
		private static string FormatMessage(string reason, object dfirNode, object viNode)
		{
			// A null reason still yields the "Reason: " prefix, since string concatenation treats
			// null as empty.
			string message = "Reason: " + reason;
			// Each node part is appended only when that node is given. For example, a reason "bad
			// wire" with only a DFIR node gives "Reason: bad wire DFIR Type: <type name>".
			if (dfirNode != null)
			{
				message += " DFIR Type: " + dfirNode.GetType();
			}

			if (viNode != null)
			{
				message += " VI Type: " + viNode.GetType();
			}

			return message;
		}
	}
}
