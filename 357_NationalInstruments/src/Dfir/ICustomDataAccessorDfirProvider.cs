namespace NationalInstruments.Dfir
{
	/// <summary>
	/// An interface for custom data items that need to be implemented by a class that implements
	/// CompileInfo.IConstantValueProvider so that users dragging it will get a get/set method.
	/// </summary>
	/// <remarks>Custom Data acessors are used by the DataItemLibrary and SystemItemLibrary item libraries as well as any
	/// other library that allows users to drag drop objects to get a get/set.</remarks>
	public interface ICustomDataAccessorDfirProvider
	{
		/// <summary>
		/// Gets the <see cref="ICustomDataAccessorDfirGenerator" /> for this data item.
		/// </summary>
		ICustomDataAccessorDfirGenerator GetCustomDataAccessorDfirGenerator();
	}
}
