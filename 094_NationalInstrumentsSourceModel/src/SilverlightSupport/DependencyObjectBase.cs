using System.Windows.Shapes;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Base class deriving from <see cref="Shape"/>.
	/// </summary>
	public class DependencyObjectBase : Shape
	{
		/// <summary>
		/// Initializes a new instance of the DependencyObjectBase class.
		/// </summary>
		public DependencyObjectBase()
		{
        }
	}
}
