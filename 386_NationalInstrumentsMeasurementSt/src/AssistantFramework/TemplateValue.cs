namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
	/// <summary>
	/// Represents a named value of a code template.
	/// </summary>
	public class TemplateValue
	{
		string _name;
		object _value;

		public TemplateValue(string name, object value)
		{
			ParameterCheck.ValidateNotEmpty(name, "name");
			_name = name;
			_value = value;
		}

		/// <summary>
		/// Gets the value's name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
		/// <summary>
		/// Gets the value.
		/// </summary>
		public object Value
		{
			get { return _value; }
		}
	}
}
