/*
 * Progress window for importing a standalone VI, which binds through INotifyPropertyChanged. Step
 * runs from a starting value up to LastStep, the highest ConversionPhase value. Every assignment
 * to Step raises change notices for both Step and StepDescription. The description switches from
 * loading text to converting text once Step passes 2.
 */
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Resources;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Restricted.Conversion.Launcher.View
{
	public partial class ImportStandaloneVIProgressDialog : BaseWindow, INotifyPropertyChanged
	{
		private static readonly int _lastPhase = Enum.GetValues(typeof(ConversionPhase)).Cast<ConversionPhase>().Max(e => (int)e);

		/// <summary>
		/// Starts the bar a quarter of the way through the phases. If the highest phase were 10,
		/// 2.5 rounds to 2, because Math.Round rounds halves to even. The const is a compile-time
		/// value and _lastPhase is declared above, so both are set when this runs.
		/// </summary>
		private static readonly int _initialPhase = (int)Math.Round(_initialProgressPercentage * _lastPhase);

		private const double _initialProgressPercentage = 0.25;

		private int _step = _initialPhase;

		public int LastStep { get; } = _lastPhase;

		internal ImportStandaloneVIProgressDialog()
		{
			this.InitializeComponent();
		}

		public int Step
		{
			get { return _step; }

			internal set
			{
				_step = value;
				RaisePropertyChangedForAllMutableProperties();
			}
		}

		/// <summary>
		/// Steps 0 through 2 show the loading message, and higher steps show the converting
		/// message.
		/// </summary>
		public string StepDescription => Step <= 2
				 ? ClassicResources.ImportStandaloneVI_LoadingMessage
				 : ClassicResources.ImportStandaloneVI_ConvertingMessage;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChangedForAllMutableProperties()
		{
			// The handler is copied once so that it cannot become null between the check and the
			// calls.
			var propertyChanged = PropertyChanged;
			if (propertyChanged == null)
			{
				return;
			}

			propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Step"));
			propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("StepDescription"));
		}
	}
}
