using System;


namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Summary description for HitCursorChangedEventArgs.
	/// </summary>
	internal class HitCursorChangedEventArgs:EventArgs
	{
		/// <summary>
		/// The hit point in control pixel coordinates.
		/// </summary>
		private int x;
		private int y;

		

		public HitCursorChangedEventArgs(int x, int y)
		{
			this.x=x;
			this.y=y;
		}

		public int X
		{
			get{return this.x;}
		}

		public int Y
		{
			get{return this.y;}
		}
		
	}//class ends
	
}//namespace ends
