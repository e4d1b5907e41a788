using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// An error reporter for components present in the SystemModel
	/// </summary>
	[StableApi]
	public interface IErrorReporter
	{
		/// <summary>
		/// Sets an error on an a given resource.
		/// </summary>
		/// <param name="systemModelContent">The target node.</param>
		/// <param name="messageDescriptor">The message to use for the error.</param>
	    void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor);

		/// <summary>
		/// Sets an error on a given resource.
		/// </summary>
		/// <param name="systemModelContent">The target node.</param>
		/// <param name="messageDescriptor">Message details for the error.</param>
		/// <param name="attributeName">The name of the attribute to include.</param>
		/// <param name="attributeValue">The value of the attribute to include.</param>
		void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue);

		/// <summary>
		/// Sets an warning on an a given resource.
		/// </summary>
		/// <param name="systemModelContent">The target node.</param>
		/// <param name="messageDescriptor">The message to use for the warning.</param>
		void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor);

		/// <summary>
		/// Sets a warning on a given resource with the given name as a variable in the message.
		/// </summary>
		/// <param name="systemModelContent">The target node.</param>
		/// <param name="messageDescriptor">The message to use for the warning.</param>
		/// <param name="attributeName">The name of the attribute to include.</param>
		/// <param name="attributeValue">The value of the attribute to include.</param>
		void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue);
	}
}
