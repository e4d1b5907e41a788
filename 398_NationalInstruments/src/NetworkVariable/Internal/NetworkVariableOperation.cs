using System.ComponentModel;
namespace NationalInstruments.NetworkVariable.Internal
{
	 /// <summary>
	 /// Hides whether completion callbacks go through an AsyncOperation, which posts to the
	 /// captured synchronization context, or are raised directly. Callers must allow for a null
	 /// AsyncOperation.
	 /// </summary>
	 internal abstract class NetworkVariableOperation
	{
		/// <summary>
		/// Gets the specific user-supplied token for this asynchronous invocation.
		/// </summary>
		public abstract object UserSuppliedState { get; }
		/// <summary>
		/// Gets the managed framework operation object.
		/// </summary>
		public abstract AsyncOperation AsyncOperation { get; }
		/// <summary>
		/// Creates the network variable operation.
		/// </summary>
		/// <param name="synchronizeCallbacks">if set to <c>true</c> specifies the event should be synchronized.</param>
		/// <param name="userToken">The user token.</param>
		/// <returns>A parameterized object of the specific network variable operation mode.</returns>
		public static NetworkVariableOperation CreateOperation(bool synchronizeCallbacks, object userToken)
		{
			if (synchronizeCallbacks)
			{
				// AsyncOperationManager captures the current SynchronizationContext here, so this
				// must run on the thread whose context should receive the callbacks.
				return new SynchronizeOperation(userToken);
			}
	        return new NativeOperation(userToken);
		}
		private class SynchronizeOperation : NetworkVariableOperation
	    {
			private readonly AsyncOperation _asyncOperation;
			public SynchronizeOperation(object userToken)
			{
				_asyncOperation = AsyncOperationManager.CreateOperation(userToken);
			}
			public override object UserSuppliedState
			{
				get { return _asyncOperation.UserSuppliedState; }
			}
			public override AsyncOperation AsyncOperation
			{
				get
				{
					return _asyncOperation;
				}
			}
		}
		private class NativeOperation : NetworkVariableOperation
	    {
			private readonly object _userToken;
			public NativeOperation(object userToken)
			{
				_userToken = userToken;
			}
			public override object UserSuppliedState
			{
				get { return _userToken; }
			}
			public override AsyncOperation AsyncOperation
			{
				get
				{
					// Null means no context was captured, and callbacks run on whatever thread
					// raises them.
					return null;
				}
			}
		}
	}
}
