using System;
namespace NationalInstruments.NetworkVariable.Internal
{

	/// <summary>
	/// SafeHandle for the low-level subscriber type.
	/// </summary>
	internal class SubscriberHandle : ConnectionHandle
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="SubscriberHandle"/> class.
		/// </summary>
		private SubscriberHandle()
            : base()
        {
        }
		/// <summary>
		/// Creates an invalid instance.
		/// </summary>
		/// <returns>An invalid subscriber instance.</returns>
		public static SubscriberHandle CreateInvalid()
		{
            // Makes no native call. Interop marshaling also needs the private parameterless
            // constructor for the out parameter in CreateNotification.
            return new SubscriberHandle();
        }
		/// <summary>
		/// Creates a notification instance.
		/// </summary>
		/// <param name="url">The URL used by the publisher, subscriber, or network variable engine to publish or subscribe to the item.</param>
		/// <param name="dataCallBack">The callback for a subscriber or reader that goes off when a data callback arrives.</param>
		/// <param name="statusCallBack">The callback for a status change.</param>
		/// <param name="waitTime">The time to wait for the instance to be created.</param>
		/// <returns>If successful, returns a valid subscriber notification handle. Otherwise, returns an invalid subscriber notification handle.</returns>
		public static SubscriberHandle CreateNotification(string url, DataCallback dataCallBack, StatusCallback statusCallBack, int waitTime)
		{
			SubscriberHandle subscriberHandle;
			// Both delegates become native function pointers, and this method keeps no reference
			// to them. The caller must keep dataCallBack and statusCallBack reachable for the
			// subscriber's lifetime, or they may be collected while native code still calls them.
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateSubscriber(url,
                                                                                        dataCallBack,
                                                                                        statusCallBack,
                                                                                        IntPtr.Zero,
                                                                                        waitTime,
                                                                                        IntPtr.Zero,
                                                                                        out subscriberHandle));

            // Returned only after the status passed through CheckErrorAndThrow.
            return subscriberHandle;
        }
    }
}
