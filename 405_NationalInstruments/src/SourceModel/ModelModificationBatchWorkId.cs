using System.Threading;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// The id of work that should be coordinated by the model manager and batch modification context manager.
	/// </summary>
	internal readonly struct ModelModificationBatchWorkId : System.IEquatable<ModelModificationBatchWorkId>
	{
		public ModelModificationBatchWorkId(string description)
		{
			_description = description;
			// Interlocked gives each instance a distinct id even across threads. The count wraps
			// only after 2^32 constructions.
			_id = System.Threading.Interlocked.Increment(ref _nextId);
		}

		/// <summary>
		/// Two ids are equal if their ids are equal.
		/// </summary>
		public bool Equals(ModelModificationBatchWorkId other) => other._id == _id;

		/// <summary>
		/// Two <see cref="ModelModificationBatchWorkId"/> are equal if their ids are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is ModelModificationBatchWorkId batchId ? Equals(batchId) : false;
		}

		/// <summary>
		/// The hash is just the id.
		/// </summary>
		public override int GetHashCode()
		{
			// A null id hashes to 0.
			return _id.GetHashCode();
		}

		public override string ToString()
		{
			// The description is for display only and plays no part in equality.
			return "ModelModificationBatchWorkId." + _description;
		}

		public static bool operator ==(ModelModificationBatchWorkId left, ModelModificationBatchWorkId right) =>
			left.Equals(right);

		public static bool operator !=(ModelModificationBatchWorkId left, ModelModificationBatchWorkId right) =>
			!left.Equals(right);

		private static int _nextId;
		/// <summary>
		/// A default instance leaves this null, so all default ids equal each other and no
		/// constructed id.
		/// </summary>
		private readonly int? _id;
		private readonly string _description;
	}
}
