/*
 * Base for repository operation results, holding an optional error and a flag for work that
 * finished only in part; HasError reports whether an error is held.
 */
using System.Collections.Generic;
using NationalInstruments.RepositoryService.WebApi.Errors;

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
	public abstract class RepositoryTuple
	{
		private ErrorModel _errorMessage;

		public ErrorModel ErrorMessage
		{
			get { return _errorMessage; }
			// A null value is ignored, so constructors given a null error leave HasError false.
			private set
			{
				if (value != null)
				{
					_errorMessage = value;
				}
			}
		}

		public bool HasError
		{
			get { return _errorMessage != null; }
		}
		
		public bool CompletedPartially { get; private set; }
		
		protected RepositoryTuple(ErrorModel errorMessage, bool completedPartially)
		{
			ErrorMessage = errorMessage;
			CompletedPartially = completedPartially;
		}

		protected RepositoryTuple(Error errorMessage)
		{
			ErrorMessage = new ErrorModel(errorMessage);
		}

		protected RepositoryTuple(ErrorModel errorMessage)
		{
			this.ErrorMessage = errorMessage;
		}

		/// <summary>
		/// A new ErrorModel is always built here, so HasError is true even when the sequence is
		/// empty.
		/// </summary>
		protected RepositoryTuple(IEnumerable<ErrorModel> errors)
		{
			ErrorMessage = new ErrorModel(errors);
		}

		protected RepositoryTuple(IEnumerable<ErrorModel> errors, bool completedPartially)
		{
			ErrorMessage = new ErrorModel(errors);
			CompletedPartially = completedPartially;
		}
		protected RepositoryTuple()
		{
		}
	}
}
