/*
 * Declares a contract pairing a data type with a replacement grid column and a value copy.
 */
using System;
using System.Windows.Controls;
namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
	public interface ICustomColumnStrategy
	{
		Type DataType { get; }

		DataGridColumn CreateColumn(DataGridBoundColumn originalColumn);

		void CopyValue(object target, object source);
	}
}
