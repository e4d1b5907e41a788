using System;
using System.Windows;
using NationalInstruments.Core.Platform.Restricted;

namespace NationalInstruments
{
	/// <summary>
	/// A utility class for supporting the DebugHost
	/// </summary>
	public static class DebugHostSupport
	{
		/// <summary>
		/// The <see cref="DependencyProperty"/> supporting debug hosts.
		/// </summary>
#if !VIPM_DEV_BUILD
		[NIHideFromIntelliSense]
#endif
		public static readonly DependencyProperty DebugHostProperty = DependencyProperty.RegisterAttached("DebugHost", typeof(IDebugHost), typeof(DebugHostSupport), new PropertyMetadata((PropertyChangedCallback)null));

		static DebugHostSupport()
		{
			DebugHostProvider = new DefaultDebugHostProvider();
		}

		/// <summary>
		/// Sets the DebugHost to the given host.
		/// </summary>
		public static void SetDebugHost(DependencyObject dependencyObject, IDebugHost host)
		{
			dependencyObject.SetValue(DebugHostProperty, host);
		}

		/// <summary>
		/// Returns the <see cref="IDebugHost"/>, or null if none is configured.
		/// </summary>
		public static IDebugHost GetDebugHost(DependencyObject dependencyObject)
		{
			if (dependencyObject == null)
			{
				return null;
			}
			return UIElementHelpers.GetPseudoInheritedValue(dependencyObject, DebugHostProperty) as IDebugHost;
		}

		internal static IDebugHostProvider DebugHostProvider { get; set; }

		private static IDebugHost GetDebugHost()
		{
			return DebugHostProvider.DebugHost;
		}

		/// <summary>
		/// Logs a message using the core <see cref="IDebugHost"/>.
		/// </summary>
		/// <param name="message">The message to log.</param>
		public static void LogMessage(string message)
		{
			var host = GetDebugHost();
			if (host != null)
			{
				host.LogMessage(message);
			}
		}

		/// <summary>
		/// Displays a debug assert with the core <see cref="IDebugHost"/>.
		/// </summary>
		/// <param name="message">The message to display.</param>
		/// <param name="displayComplete">A delegate to indicate then the display completes.</param>
		public static void DisplayDebugAssert(string message, Action<DebugAssertResult> displayComplete)
		{
			var host = GetDebugHost();
			if (host != null)
			{
				host.DisplayDebugAssert(message, displayComplete);
			}
			else
			{
				if (displayComplete != null)
				{
					displayComplete(DebugAssertResult.Continue);
				}
			}
		}
	}
}
