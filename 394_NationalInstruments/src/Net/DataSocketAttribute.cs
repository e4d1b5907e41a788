/*
 * Holds a name paired with a DataSocketData value; both are fixed at construction, exposed through
 * read-only properties, and only code in the same assembly can create one.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Net
{
	/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/class[@name="DataSocketAttribute"]/*' />
	public class DataSocketAttribute
	{
		private string _name;
		private DataSocketData _data;
		
		internal DataSocketAttribute( string name, DataSocketData data )
		{
			_name = name;
			_data = data;
		}

		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketAttribute.ToString"]/*' />
		public override string ToString()
		{
			// The data's own ToString checks that it has not been disposed, so formatting an
			// attribute whose data was disposed throws ObjectDisposed here too.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Name={1},Data={2}",
				this.GetType().Name, this._name, this._data.ToString());
		}
				
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketAttribute.Name"]/*' />
		[SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames")]
		public string Name { get { return _name; } }
		
		/// <include file='MasterSource\NetAPI.Net\DataSocket.Net\Include\merged_DataSocketDoc.xml' path='docs/member[@name="DataSocketAttribute.Data"]/*' />
		public DataSocketData Data { get { return _data; } }
	}
}
