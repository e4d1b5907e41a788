/*
 * A value-type wrapper holds a WPF Application, with implicit conversions in both directions so it
 * can stand in for the Application. Equality compares the wrapped application by reference, and
 * two empty wrappers are equal. Current is captured from Application.Current once, during static
 * initialization, so it does not follow later changes. The Deactivated helpers attach to that
 * captured instance.
 */
using System;
using System.Diagnostics;
using System.Windows;
namespace NationalInstruments.Core
{
	public struct PlatformApplication
	{
		private Application _application;

		/// <summary>
		/// NullApplication wraps null; IsEmpty is true for it, but Resources, GetHashCode and
		/// Equals (unless given a PlatformApplication) throw on it.
		/// </summary>
		public static readonly PlatformApplication NullApplication = new PlatformApplication(null);

		/// <summary>
		/// If no Application exists when the statics initialize, Current stays empty. Outside test
		/// code, the Deactivated helpers then need a non-null application.
		/// </summary>
		public static readonly PlatformApplication Current = new PlatformApplication(Application.Current);
		public static Application Instance
		{
			get
			{
				return PlatformApplication.Current.Application;
			}
		}
		public Application Application
		{
			get
			{
				return this._application;
			}
		}
		public ResourceDictionary Resources
		{
			get
			{
				return this._application.Resources;
			}
		}
		public PlatformApplication(Application application)
		{
			this._application = application;
		}
		public Window MainWindow
		{
			get
			{
				Window result = null;
				// Returns null when there is no application, when called off the application's
				// dispatcher thread (CheckAccess fails), or when no main window is set.
				if (this.Application != null && this.Application.CheckAccess() && this.Application.MainWindow != null)
				{
					result = this.Application.MainWindow;
				}
				return result;
			}
		}
		public ResourceDictionary GetResources()
		{
			return this._application.Resources;
		}
		public bool IsEmpty
		{
			get
			{
				return this._application == null;
			}
		}
		public override int GetHashCode()
		{
			return this._application.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// Another PlatformApplication is compared by its wrapped Application; any other
			// obj is compared with the wrapped Application itself.
			if (obj is PlatformApplication)
			{
				return this == (PlatformApplication)obj;
			}
			return this._application.Equals(obj);
		}
		/// <summary>
		/// Compares the wrapped Application references, so two wrappers of the same instance are
		/// equal.
		/// </summary>
		public static bool operator ==(PlatformApplication lhs, PlatformApplication rhs)
		{
			return lhs.Application == rhs.Application;
		}
		public static bool operator !=(PlatformApplication lhs, PlatformApplication rhs)
		{
			return lhs.Application != rhs.Application;
		}
		public static implicit operator Application(PlatformApplication application)
		{
			return application._application;
		}
		public static implicit operator PlatformApplication(Application application)
		{
			return new PlatformApplication(application);
		}
		/// <summary>
		/// A no-op while GlobalTestingState.IsInTestCode is set. Removal needs the same delegate
		/// instance that was added.
		/// </summary>
		public static void AddDeactivatedHandler(EventHandler deactivated)
		{
			if (!GlobalTestingState.IsInTestCode)
			{
				PlatformApplication.Current.Application.Deactivated += deactivated;
			}
		}
		public static void RemoveDeactivatedHandler(EventHandler deactivated)
		{
			if (!GlobalTestingState.IsInTestCode)
			{
				PlatformApplication.Current.Application.Deactivated -= deactivated;
			}
		}
		/// <summary>
		/// Starts a new process from the current executable's file. This process keeps running.
		/// </summary>
		public static void Restart()
		{
			Process.Start(Process.GetCurrentProcess().MainModule.FileName);
		}
	}
}
