using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
namespace NationalInstruments.LabVIEW.Design
{
	/// <summary>
	/// Interface that is used by the <see cref="DropCommandHandler"/> to drop objects
	/// </summary>
	public interface IDropObject
	{
		/// <summary>
		/// True if object can be dropped indicating that the DropCommand should proceed.
		/// </summary>
		bool IsDropObject { get; }
	}
}
