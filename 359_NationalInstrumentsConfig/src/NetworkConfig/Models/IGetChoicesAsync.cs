/*
 * Declares one method, BeginChoiceUpdate, with no parameters and no return value.
 */
namespace NationalInstruments.Config.NetworkConfig.Models
{
	public interface IGetChoicesAsync
	{
		void BeginChoiceUpdate();
	}
}
