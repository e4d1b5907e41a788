// Stand-in for the syntax editor's completion list control (a third party's library that no registry serves), compiled
// into the editor assembly with the tree's part 348: the members its completion item text reads. The list hands its
// session and the text typed so far down to the item texts in it, as inherited attached values; no popup is drawn.
using System;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>The completion list: its session and typed text, inherited by the item texts it holds.</summary>
	public class IntelliPromptCompletionList : Control {

		/// <summary>The completion session an element of the list belongs to (inherited).</summary>
		public static readonly DependencyProperty SessionProperty = DependencyProperty.RegisterAttached("Session", typeof(ICompletionSession),
			typeof(IntelliPromptCompletionList), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>The key of the text typed so far (inherited; set by the list).</summary>
		public static readonly DependencyPropertyKey TypedTextPropertyKey = DependencyProperty.RegisterAttachedReadOnly("TypedText", typeof(string),
			typeof(IntelliPromptCompletionList), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>The text typed so far (inherited).</summary>
		public static readonly DependencyProperty TypedTextProperty = TypedTextPropertyKey.DependencyProperty;

		/// <summary>Gets the completion session of an element of the list.</summary>
		public static ICompletionSession GetSession(DependencyObject obj) { return (ICompletionSession)obj.GetValue(SessionProperty); }

		/// <summary>Sets the completion session of the list.</summary>
		public static void SetSession(DependencyObject obj, ICompletionSession value) { obj.SetValue(SessionProperty, value); }

		/// <summary>Gets the text typed so far, as an element of the list sees it.</summary>
		public static string GetTypedText(DependencyObject obj) { return (string)obj.GetValue(TypedTextProperty); }

		/// <summary>Sets the text typed so far on the list.</summary>
		public void SetTypedText(string value) { this.SetValue(TypedTextPropertyKey, value ?? String.Empty); }
	}
}
