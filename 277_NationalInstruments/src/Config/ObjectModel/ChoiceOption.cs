/*
 * Pairs a caption and description with a Value that subclasses may override.
 */
namespace NationalInstruments.Config.ObjectModel
{
	public class ChoiceOption : CaptionString
	{
		public ChoiceOption()
		{
		}

		public virtual object Value { get; set; }
	}
}
