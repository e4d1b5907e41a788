using QuaneniaSoftware.Text;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
	/// <summary>
	/// returns the root folder, which contains folders and code snippet paths
	/// </summary>
	public interface ITextCodeCodeSnippetProvider
	{
		/// <summary>
		/// It converts the .codesnippet file to a full .cs file depending on what you have
		/// after the shortcut
		/// 
		/// if we had this .codesnippet file:
		/// <CodeSnippet Format="1.0.0">
		///     <Header>
		///         <Title>class</Title>
		///         <Shortcut>class</Shortcut>
		///     </Header>
		///     <SnippetTypes>
		///         <SnippetType>Expansion</SnippetType>
		///     </SnippetTypes>
		///     <Snippet>
		///         <Code Language="TextCodeFramework">
		///             <![CDATA[namespace $namespace$ { $end$ }]]>
		///         </Code>
		///     </Snippet>
		/// </CodeSnippet>
		/// 
		/// and this code : 
		///           this_.Foo = this_.Ba|r;
		///                                 /\
		///                                 || caret offset
		/// this method will convert "class" to the .cs contents above with the correct tabs
		/// too.  
		/// Which means the xml converted to :
		/// 
		/// namespace $namespace$ { $end$ }
		/// 
		/// Meanwhile, the shortcut range is replaced by the code snippet contents
		/// 
		///           this_.Foo = this_.namespace $namespace$ { $end$ }|;
		///                                 /\
		///                                 || caret offset
		/// now we set the caret to $namespace$.  Each $$ terminated text is retrieved from the last term to the first and 
		/// added to $editabletext$ field in the return range object.  The full ranges are pushed onto the return range.  
		/// Note that later we will tab to $end$, and callers of this expect that the caret is selected at $end$.
		///
		/// </summary>
		/// <param name="shortcutRange">Range covering all the lexcial tokens and whitespace
		/// that are considered code snippet shortcuts</param>
		/// <returns>A range containing all the keywords in $$ rangely span the code snippet content. We need a range because 
		/// tabbing through the code snippets terms must be done through the nearest term that the tab is associated with to spanning the entire code snippet range.</returns>
		TextSnapshotRange TriggerCodeSnippetForOffset(TextSnapshotRange shortcutRange);

		/// <summary> Returns the code snippet root folder, which contains folders followed by code snippet paths </summary>
		ITextCodeCodeSnippetFolder CodeSnippetRootFolder { get; }
	}
}
