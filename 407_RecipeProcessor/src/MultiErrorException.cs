/*
 * Collects parser diagnostics as text inside one exception object that is thrown once enough have
 * been gathered. Every Add method funnels into one of two Record overloads; the located one puts a
 * line and character prefix on the entry before the plain one appends it with a newline and bumps
 * the counter. Record throws the instance itself as soon as the count passes the limit, and the
 * Fail and Throw methods record an entry and throw at once. Callers can also collect quietly and
 * call ThrowIfErrors at the end, which throws only if at least one entry was recorded.
 */
using System;
using NationalInstruments.RecipeProcessor;

internal class MultiErrorException :Exception
{		
	/// <summary>
	/// Accumulated diagnostic text, one entry per line; Message and ToString both return it.
	/// </summary>
	private string error;
	/// <summary>
	/// Counts entries added through Record; AppendText does not change it.
	/// </summary>
	private int count ;
	/// <summary>
	/// Defaults to 10 in the constructor; with that default the eleventh recorded entry throws.
	/// </summary>
	private int maxErrors;

	#region Properties		
	public override string  Message
	{
		get
		{				
			return ToString();
		}
	}
	#endregion

	#region Public methods
	public MultiErrorException():base(ResourceLoader.Keys.PictureKey)
	{						
		count=0;
		maxErrors=10;
		error=string.Empty;
	} 

	/// <summary>
	/// Text appended here is neither counted nor able to trigger the limit, so ThrowIfErrors
	/// ignores it unless a counted entry also exists.
	/// </summary>
	public void AppendText(string _message)
	{
		error+=_message + System.Environment.NewLine;			
	}
	#endregion

	public int GetMaxErrors()
	{			
		return this.maxErrors;
	}
	
	/// <summary>
	/// A limit of 0 makes the very first recorded entry throw; this only takes effect for entries
	/// recorded after the call.
	/// </summary>
	public void SetMaxErrors(int _maxErrors)
	{			
		this.maxErrors=_maxErrors;
	}
	
	/// <summary>
	/// Throws an exception if an error has been recorded so far
	/// </summary>		
	public void ThrowIfErrors()
	{						
		// A non-empty error text alone does not throw; the count has to be above zero.
		if(count>0)
		{
			throw(this)	;
		}
	}		

	public override string ToString()
	{
		return this.error;
	}
	
	
	#region Helper methods for line errors
	public void AddError(int line, int offset, string _message)
	{
		Record(line, offset, "", new string[]{_message});		
	}

	public void AddWarning(int line, int offset, string _message)
	{
		Record(line, offset, "", new string[]{_message});		
	}

	public void AddNote(int line, int offset, string _message)
	{
		Record(line, offset, "", new string[]{_message});		
	}

	public void AddErrorAt(int line, int offset)
	{
		Record(line, offset, "", new string[]{});		
	}

	public void AddFormatted(string _message)
	{
		Record("", new string[]{_message});		
	}
	#endregion

	#region Helper methods
	public void AddCharError(int line, int offset, char _token)
	{ 
		Record(line, offset, "", new string[]{_token.ToString()});		
	}
	/// <summary>
	/// The token is reported by the name Token.GetTokenName gives it.
	/// </summary>
	public void AddTokenError(int line, int offset,TokenType _token)
	{
		this.Record(line, offset ,"",new string[]{Token.GetTokenName(_token)});		
	}
	/// <param name="line">Line number at which Error Occurred</param>
	/// <param name="offset">Character number at which Error Occurred</param> 
	/// <param name="_expected">The token expected</param> 
	/// <param name="_encounter">The token encountered</param> 
	public void AddTokenPairError(int line, int offset,TokenType _expected,TokenType _encounter)
	{			
		// Only the expected token is passed on; the recorded entry is the same as AddTokenError
		// would produce.
		AddTokenError(line, offset,_expected);
	}

	public void AddInfoAt(int line, int offset)
	{
		Record(line, offset, "", new string[]{});	
	}

	/// <summary>
	/// Record may already throw here if this entry crosses the limit; otherwise the throw on the
	/// next line does.
	/// </summary>
	public void FailNow()
	{
		Record("",new string[]{});					
		throw(this);
	}

	public void ThrowAt(int line, int offset)
	{
		Record(line, offset, "", new string[]{});	
		throw(this);
	}

	public void FailAt(int line, int offset)
	{
		Record(line, offset, "", new string[]{});	
		throw(this);
	}

	/// <param name="line">Line number at which Error Occurred</param>
	/// <param name="offset">Character number at which Error Occurred</param> 
	public void AddDetail(int line, int offset, string _message)
	{
		Record(line, offset, "", new string[]{_message});				
	}

	public void AddCaution(int line, int offset)
	{
		Record(line, offset, "", new string[]{});	
	}

	public void AddHint(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddSuggestion(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddDeprecation(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddInconsistency(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddOmission(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddDuplicate(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddDetailedCaution(int line, int offset, string _message)
	{
		Record(line, offset, "", new string[]{_message});	
	}

	public void AddMissing(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddUnexpected(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddInvalid(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddOverflow(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddPending(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void FailOverflow(int line, int offset)
	{
		Record(line, offset, "", new string[]{});	
		throw(this);
	}

	public void AddRange(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void FailRange(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
		throw(this);
	}

	public void AddTruncation(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddUnterminated(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddRaw(string _message)
	{
		Record("" + _message, new string[]{});
	}

	public void AddContextDetail(int line, int offset, string _message)
	{
		Record(line, offset, "", new string[]{_message});
	}
	
	public void AddMismatch(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddRepeat(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddEmpty(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddTrailing(int line, int offset)
	{
		Record(line, offset, "", new string[]{});
	}

	public void AddLocatedNote(int line, int offset, string _message)
	{
		Record(line, offset, "", new string[]{_message});
	}
	
	public void AddClosing(int line, int offset)
	{
		Record(line, offset, "", new string[]{});						
	}
	
	public void AddOpening(int line, int offset)
	{
		Record(line, offset, "", new string[]{});			
	}

	public void AddBalance(int line, int offset)
	{
		Record(line, offset, "", new string[]{});			
	}

	public void AddLocatedHint(int line, int offset, string _message)
	{
		this.Record(line, offset,"",new String[]{}); 
	}

	public void FailClosing(int line, int offset)
	{
		Record(line, offset, "", new string[]{});						
		throw(this);
	}

	public void AddSpacing(int line, int offset)
	{
		Record(line, offset, "", new string[]{});						
	}
	#endregion

	#region Private Helpers	

	/// <summary>
	/// Stub to show a simple error message.
	/// </summary>
	/// <param name="_message">The error message</param>
	private void Record(string _message, params string[] _obj)
	{
		// The message is used as a format string with the parameters filled in before the newline
		// is appended.
		this.error+=string.Format(_message,_obj) + System.Environment.NewLine;			
		// The count is incremented before the comparison, so with maxErrors 10 the throw happens
		// on the eleventh entry, after its text has been appended.
		if(++count>maxErrors)
		{
			throw(this);
		}
	}

	private void Record(int line, int offset, string _message,params string[] param)
	{
		this.Record(string.Format("Error at Line {0} Character {1} /r/n",line,offset) + _message, param);			
	}
	#endregion
}
