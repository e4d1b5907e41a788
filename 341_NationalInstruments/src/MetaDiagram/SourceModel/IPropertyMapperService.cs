using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Manages user-facing properties on behalf of the environments.
	/// </summary>
	public interface IPropertyMapperService
	{
		/// <summary>
		/// Gets a list of dynamically-computed context help content.
		/// </summary>
		IEnumerable<IUserFacingProperty<ISystemModelContent>> DynamicContextHelpContent { get; }

		/// <summary>
		/// Gets the instance of <see cref="IUserFacingPropertyMapper" />.
		/// </summary>
		IUserFacingPropertyMapper UserFacingPropertyMapper { get; }
	}
}
