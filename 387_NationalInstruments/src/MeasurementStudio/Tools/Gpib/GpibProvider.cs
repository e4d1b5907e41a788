#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.BRAROLIN;

#endregion

namespace NationalInstruments.MeasurementStudio.Tools.Gpib
{
	/// <summary>
	/// Represents the GPIB provider.
	/// </summary>
	public class GpibProvider : ExpandableProvider
	{
		#region Private Members

		// The maximum number of boards.
		private const int MaxBoards = 100;

		// The list of providers that will get the boards.
		private readonly PropertyDescriptorCollection _properties;

		#endregion

		#region Constructors

		/// <summary>
		/// The GPIB provider constructor. It finds all the GPIB boards in the system
		/// and creates a provider for each.
		/// </summary>
		public GpibProvider()
		{
			_properties = new PropertyDescriptorCollection(null);

			// Each slot in this array is nonzero only for a present interface, and the slot's
			// position is the board index passed to Board below.
			int[] interfaceNumbers = GetInterfaceNumbers();

			for (int index = 0; index < interfaceNumbers.Length; index++)
			{
				// If one board fails to open or describe, it is skipped and the other boards are
				// still listed.
				try
				{
					//if the value is not 0, it is a valid interface
					if (interfaceNumbers[index] != 0)
					{
						// The array position is passed as the board index, not the value stored in
						// that slot.
						GpibBoardProvider provider = new GpibBoardProvider(index);
						_properties.Add(provider.Descriptor);
					}
				}
				catch (Exception) { }
			}
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Returns the UI name of this provider.
		/// </summary>
		public override string Name
		{
			get
			{
				// Reports a different name when no board was added, including when every board
				// threw during construction.
				if (HasBoards)
					return Resources.GpibProvider_Name;
				else
					return Resources.GpibProvider_NoBoardsName;
			}
		}

		/// <summary>
		/// Returns the properties for this provider, one for each GPIB board found.
		/// </summary>
		/// <returns></returns>
		public override PropertyDescriptorCollection GetProperties()
		{
			return _properties;
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Gets an array of interfaces numbers.
		/// </summary>
		private int[] GetInterfaceNumbers()
		{
			//create new array
			int[] result = new int[MaxBoards];

			//pass the array to the GPIB driver to be filled
			//get current boards
			NativeMethods.ibexpert(0, NativeMethods.GetInterfacesOptions, IntPtr.Zero, result);
			// The return code of ibexpert is not checked; on failure the array stays all zero and
			// no boards are listed.
			return result;
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Gets a value indicating whether or not this GPIB provider has any boards.
		/// </summary>
		private bool HasBoards
		{
			get
			{
				return _properties.Count > 0;
			}
		}

		#endregion

		#region GpibBoardProvider

		// Represents a single GPIB board.
		private class GpibBoardProvider : ItemListProvider
		{
			// The description buffer length in the gpib driver.
			private const int InterfaceDescriptionBufferLength = 100;

			// The interface index.
			private int _index;

			// Cached board description.
			private string _description;

			// The interface's name.
			private string _current;

			// The list of possible values.
			private string[] _values;

			/// <summary>
			/// Constructs a new GPIB board provider
			/// </summary>
			/// <param name="interfaceNumber">The interface number</param>
			public GpibBoardProvider(int interfaceNumber)
			{
				_index = interfaceNumber;
				_description = GetInterfaceDescription();
				using (Board board = new Board(_index))
				{
					// Interface clear is sent before the listener search so that all devices on
					// the bus are reset first.
					board.SendInterfaceClear();

					try
					{
						// An empty result is shown as the same single placeholder entry used when
						// the search fails.
						AddressCollection addresses = board.FindListeners();
						if (addresses.Count == 0)
							throw new InvalidOperationException();
						_values = new string[addresses.Count];
						for (int i = 0; i < addresses.Count; i++)
						{
							Address address = addresses[i];
							_values[i] = String.Format(CultureInfo.CurrentCulture, Resources.AddressFormat, address.PrimaryAddress, address.SecondaryAddress);
						}
					}
					catch
					{
						// Any failure during the search is shown as a single placeholder entry in
						// place of addresses.
						_values = new string[1];
						_values[0] = Resources.GpibProvider_NoDevices;
					}
				}
				// The first address starts out selected.
				_current = _values[0];
				Init();
			}

	#region Public Members

			public override string CppExpression
			{
				// The C++, C# and Visual Basic expressions all insert the same text unchanged.
				get { return _current; }
			}

			public override string CSharpExpression
			{
				get { return _current; }
			}

			public override string Description
			{
				get { return String.Format(CultureInfo.CurrentCulture, Resources.GpibProvider_BoardDescription, _index); }
			}

			public override string HelpKeyword
			{
				get { return Resources.GpibBoardProvider_HelpKeyword; }
			}

			/// <summary>
			/// Returns the UI name of this provider.
			/// </summary>
			public override string Name
			{
				get { return String.Format(CultureInfo.CurrentCulture, Resources.BoardFormat, _index, _description); }
			}

			public override object Value
			{
				get
				{
					return _current;
				}
				set
				{
					// A null assignment keeps the previous selection.
					if (value != null)
						_current = value.ToString();
				}
			}

			public override ICollection Values
			{
				get
				{
					return _values;
				}
			}

			/// <summary>
			/// Users may pick only from the found addresses, never type their own.
			/// </summary>
			public override bool ValuesExclusive
			{
				get { return true; }
			}

			public override string VisualBasicExpression
			{
				get { return _current; }
			}

	#endregion

			#region Private Members

			// Gets the interface description.
			private string GetInterfaceDescription()
			{
				//create a string builder
				StringBuilder output = new StringBuilder(InterfaceDescriptionBufferLength);

				//ask the GPIB driver for the description into the string builder
				NativeMethods.ibexpert(0, NativeMethods.GetDescriptionOption, ref _index, output);
				// The driver writes into a buffer sized at 100 characters.
				return output.ToString();
			}

			#endregion
		}

		#endregion
	}
}
