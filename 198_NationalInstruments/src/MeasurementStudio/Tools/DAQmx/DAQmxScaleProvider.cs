using System;
using System.Collections;
using System.Runtime.InteropServices;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.DAQmxUtil;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.MeasurementStudio.Tools.DAQmx
{
	public class DAQmxScaleProvider : ItemListProvider
	{      
        string _currentScale = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="DAQmxScaleProvider"></see> class.
		/// </summary>
		public DAQmxScaleProvider()
		{
            // Scales queries again on each read, so it runs twice here. With no scales, the
            // selection stays empty.
            if (Scales.Length > 0)
		    {
			    _currentScale = Scales[0];
		    }
		}

		/// <summary>
		/// Gets the names of the DAQmx scales.
		/// </summary>
        public static string[] Scales
		{
			get
			{
				// This goes through the local GetNames helper, which refreshes the query before
				// reading it.
				return GetNames(QueryList.GetScaleQuery());
			}
		}

		/// <summary>
		/// Gets the C++ representation of the selected DAQmx scale.
		/// </summary>
		public override string CppExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		/// <summary>
		/// Gets the C# representation of the selected DAQmx scale.
		/// </summary>
		public override string CSharpExpression
		{
			get
			{
				return CreateExpression();
			}
		}

		/// <summary>
		/// Gets the names of the DAQmx scales.
		/// </summary>
		public override ICollection Values
		{
			get
			{
				return Scales;
			}
		}

		/// <summary>
		/// Gets a value indicating that the DAQmx scale names
		/// are exclusive, meaning values outside that list are not valid
		/// scales.
		/// </summary>
		public override bool ValuesExclusive
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets and sets the selected DAQmx scale.
		/// </summary>
		public override object Value
		{
			get
			{
				return _currentScale;
			}
			set
			{
				if (value != null)
				{
					_currentScale = value.ToString();
				}
			}
		}

		/// <summary>
		/// Gets the Visual Basic representation of the selected DAQmx Scale.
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
            return string.Format(Config.ExpFormat, _currentScale);
		}

        /// <summary>
        /// Refresh comes first so that Length and the items read afterwards reflect the same
        /// refreshed list. An empty list gives an empty array, never null.
        /// </summary>
        public static string[] GetNames(QueryList queryList)
        {
            queryList.Refresh();
            string[] items = new string[queryList.Length];
            for (int index = 0; index < queryList.Length; index++)
            {
                // Only the Name of each item is kept. Indexes run from 0 to Length - 1.
                items[index] = queryList.Item(index).Name;
            }
            return items;
        }

        /// <summary>
        /// Returns the ObjectID of the first task whose name matches exactly using ordinal string
        /// equality. Returns Guid.Empty when no task matches.
        /// </summary>
        public static Guid GetTaskID(string taskName)
        {
            QueryList qlist = QueryList.GetTaskQuery();
            // Refreshed before enumerating, so tasks saved since the last query can still be
            // found.
            qlist.Refresh();
            foreach (QueryListItem qitem in qlist)
            {
                if (qitem.Name == taskName)
                    return qitem.ObjectID;
            }
            return Guid.Empty;
        }
	}
}
