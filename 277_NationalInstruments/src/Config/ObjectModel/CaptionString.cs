/*
 * Holds a caption and description, each a literal string or a resource key resolved through an
 * attached localization source each time it is read. A getter uses the key lookup and falls back
 * to the literal when the key, source or resource manager is missing.
 */
namespace NationalInstruments.Config.ObjectModel
{
	public class CaptionString
	{
		string _text;
		string _textKey;
		string _description;
		string _descriptionKey;
		ILocalizationSource _source;

		public CaptionString()
		{
		}

		public string Text
		{
			get
			{
				// While TextKey is set and a source with a resource manager is attached, a value
				// assigned to Text is ignored on read.
				if (string.IsNullOrEmpty(_textKey) || _source == null || _source.ResourceManager == null)
				{
					return _text;
				}
				return _source.ResourceManager.GetString(_textKey, _source.Culture);
			}

			set { _text = value; }
		}

		public string TextKey
		{
			get { return _textKey; }
			set { _textKey = value; }
		}

		public string Description
		{
			get
			{
				if (string.IsNullOrEmpty(_descriptionKey) || _source == null || _source.ResourceManager == null)
				{
					return _description;
				}
				return _source.ResourceManager.GetString(_descriptionKey, _source.Culture);
			}

			set { _description = value; }
		}

		public string DescriptionKey
		{
			get { return _descriptionKey; }
			set { _descriptionKey = value; }
		}

		public ILocalizationSource LocalizationSource
		{
			get { return _source; }
			set { _source = value; }
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
