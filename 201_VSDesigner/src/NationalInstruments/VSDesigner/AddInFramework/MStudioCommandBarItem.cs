using System;
using Microsoft.VisualStudio.CommandBars;

namespace NationalInstruments.VSDesigner.AddInFramework
{
	/// <summary>
	/// The handler of an add-in's command: the control that was clicked, whether the command was handled, and whether
	/// the IDE's own action is to be cancelled.
	/// </summary>
	public delegate void MStudioCommandHandler(object commandBarControl, ref bool handled, ref bool cancelDefault);

	/// <summary>
	/// An item that the add-in framework places on a Measurement Studio command bar; MStudioCommandBarItemCollection
	/// holds them. The IDE runs the item's handler when its command is executed.
	/// </summary>
	[Serializable]
	[CLSCompliant(false)]
	public class MStudioCommandBarItem
	{
		private readonly string name;
		private readonly string caption;
		[NonSerialized]
		private readonly MStudioCommandHandler handler;
		[NonSerialized]
		private CommandBarControl button;

		public MStudioCommandBarItem()
		{
		}

		public MStudioCommandBarItem(string name, string caption, MStudioCommandHandler handler)
		{
			this.name = name;
			this.caption = caption;
			this.handler = handler;
		}

		/// <summary>
		/// The command's name, unique within the add-in.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		public string Caption
		{
			get { return caption; }
		}

		public MStudioCommandHandler Handler
		{
			get { return handler; }
		}

		/// <summary>
		/// The control the IDE placed on its command bar for the item; null until the add-in is connected.
		/// </summary>
		public CommandBarControl Button
		{
			get { return button; }
			set { button = value; }
		}
	}
}
