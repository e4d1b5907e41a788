namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
	/// <summary>
	/// Represents a link of a code template: its parameter takes the named output of the template at
	/// the link template index.
	/// </summary>
	public class TemplateLink
	{
		string _name;
		string _linkName;
		int _linkTemplateIndex;

		public TemplateLink(string name, string linkName, int linkTemplateIndex)
		{
			ParameterCheck.ValidateNotEmpty(name, "name");
			ParameterCheck.ValidateNotEmpty(linkName, "linkName");
			_name = name;
			_linkName = linkName;
			_linkTemplateIndex = linkTemplateIndex;
		}

		/// <summary>
		/// Gets the name of the linked parameter of this template.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
		/// <summary>
		/// Gets the name that the link comes from.
		/// </summary>
		public string LinkName
		{
			get { return _linkName; }
		}
		/// <summary>
		/// Gets the index of the template that the link comes from.
		/// </summary>
		public int LinkTemplateIndex
		{
			get { return _linkTemplateIndex; }
		}
	}
}
