using System.Collections;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.DAQmxUtil;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.MeasurementStudio.Tools.DAQmx
{
	/// <summary>
	/// Provides a list of DAQmx Task ID's in use for parameter assistant.
	/// </summary>
	/// <remarks>
	/// Though this class has the word Provider in its name, it does not actually 
	/// provide help.
	/// </remarks>
	public class DAQmxTaskProvider : ItemListProvider
	{      
        string _currentTask = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="DAQmxTaskProvider"></see> class.
		/// </summary>
		public DAQmxTaskProvider()
		{
            // Tasks runs a new query on every read, so two queries happen here. With no saved
            // tasks, the selection stays an empty string.
            if (Tasks.Length > 0)
		    {
			    _currentTask = Tasks[0];
		    }
		}

		/// <summary>
		/// Gets unique identifiers for the DAQmx Task ID.
		/// </summary>
        public static string[] Tasks
		{
			get
			{
				// Although the summary speaks of IDs, this lists task names, and the expression
				// quotes the name.
				return QueryList.GetTaskQuery().GetNames();
			}
		}

		/// <summary>
		/// Gets the C++ representation of the selected DAQmx Task ID.
		/// </summary>
		public override string CppExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		/// <summary>
		/// Gets the C# representation of the selected DAQmx Task ID.
		/// </summary>
		public override string CSharpExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		/// <summary>
		/// Gets the unique identifiers for the DAQmx Task ID.
		/// </summary>
		public override ICollection Values
		{
			get
			{
				return Tasks;
			}
		}

		/// <summary>
		/// Gets a value indicating that the unique identifiers for the DAQmx Task ID
		/// are exclusive, meaning values outside that list are not valid unique 
		/// identifiers.
		/// </summary>
		public override bool ValuesExclusive
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets and sets the value of the DAQmx Task ID.
		/// </summary>
		public override object Value
		{
			get
			{
				return _currentTask;
			}
			set
			{
				// A null assignment leaves the current task selected. Other values are stored as
				// text without validation.
				if (value != null)
				{
					_currentTask = value.ToString();
				}
			}
		}

		/// <summary>
		/// Gets the Visual Basic representation of the selected DAQmx Task.
		/// </summary>
		public override string VisualBasicExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		// Creates the expression based off the current selection
		private string CreateExpression()
		{
            // With no task selected, this gives "" (two quote characters).
            return string.Format(Config.ExpFormat, _currentTask);
		}
    }
}
