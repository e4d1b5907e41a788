namespace NationalInstruments.Dfir {
using System;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;
using Stack 		= Antlr.Runtime.Collections.StackList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;

using Antlr.Runtime.Tree;

using System.Linq;
using NationalInstruments.Compiler;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.1.3")]
public class ConditionalExpressionParser : Parser
{
    public static readonly string[] tokenNames = new string[] {
        "<invalid>", "<EOR>", "<DOWN>", "<UP>", "ROOT", "BooleanLiteral", "Or", "And", "Variable", "Equal", "NotEqual", "StringLiteral", "WS"
    };
    public const int StringLiteral = 11;
    public const int WS = 12;
    public const int Variable = 8;
    public const int NotEqual = 10;
    public const int Or = 6;
    public const int Equal = 9;
    public const int EOF = -1;
    public const int ROOT = 4;
    public const int BooleanLiteral = 5;
    public const int And = 7;

    public ConditionalExpressionParser(ITokenStream input)
    	: this(input, new RecognizerSharedState()) {
    }

    protected ITreeAdaptor adaptor = new CommonTreeAdaptor();

    public ConditionalExpressionParser(ITokenStream input, RecognizerSharedState state)
    	: base(input, state)
    {
        this.InitializeCyclicDFAs();
    }



    public ITreeAdaptor TreeAdaptor
    {
    	get { return this.adaptor; }
    	set { this.adaptor = value; }
    }
    public override String[] TokenNames {
		get { return ConditionalExpressionParser.tokenNames; }
    }

    public override String GrammarFileName {
		get { return "ConditionalExpression.g"; }
    }


    public override void ReportError(RecognitionException e) 
    {
        throw new antlr.ANTLRException("RecognitionException", e);
    }

    public SymbolTable CompilerSymbols { get; set; }

    private bool IsEnabled(string booleanLiteral)
    {
        switch (booleanLiteral)
        {
            case "Enabled":
            case "True":
                return true;
            case "Disabled":
            case "False":
                return false;
            default:
                return false;
        }
    }

    private object GetSymbolValueOrDefault(string variable) 
    {
        var variableSymbol = CompilerSymbols.FirstOrDefault((symbol) => symbol.Name.Equals(variable));
        return variableSymbol == null ? string.Empty : variableSymbol.Value;
    }

    /// <summary>
    /// Compares a symbol value with a literal.
    /// Removes quotes from the literal before the comparision.
    /// </summary>
    private bool CompareEqual(object value1, object value2)
    {
        return value1.Equals(value2.ToString().Replace("\"", string.Empty));
    }

    private bool CompareNotEqual(object value1, object value2)
    {
        return !value1.Equals(value2.ToString().Replace("\"", string.Empty));
    }

    public class conditionalExpression_return : ParserRuleReturnScope
    {
        public bool value;
        private object tree;
        public override object Tree
        {
            get { return tree; }
            set { tree = value; }
        }
    };

    // $ANTLR start "conditionalExpression"
    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:153:1: conditionalExpression returns [bool value] : expression EOF ;
    public ConditionalExpressionParser.conditionalExpression_return conditionalExpression() // throws RecognitionException [1]
    {   
        ConditionalExpressionParser.conditionalExpression_return retval = new ConditionalExpressionParser.conditionalExpression_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken EOF2 = null;
        ConditionalExpressionParser.expression_return expression1 = default(ConditionalExpressionParser.expression_return);


        RewriteRuleTokenStream stream_EOF = new RewriteRuleTokenStream(adaptor,"token EOF");
        RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor,"rule expression");
        try 
    	{
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:154:4: ( expression EOF )
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:156:18: expression EOF
            {
            	PushFollow(FOLLOW_expression_in_conditionalExpression112);
            	expression1 = this.expression();
            	state.followingStackPointer--;

            	stream_expression.Add(expression1.Tree);
            	EOF2 = (IToken)Match(input,EOF,FOLLOW_EOF_in_conditionalExpression114);  
            	stream_EOF.Add(EOF2);



            	// AST REWRITE
            	// elements:          expression
            	// rule labels:       retval
            	retval.value =  (expression1 != null? expression1.value : false) ;

            	retval.Tree = root_0;
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? (object)(retval.Tree) : null);
            	root_0 = (object)adaptor.GetNilNode();
            	// 161:5: -> ^( ROOT expression )
            	{
            	    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:161:8: ^( ROOT expression )
            	    {
            	    object root_1 = (object)adaptor.GetNilNode();
            	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(ROOT, "ROOT"), root_1);

            	    adaptor.AddChild(root_1, stream_expression.NextTree());

            	    adaptor.AddChild(root_0, root_1);
            	    }

            	}

            	retval.Tree = root_0;

            	((RuleReturnScope)retval).Tree = root_0;

            	retval.Stop = input.LT(-1);

            	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken)retval.Start, (IToken)retval.Stop);
            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        		
            // Conversion of the second argument necessary, but harmless
            retval.Tree = (object)adaptor.ErrorNode(input, (IToken)retval.Start, input.LT(-1), re);
            		  
        }
        return retval;
    }
    // $ANTLR end "conditionalExpression"

    public class expression_return : ParserRuleReturnScope
    {
        public bool value;
        private object tree;
        public override object Tree
        {
            get { return tree; }
            set { tree = value; }
        }
    };

    // $ANTLR start "expression"
    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:167:1: expression returns [bool value] : ( conditionalOrExpression | BooleanLiteral );
    public ConditionalExpressionParser.expression_return expression() // throws RecognitionException [1]
    {   
        ConditionalExpressionParser.expression_return retval = new ConditionalExpressionParser.expression_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken BooleanLiteral5 = null;
        ConditionalExpressionParser.conditionalOrExpression_return conditionalOrExpression3 = default(ConditionalExpressionParser.conditionalOrExpression_return);


        object BooleanLiteral5_tree=null;

        try 
    	{
        	int alt1 = 2;
        	int LA1_0 = input.LA(1);

        	if ( (LA1_0 == Variable) )
        	{
        	    alt1 = 1;
        	}
        	else if ( (LA1_0 == BooleanLiteral) )
        	{
        	    alt1 = 2;
        	}
        	else 
        	{
        	    NoViableAltException nvae_d1s0 =
        	        new NoViableAltException("", 1, 0, input);

        	    throw nvae_d1s0;
        	}
        	switch (alt1) 
        	{
        	    case 1 :
        	        // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:171:7: conditionalOrExpression
        	        {
        	        	root_0 = (object)adaptor.GetNilNode();

        	        	PushFollow(FOLLOW_conditionalOrExpression_in_expression138);
        	        	conditionalOrExpression3 = this.conditionalOrExpression();
        	        	state.followingStackPointer--;
        	        	adaptor.AddChild(root_0, conditionalOrExpression3.Tree);
        	        	retval.value =  (conditionalOrExpression3 != null? conditionalOrExpression3.value : false) ;

        	        }
        	        break;
        	    case 2 :
        	        // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:172:7: BooleanLiteral
        	        {
        	        	root_0 = (object)adaptor.GetNilNode();

        	        	BooleanLiteral5 = (IToken)Match(input, BooleanLiteral, FOLLOW_BooleanLiteral_in_expression144);
        	        	BooleanLiteral5_tree = (object)adaptor.Create(BooleanLiteral5);
        	        	adaptor.AddChild(root_0, BooleanLiteral5_tree);
        	        	retval.value =  IsEnabled((BooleanLiteral5!=null?BooleanLiteral5.Text:null)) ;

        	        }
        	        break;

        	}
        	retval.Stop = input.LT(-1);

        	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
        	adaptor.SetTokenBoundaries(retval.Tree, (IToken)retval.Start, (IToken)retval.Stop);
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        		
            // Conversion of the second argument necessary, but harmless
            retval.Tree = (object)adaptor.ErrorNode(input, (IToken)retval.Start, input.LT(-1), re);
            		  
        }
        return retval;
    }
    // $ANTLR end "expression"

    public class conditionalOrExpression_return : ParserRuleReturnScope
    {
        public bool value;
        private object tree;
        public override object Tree
        {
            get { return tree; }
            set { tree = value; }
        }
    };

    // $ANTLR start "conditionalOrExpression"
    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:174:1: conditionalOrExpression returns [bool value] : conditionalAndExpression ( Or conditionalAndExpression )* ;
    public ConditionalExpressionParser.conditionalOrExpression_return conditionalOrExpression() // throws RecognitionException [1]
    {   
        ConditionalExpressionParser.conditionalOrExpression_return retval = new ConditionalExpressionParser.conditionalOrExpression_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken Or7 = null;
        ConditionalExpressionParser.conditionalAndExpression_return conditionalAndExpression6 = default(ConditionalExpressionParser.conditionalAndExpression_return);

        ConditionalExpressionParser.conditionalAndExpression_return conditionalAndExpression8 = default(ConditionalExpressionParser.conditionalAndExpression_return);


        object Or7_tree=null;

        try 
    	{
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:175:4: ( conditionalAndExpression ( Or conditionalAndExpression )* )
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:175:6: conditionalAndExpression ( Or conditionalAndExpression )*
            {
            	root_0 = (object)adaptor.GetNilNode();

            	PushFollow(FOLLOW_conditionalAndExpression_in_conditionalOrExpression164);
            	conditionalAndExpression6 = this.conditionalAndExpression();
            	state.followingStackPointer--;
            	adaptor.AddChild(root_0, conditionalAndExpression6.Tree);
            	retval.value =  (conditionalAndExpression6 != null? conditionalAndExpression6.value : false) ;
            	// src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:175:77: ( Or conditionalAndExpression )*
            	do 
            	{
            	    int alt2 = 2;
            	    int LA2_0 = input.LA(1);

            	    if ( (LA2_0 == Or) )
            	    {
            	        alt2 = 1;
            	    }

            	    if (alt2 != 1)
            	    {
            	        break;
            	    }

            	    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:175:79: Or conditionalAndExpression
            	    Or7=(IToken)Match(input,Or,FOLLOW_Or_in_conditionalOrExpression170);
            	    Or7_tree = (object)adaptor.Create(Or7);
            	    root_0 = (object)adaptor.BecomeRoot(Or7_tree, root_0);
            	    PushFollow(FOLLOW_conditionalAndExpression_in_conditionalOrExpression177);
            	    conditionalAndExpression8 = this.conditionalAndExpression();
            	    state.followingStackPointer--;
            	    adaptor.AddChild(root_0, conditionalAndExpression8.Tree);
            	    retval.value =  retval.value || ((conditionalAndExpression8 != null? conditionalAndExpression8.value : false));
            	} while (true);



            	retval.Stop = input.LT(-1);

            	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken)retval.Start, (IToken)retval.Stop);
            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        		
            // Conversion of the second argument necessary, but harmless
            retval.Tree = (object)adaptor.ErrorNode(input, (IToken)retval.Start, input.LT(-1), re);
            		  
        }
        return retval;
    }
    // $ANTLR end "conditionalOrExpression"

    public class conditionalAndExpression_return : ParserRuleReturnScope
    {
        public bool value;
        private object tree;
        public override object Tree
        {
            get { return tree; }
            set { tree = value; }
        }
    };

    // $ANTLR start "conditionalAndExpression"
    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:177:1: conditionalAndExpression returns [bool value] : equalExpression ( And equalExpression )* ;
    public ConditionalExpressionParser.conditionalAndExpression_return conditionalAndExpression() // throws RecognitionException [1]
    {   
        ConditionalExpressionParser.conditionalAndExpression_return retval = new ConditionalExpressionParser.conditionalAndExpression_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken And10 = null;
        ConditionalExpressionParser.equalExpression_return equalExpression9 = default(ConditionalExpressionParser.equalExpression_return);

        ConditionalExpressionParser.equalExpression_return equalExpression11 = default(ConditionalExpressionParser.equalExpression_return);


        object And10_tree=null;

        try 
    	{
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:178:4: ( equalExpression ( And equalExpression )* )
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:178:6: equalExpression ( And equalExpression )*
            {
            	root_0 = (object)adaptor.GetNilNode();

            	PushFollow(FOLLOW_equalExpression_in_conditionalAndExpression199);
            	equalExpression9 = this.equalExpression();
            	state.followingStackPointer--;
            	adaptor.AddChild(root_0, equalExpression9.Tree);
            	retval.value =  (equalExpression9 != null? equalExpression9.value : false) ;
            	// src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:178:71: ( And equalExpression )*
            	do 
            	{
            	    int alt3 = 2;
            	    int LA3_0 = input.LA(1);

            	    if ( (LA3_0 == And) )
            	    {
            	        alt3 = 1;
            	    }

            	    if (alt3 != 1)
            	    {
            	        break;
            	    }

            	    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:178:73: And equalExpression
            	    And10=(IToken)Match(input,And,FOLLOW_And_in_conditionalAndExpression205);
            	    And10_tree = (object)adaptor.Create(And10);
            	    root_0 = (object)adaptor.BecomeRoot(And10_tree, root_0);
            	    PushFollow(FOLLOW_equalExpression_in_conditionalAndExpression212);
            	    equalExpression11 = this.equalExpression();
            	    state.followingStackPointer--;
            	    adaptor.AddChild(root_0, equalExpression11.Tree);
            	    retval.value =  retval.value && ( (equalExpression11 != null? equalExpression11.value : false)) ;
            	} while (true);



            	retval.Stop = input.LT(-1);

            	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken)retval.Start, (IToken)retval.Stop);
            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        		
            // Conversion of the second argument necessary, but harmless
            retval.Tree = (object)adaptor.ErrorNode(input, (IToken)retval.Start, input.LT(-1), re);
            		  
        }
        return retval;
    }
    // $ANTLR end "conditionalAndExpression"

    public class equalExpression_return : ParserRuleReturnScope
    {
        public bool value;
        private object tree;
        public override object Tree
        {
            get { return tree; }
            set { tree = value; }
        }
    };

    // $ANTLR start "equalExpression"
    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:181:1: equalExpression returns [bool value] : ( Variable Equal literal ) -> ^( Equal Variable literal ) | ( Variable NotEqual literal ) -> ^( NotEqual Variable literal );
    public ConditionalExpressionParser.equalExpression_return equalExpression() // throws RecognitionException [1]
    {   
        ConditionalExpressionParser.equalExpression_return retval = new ConditionalExpressionParser.equalExpression_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken Variable12 = null;
        IToken Equal13 = null;
        IToken Variable15 = null;
        IToken NotEqual16 = null;
        ConditionalExpressionParser.literal_return literal14 = default(ConditionalExpressionParser.literal_return);

        ConditionalExpressionParser.literal_return literal17 = default(ConditionalExpressionParser.literal_return);


        object Variable12_tree=null;
        object Equal13_tree=null;
        object Variable15_tree=null;
        object NotEqual16_tree=null;
        try 
    	{
        	int alt4 = 2;
        	int LA4_0 = input.LA(1);

        	if ( (LA4_0 == Variable) )
        	{
        	    int LA4_1 = input.LA(2);

        	    if ( (LA4_1 == Equal) )
        	    {
        	        alt4 = 1;
        	    }
        	    else if ( (LA4_1 == NotEqual) )
        	    {
        	        alt4 = 2;
        	    }
        	    else 
        	    {
        	        NoViableAltException nvae_d4s1 =
        	            new NoViableAltException("", 4, 1, input);

        	        throw nvae_d4s1;
        	    }
        	}
        	else 
        	{
        	    NoViableAltException nvae_d4s0 =
        	        new NoViableAltException("", 4, 0, input);

        	    throw nvae_d4s0;
        	}
        	switch (alt4) 
        	{
        	    case 1 :
        	        // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:185:7: Variable Equal literal
        	        {
        	        	root_0 = (object)adaptor.GetNilNode();

        	        	Variable12=(IToken)Match(input,Variable,FOLLOW_Variable_in_equalExpression234);
        	        	Variable12_tree = (object)adaptor.Create(Variable12);
        	        	adaptor.AddChild(root_0, Variable12_tree);

        	        	Equal13=(IToken)Match(input,Equal,FOLLOW_Equal_in_equalExpression236);
        	        	Equal13_tree = (object)adaptor.Create(Equal13);
        	        	root_0 = (object)adaptor.BecomeRoot(Equal13_tree, root_0);

        	        	PushFollow(FOLLOW_literal_in_equalExpression243);
        	        	literal14 = this.literal();
        	        	state.followingStackPointer--;
        	        	adaptor.AddChild(root_0, literal14.Tree);

        	        	retval.value =  CompareEqual(GetSymbolValueOrDefault((Variable12!=null?Variable12.Text:null)), (literal14 != null? literal14.value : null)) ;
        	        }
        	        break;
        	    case 2 :
        	        // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:189:7: Variable NotEqual literal
        	        {
        	        	root_0 = (object)adaptor.GetNilNode();

        	        	Variable15=(IToken)Match(input,Variable,FOLLOW_Variable_in_equalExpression254);
        	        	Variable15_tree = (object)adaptor.Create(Variable15);
        	        	adaptor.AddChild(root_0, Variable15_tree);

        	        	NotEqual16=(IToken)Match(input,NotEqual,FOLLOW_NotEqual_in_equalExpression256);
        	        	NotEqual16_tree = (object)adaptor.Create(NotEqual16);
        	        	root_0 = (object)adaptor.BecomeRoot(NotEqual16_tree, root_0);

        	        	PushFollow(FOLLOW_literal_in_equalExpression263);
        	        	literal17 = this.literal();
        	        	state.followingStackPointer--;
        	        	adaptor.AddChild(root_0, literal17.Tree);

        	        	retval.value =  CompareNotEqual(GetSymbolValueOrDefault((Variable15!=null?Variable15.Text:null)), (literal17 != null? literal17.value : null)) ;
        	        }
        	        break;

        	}
        	retval.Stop = input.LT(-1);

        	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
        	adaptor.SetTokenBoundaries(retval.Tree, (IToken)retval.Start, (IToken)retval.Stop);
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        		
            // Conversion of the second argument necessary, but harmless
            retval.Tree = (object)adaptor.ErrorNode(input, (IToken)retval.Start, input.LT(-1), re);
            		  
        }
        return retval;
    }
    // $ANTLR end "equalExpression"

    public class literal_return : ParserRuleReturnScope
    {
        public object value;
        private object tree;
        public override object Tree
        {
            get { return tree; }
            set { tree = value; }
        }
    };

    // $ANTLR start "literal"
    // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:195:1: literal returns [object value] : StringLiteral ;
    public ConditionalExpressionParser.literal_return literal() // throws RecognitionException [1]
    {   
        ConditionalExpressionParser.literal_return retval = new ConditionalExpressionParser.literal_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken StringLiteral18 = null;

        object StringLiteral18_tree=null;

        try 
    	{
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:196:4: ( StringLiteral )
            // src/LabVIEW/Compiler/Conditional/ConditionalExpression.g:196:6: StringLiteral
            {
            	root_0 = (object)adaptor.GetNilNode();

            	StringLiteral18 = (IToken)Match(input, StringLiteral, FOLLOW_StringLiteral_in_literal283);
            	StringLiteral18_tree = (object)adaptor.Create(StringLiteral18);
            	adaptor.AddChild(root_0, StringLiteral18_tree);
            	retval.value =  StringLiteral18.Text;

            }

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, (IToken)retval.Start, (IToken)retval.Stop);
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        		
            // Conversion of the second argument necessary, but harmless
            retval.Tree = (object)adaptor.ErrorNode(input, (IToken)retval.Start, input.LT(-1), re);
            		  
        }
        return retval;
    }
    // $ANTLR end "literal"


    private void InitializeCyclicDFAs()
    {
    }
 


    public static readonly BitSet FOLLOW_expression_in_conditionalExpression112 = new BitSet(new ulong[]{0x0000UL});
    public static readonly BitSet FOLLOW_EOF_in_conditionalExpression114 = new BitSet(new ulong[]{0x0002UL});
    public static readonly BitSet FOLLOW_conditionalOrExpression_in_expression138 = new BitSet(new ulong[]{0x0002UL});
    public static readonly BitSet FOLLOW_BooleanLiteral_in_expression144 = new BitSet(new ulong[]{0x0002UL});
    public static readonly BitSet FOLLOW_conditionalAndExpression_in_conditionalOrExpression164 = new BitSet(new ulong[]{0x0042UL});
    public static readonly BitSet FOLLOW_Or_in_conditionalOrExpression170 = new BitSet(new ulong[]{0x0100UL});
    public static readonly BitSet FOLLOW_conditionalAndExpression_in_conditionalOrExpression177 = new BitSet(new ulong[]{0x0042UL});
    public static readonly BitSet FOLLOW_equalExpression_in_conditionalAndExpression199 = new BitSet(new ulong[]{0x0082UL});
    public static readonly BitSet FOLLOW_And_in_conditionalAndExpression205 = new BitSet(new ulong[]{0x0100UL});
    public static readonly BitSet FOLLOW_equalExpression_in_conditionalAndExpression212 = new BitSet(new ulong[]{0x0082UL});
    public static readonly BitSet FOLLOW_Variable_in_equalExpression234 = new BitSet(new ulong[]{0x0200UL});
    public static readonly BitSet FOLLOW_Equal_in_equalExpression236 = new BitSet(new ulong[]{0x0800UL});
    public static readonly BitSet FOLLOW_literal_in_equalExpression243 = new BitSet(new ulong[]{0x0002UL});
    public static readonly BitSet FOLLOW_Variable_in_equalExpression254 = new BitSet(new ulong[]{0x0400UL});
    public static readonly BitSet FOLLOW_NotEqual_in_equalExpression256 = new BitSet(new ulong[]{0x0800UL});
    public static readonly BitSet FOLLOW_literal_in_equalExpression263 = new BitSet(new ulong[]{0x0002UL});
    public static readonly BitSet FOLLOW_StringLiteral_in_literal283 = new BitSet(new ulong[]{0x0002UL});

}
}
