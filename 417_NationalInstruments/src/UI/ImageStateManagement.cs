using System;
using System.ComponentModel;
using NationalInstruments.UI.Converters;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	#region ImageStateManagement
	/// <summary>
	/// Defines how a graphics control saves its image state when state management is enabled.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ImageStateManagementConverter))]
	public abstract class ImageStateManagement : EnumObject
	{
		/// <include file='inc/ImageStateManagement.xml' path='docs/Save[@name="GetContextType"]/*'/>
		/// <param name="context">The context used while saving the image state.</param>
		/// <param name="args">Extra parameters needed while saving the image state.</param>
		/// <returns>A string key for the saved state. The string format depends on the state management policy.</returns>
		public abstract string Save(object context, ImageStateManagementArgs args);

		/// <include file='inc/ImageStateManagement.xml' path='docs/Ctor[@name="default"]/*'/>
		protected ImageStateManagement()
		{
		}

		/// <summary>
		/// Returns the System.Type that can be used for comparison of equality.
		/// </summary>
		public override Type UnderlyingType
		{
			// Every policy reports this base type, so ServerCache and SessionState compare as the
			// same kind of value whatever their private subclass.
			get { return typeof(ImageStateManagement); }
		}

		/// <include file='inc/ImageStateManagement.xml' path='docs/ServerCache[@name="default"]/*'/>
		public static ImageStateManagement ServerCache
		{
			get
			{
				return ServerCacheStateManagement;
			}
		}

		/// <include file='inc/ImageStateManagement.xml' path='docs/SessionState[@name="default"]/*'/>
		public static ImageStateManagement SessionState
		{
			get
			{
				return SessionStateStateManagement;
			}
		}

		/// <summary>
		/// Each policy is a single shared instance, so callers get the same object from every
		/// access.
		/// </summary>
		private static readonly ImageStateManagement ServerCacheStateManagement = new ServerCacheImageStateManagement();
		private static readonly ImageStateManagement SessionStateStateManagement = new SessionStateImageStateManagement();

		/// <summary>
		/// Subclasses differ only in which broker they pick; saving itself is shared through
		/// ImageState.Save.
		/// </summary>
		private abstract class AbstractImageStateManagement : ImageStateManagement
		{
			protected abstract StateManagementBroker StateManagementBroker { get; }

			public override string Save(object context, ImageStateManagementArgs args)
			{
				// The returned key's format depends on the broker, so callers should treat it as
				// opaque.
				return ImageState.Save(context, args, StateManagementBroker);
			}
		}

		private class ServerCacheImageStateManagement : AbstractImageStateManagement
		{
			public override string Name
			{
				// This name must stay stable because it identifies the policy when it is shown or
				// converted as text.
				get { return "ServerCache"; }
			}

			protected override StateManagementBroker StateManagementBroker
			{
				get { return StateManagementBroker.ServerCache; }
			}
		}

		private class SessionStateImageStateManagement : AbstractImageStateManagement
		{
			public override string Name
			{
				get { return "SessionState"; }
			}

			protected override StateManagementBroker StateManagementBroker
			{
				get { return StateManagementBroker.SessionState; }
			}
		}
	}
	#endregion
}
