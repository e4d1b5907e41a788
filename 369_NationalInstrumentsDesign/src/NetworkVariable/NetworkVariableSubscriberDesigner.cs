using NationalInstruments.Design;
using NationalInstruments.Net;
using NationalInstruments;

namespace NationalInstruments.Design.NetworkVariable
{
	/// <summary>
	/// A customized component designer for NetworkVariableSubscriber.
	/// </summary>
	internal class NetworkVariableSubscriberDesigner : ComponentBaseDesigner
	{
	}
}
