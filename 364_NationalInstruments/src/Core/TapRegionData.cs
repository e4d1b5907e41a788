using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Core
{
	/// <summary>
	/// A region that can respond to tap gesture
	/// </summary>
	public class TapRegionData : RenderData
	{
		private PlatformVisual _visual;
		private PlatformImage _highlightImage;
		private Func<PlatformVisual, bool> _shouldFailHitTest;

		public event EventHandler Tapped;
		public event EventHandler Touchdown;
		public event EventHandler Touchup;

		/// <summary>
		/// Command to execute when element is tapped
		/// </summary>
		public ICommand Command { get; set; }
		/// <summary>
		/// Command parameter when executing <see cref="Command"/>
		/// </summary>
		public object CommandParameter { get; set; }

		/// <summary>
		/// Command to execute when element is pressed down
		/// </summary>
		public ICommand TouchdownCommand { get; set; }
		/// <summary>
		/// Command to execute when element is released
		/// </summary>
		public ICommand TouchupCommand { get; set; }
		/// <summary>
		/// Command parameter when executing <see cref="TouchupCommand"/> or <see cref="TouchdownCommand"/>
		/// </summary>
		public object TouchCommandParameter { get; set; }

		/// <summary>
		/// Constructor
		/// </summary>
		public TapRegionData(Func<PlatformVisual, bool> shouldFailHitTest)
			: this(PlatformImage.NullImage, shouldFailHitTest)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public TapRegionData(PlatformImage highlightImage, Func<PlatformVisual, bool> shouldFailHitTest)
		{
			_highlightImage = highlightImage;
			_shouldFailHitTest = shouldFailHitTest;
		}

		///<inheritdoc/>
		public override RenderData Clone()
		{
			// Besides what CopyToClone handles, the highlight image, the hit-test predicate,
			// the commands and their parameters are carried over.
			TapRegionData result = new TapRegionData(_highlightImage, _shouldFailHitTest);
			CopyToClone(result);
			result.Command = Command;
			result.CommandParameter = CommandParameter;
			result.TouchdownCommand = TouchdownCommand;
			result.TouchupCommand = TouchupCommand;
			result.TouchCommandParameter = TouchCommandParameter;
			return result;
		}

		///<inheritdoc/>
		protected override void RenderCore(DrawingContext drawingContext, SMSize renderSize, SMSize arrangeSize)
		{
		}

		///<inheritdoc/>
		public override SMSize DesiredSize
		{
			// Size comes only from the assigned Width and Height, because RenderCore draws
			// nothing.
			get { return new SMSize(Width, Height); }
		}

		///<inheritdoc/>
		protected override PlatformVisual CreateVisualCore(float contentsScale)
		{
			// The created visual is kept.
			_visual = CreateVisual(contentsScale);
			return _visual;
		}

		///<inheritdoc/>
		public bool HandleClick(SMPoint point)
		{
			// The point is ignored: every click counts as a tap and is always reported as handled.
			OnTapped(null, null);
			return true;
		}

		protected virtual void OnTapped(object sender, EventArgs e)
		{
			// Command runs first and only when CanExecute allows it. Tapped is raised either way,
			// always with EventArgs.Empty.
			if (Command != null && Command.CanExecute(CommandParameter))
			{
				Command.Execute(CommandParameter);
			}
			if (Tapped != null)
			{
				Tapped(sender, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Function to call when pressed down
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnTouchdown(object sender, EventArgs e)
		{
			// Touch commands run without a CanExecute check and before the matching event is
			// raised.
			if (TouchdownCommand != null)
			{
				TouchdownCommand.Execute(TouchCommandParameter);
			}

			if (Touchdown != null)
			{
				Touchdown(sender, e);
			}
		}
		/// <summary>
		/// Function to call when released
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnTouchup(object sender, EventArgs e)
		{
			if (TouchupCommand != null)
			{
				TouchupCommand.Execute(TouchCommandParameter);
			}

			if (Touchup != null)
			{
				Touchup(sender, e);
			}
		}
	}
}
