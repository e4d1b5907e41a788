/*
 * Offers the installed GPIB interface boards as expandable properties, each board listing the
 * addresses of the listeners found on it. The constructor calls FindBoards, which asks the driver
 * through UnmanagedCode.ibexpert which of MaxBoards slots are present and what each slot's
 * description is. The present slots are packed to the front of a fixed array and counted. A
 * GpibBoardProvider is then built for each present board, and any board whose construction throws
 * is left out. Each board provider clears its interface, finds the listeners and formats each as a
 * "primary, secondary" address string, and one of these strings is the current value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using NationalInstruments.BRAROLIN;
using NationalInstruments.MeasurementStudio.ParameterAssistant;

namespace NationalInstruments.ParameterAssistant.GpibProviders
{
	/// <summary>
	/// Provides the installed GPIB interface boards and the addresses of their listeners.
	/// </summary>
	public class GpibProvider :	ExpandableProvider
	{
		const int MaxBoards					= 100;
		const int InterfaceDescriptionBufferSize = 100;
		const string DllName				= "GpibN32.dll";
		const string AddressFormat			= "{0}, {1}";
		
		const string _HelpKeyword			= "GpibParameterProvider";

		internal class SGpibInterfaceDescriptor
		{
			internal	string	InterfaceName;
			internal	int	InterfaceId;
		}

		internal class SGpibInterfaceDescriptorList
		{
			internal	SGpibInterfaceDescriptor[]	Descriptors;
			internal int							Count;
		}

		PropertyDescriptorCollection	_properties		= null;
		SGpibInterfaceDescriptorList	_interfaces		= null;

		public GpibProvider() : base()
		{
			// FindBoards must run first because it creates _interfaces, which the loop below and
			// Name both read.
			FindBoards();

			_properties = new PropertyDescriptorCollection(null);
			
			// Only the first Count descriptors are tried; FindBoards moves the present boards
			// to the front.
			for (int i=0; i < _interfaces.Count; ++i)
			{
				try
				{
					GpibBoardProvider boardProvider = new GpibBoardProvider(_interfaces.Descriptors[i]);
					_properties.Add(boardProvider.Descriptor);
				}
				catch (Exception)
				{
				}
			}

			Init();
		}

		public override string Category
		{
			get
			{
				return Resources.Strings.Category;
			}
		}

		public override string Description
		{
			get
			{
				return Resources.Strings.GpibProvider.Description;
			}
		}

		public override string HelpKeyword
		{
			get
			{
				return _HelpKeyword;
			}
		}

		public override string Name
		{
			get
			{
				// With no present boards, the provider still appears, under the no-boards name and
				// with an empty property collection.
				if (_interfaces.Count > 0)
					return Resources.Strings.GpibProvider.Name;
				else
					return Resources.Strings.GpibProvider.NoBoardsName;
			}
		}
		
		private void FindBoards()
		{
			// Option 10 fills one int per slot, and a nonzero entry marks that slot's board as
			// present.
			int [] returnCountArray	= new int[MaxBoards];

			UnmanagedCode.ibexpert(0, UnmanagedCode.GetInterfacesOptions, IntPtr.Zero, returnCountArray);

			_interfaces = new SGpibInterfaceDescriptorList();
			
			_interfaces.Descriptors = new SGpibInterfaceDescriptor[MaxBoards];

			for (int i=0; i < MaxBoards; ++i)
			{
				_interfaces.Descriptors[i] = new SGpibInterfaceDescriptor();
				
				StringBuilder sb = new StringBuilder(InterfaceDescriptionBufferSize);

				// The slot number is passed by reference, and sb is the output buffer of
				// InterfaceDescriptionBufferSize characters for that slot's description.
				UnmanagedCode.ibexpert(0, UnmanagedCode.GetDescriptionOption, ref i, sb);
				_interfaces.Descriptors[i].InterfaceName = sb.ToString();
				_interfaces.Descriptors[i].InterfaceId = i;

				// Count tallies present boards, and each present descriptor is moved to slot
				// Count so the first Count descriptors are the present boards.
				if (returnCountArray[i] != 0)
				{
					// Count never exceeds i, so a copy only writes to a slot that is already
					// filled. For example, with slots 0 and 2 present, slot 0 copies onto itself
					// and slot 2 is copied to slot 1, which leaves Count at 2.
					_interfaces.Descriptors[_interfaces.Count] = _interfaces.Descriptors[i];
					_interfaces.Count++;
				}
			}
		}
		
		public override PropertyDescriptorCollection GetProperties()
		{
			return _properties;
		}

		public override AssemblyName [] GetSupportedAssemblies()
		{
			// Only Name is set on the returned AssemblyName, and it is the single entry in the
			// array.
			AssemblyName assemblyName = new AssemblyName();
			assemblyName.Name = Config.Assembly;

			AssemblyName [] assemblyNames = new AssemblyName[1];

			assemblyNames[0] = assemblyName;

			return assemblyNames;
		}
		
		/// <summary>
		/// One board's selectable list of listener addresses, with the chosen entry returned as the
		/// expression for every language.
		/// </summary>
		private class GpibBoardProvider: ItemListProvider
		{
			const string _HelpKeyword			= "GpibParameterProviderBoards";
			int _index;
			string[] _values;
			string _current;
			string _name;
			NationalInstruments.BRAROLIN.Board _board;
			NationalInstruments.BRAROLIN.AddressCollection _ac;

			public GpibBoardProvider(SGpibInterfaceDescriptor desc)
			{
				_index = desc.InterfaceId;

				// Board creation and SendInterfaceClear sit outside the try, so a failure there
				// reaches the GpibProvider constructor, which skips this board.
				_board = new NationalInstruments.BRAROLIN.Board(_index);
				
				_board.SendInterfaceClear();

				try
				{
					_ac = _board.FindListeners();
			
					_values = new string[_ac.Count];

					for (int i = 0; i < _ac.Count; i++)
					{
						_values[i] = string.Format(AddressFormat, _ac[i].PrimaryAddress, _ac[i].SecondaryAddress);
					}
				}
				catch
				{
					// Any failure while finding listeners gives a one-entry list holding the
					// no-devices text instead of an error.
					_values = new string[1];
					_values[0] = Resources.Strings.GpibProvider.NoDevices;
				}
				
				// If FindListeners returns an empty collection, the no-devices entry is shown.
				if (_values.Length == 0)
				{
					_values = new string[1];
					_values[0] = Resources.Strings.GpibProvider.NoDevices;
				}
				// _values always has at least one entry by this point, so the first entry is safe
				// to use as the initial selection.
				_current = _values[0];
				
				// The index is added without a separator, so description "X" and index 0 give
				// "X0".
				_name = desc.InterfaceName + _index.ToString();

				Init();
			}

			public override string Category
			{
				get
				{
					return Resources.Strings.Category;
				}
			}
		
			public override string CppExpression
			{
				get
				{
					// The stored string is returned unchanged and unquoted, and the C# and Visual
					// Basic expressions return the same text.
					return _current;
				}
			}

			public override string CSharpExpression
			{
				get
				{
					return _current;
				}
			}

			public override string Description
			{
				get
				{
					return string.Format(Resources.Strings.GpibProvider.BoardDescription, _index);
				}
			}

			public override string HelpKeyword
			{
				get
				{
					return _HelpKeyword;
				}
			}

			public override string Name
			{
				get
				{
					return _name;
				}
			}

			public override object Value
			{
				get
				{
					return _current;
				}
				set
				{
					// A null value is ignored and the previous selection stays. A non-null value
					// is stored as its ToString text without being checked against _values.
					if (value != null)
					{
						_current = value.ToString();
					}
				}
			}

			public override ICollection Values
			{
				get
				{
					return _values;
				}
			}
		
			public override bool ValuesExclusive
			{
				get
				{
					return true;
				}
			}

			public override string VisualBasicExpression
			{
				get
				{
					return _current;
				}
			}
		}
	}
}
