using System;
using System.Globalization;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.ExecutionFramework.Tests
{
	/// <summary>
	/// What the debugger and the runtime report: pre-event bookkeeping, paused states, error reports, call stacks.
	/// </summary>
	public class DebuggingTests
	{
		/// <summary>
		/// Provides only a compiled name built from the given text; every other member returns a
		/// fixed value, and the report test uses two instances as the top-level function and the
		/// source.
		/// </summary>
		private sealed class Executable : ITopLevelExecutable
		{
			public Executable(string name)
			{
				// Every instance gets the component name "Comp", which appears after each name in
				// the expected report text.
				CompiledName = new CompilableDefinitionName(new QualifiedName(name), "Comp");
			}

			public CompilableDefinitionName CompiledName { get; }

			public string RuntimeName => CompiledName.ToString();

			public IExecutionTarget ExecutionTarget => null;

			public IRuntimeExecutionTarget RuntimeExecutionTarget => null;

			public DateTime CreatedDate => DateTime.MinValue;

			public bool MatchesUnmodifiedSource => true;

			public bool IsRunInProgressAsTopLevel => false;

			public bool IsInitialized => true;

			public ISimpleExecutionState CurrentSimpleExecutionState => null;

#pragma warning disable 67 // The test executable never changes state or reports.
			public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

			public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;

			public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;

			public event EventHandler<ErrorReportedEventArgs> ErrorReported;
#pragma warning restore 67
		}

		/// <summary>
		/// Two expected done messages are registered; the action runs only on the second one, and
		/// after that both a further done message and a further increment throw
		/// InvalidOperationException without running the action again.
		/// </summary>
		[Fact]
		public void PreEventActionRunsOnceWhenTheLastConsumerIsDone()
		{
			int calls = 0;
			var bookkeeper = new SimpleDebuggingPreEventBookkeeper(() => calls++);
			bookkeeper.IncrementExpectedDoneMessagesCount();
			bookkeeper.IncrementExpectedDoneMessagesCount();

			bookkeeper.DoneHandlingPreEvent();
			Assert.Equal(0, calls);
			// After one of the two done messages, one remains outstanding; the count is unsigned.
			Assert.Equal(1u, bookkeeper.NumberDoneMessagesStillOutstanding);
			bookkeeper.DoneHandlingPreEvent();

			Assert.Equal(1, calls);
			Assert.Throws<InvalidOperationException>(() => bookkeeper.DoneHandlingPreEvent());
			Assert.Throws<InvalidOperationException>(() => bookkeeper.IncrementExpectedDoneMessagesCount());
			Assert.Equal(1, calls);
		}

		[Fact]
		public void ExecutionIsPausedOnlyWhenPauseIsDesiredWhileSingleStepping()
		{
			// These three flags together count as paused, while PauseDesired or SingleStepping on
			// its own does not.
			Assert.True((DebugState.PauseDesired | DebugState.SingleStepping | DebugState.Broken).IsExecutionPaused());
			Assert.False(DebugState.PauseDesired.IsExecutionPaused());
			Assert.False(DebugState.SingleStepping.IsExecutionPaused());
		}

		[Fact]
		public void ErrorReportNamesTheTopLevelFunctionTheSourceAndTheMessage()
		{
			var report = new ErrorReportedEventArgs(new Executable("Top.gvi"), new Executable("Sub.gvi"), "node 1", "Out of range");

			// The text is the top-level name, then the source name in parentheses, then the
			// message after a colon; the "node 1" argument does not appear in it.
			Assert.Equal("Top.gvi:Comp (Sub.gvi:Comp): Out of range", report.ToString());
			// Formatting with the current culture gives the same text as ToString.
			Assert.Equal(report.ToString(), report.ToString(CultureInfo.CurrentCulture));
		}

		[Fact]
		public void CallStackEntriesWithMissingNamesEqualThoseWithEmptyNames()
		{
			// Null names compare equal to empty strings, while the integer argument still tells
			// entries apart: 0 against 1 makes them unequal.
			var entry = new CallStackEntry(null, null, 0, null);

			Assert.Equal(new CallStackEntry(string.Empty, string.Empty, 0, string.Empty), entry);
			Assert.NotEqual(new CallStackEntry(string.Empty, string.Empty, 1, string.Empty), entry);
			// Hashing a default entry twice gives the same value, so an entry with all its fields
			// unset can still be hashed.
			Assert.Equal(default(CallStackEntry).GetHashCode(), default(CallStackEntry).GetHashCode());
		}
	}
}
