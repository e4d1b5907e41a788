/*
 * Closes the window that contains this control when the tile bound as its DataContext raises
 * SoftFrontPanelOpened. Whenever the DataContext changes, the handler moves from the old tile to
 * the new one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SoftFrontPanel.Launcher;

namespace NationalInstruments.SoftFrontPanel.Launcher
{
	internal sealed class SoftFrontPanelTileOpenControl : Control
	{
		public SoftFrontPanelTileOpenControl()
		{
			DefaultStyleKey = typeof(SoftFrontPanelTileOpenControl);

			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs eventArgs)
		{
			if (eventArgs.OldValue is SoftFrontPanelTile oldSoftFrontPanelTile)
			{
				oldSoftFrontPanelTile.SoftFrontPanelOpened -= ViewModelOnOpenSoftFrontPanel;
			}

			if (eventArgs.NewValue is SoftFrontPanelTile newSoftFrontPanelTile)
			{
				newSoftFrontPanelTile.SoftFrontPanelOpened += ViewModelOnOpenSoftFrontPanel;
			}
		}

		private void ViewModelOnOpenSoftFrontPanel(object sender, EventArgs eventArgs)
		{
			// Does nothing when the control is not inside a Window.
			VisualTreeWalker.FindAncestorOfType<Window>(this)?.Close();
		}
	}
}
