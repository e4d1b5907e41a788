using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
	/// <summary>
	/// Encapsulates the context states parameter for the command.
	/// </summary>
	internal class ContextStatesParameter
	{
		/// <summary>
		/// Create a new instance of the class.
		/// </summary>
		public ContextStatesParameter()
		{
			// Unknown tells the commands to fall back to the data type read from the selected
			// content.
			AssumedValriTor = PFTypes.Unknown;
			// Stays zero until a caller sets a size for the last dimension of a 2D array.
			DimensionLastArraySize = 0;
		}

		/// <summary>
		/// Gets or sets the data type assumed for the content.
		/// </summary>
		public ValriTor AssumedValriTor { get; set; }

		/// <summary>
		/// Gets or sets the DimensionLastArraySize parameter to set when creating a 2D array.
		/// </summary>
		public uint DimensionLastArraySize { get; set; }

		/// <summary>
		/// Gets or sets a data element that represents the data element currently active.
		/// </summary>
		public IDataElement ActiveDataElement { get; set; }
	}
}
