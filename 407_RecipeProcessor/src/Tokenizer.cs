/*
 * Turns source text into tokens one at a time. LoadFile or LoadText supplies the text and resets
 * position, line, column and saved lexer states. Each NextToken call then skips whitespace, scans
 * one token in ScanToken and fills it in through MakeToken. Every token carries the file name, a
 * line and column, and Start and End offsets into the text, so GetSourceText can recover its
 * spelling. Errors go to the MultiErrorException in Reporter with a line and column. NextToken
 * drops newline tokens and calls b for preprocessor tokens, and while the current state is
 * Suppressed it discards tokens up to end of input; keywords are found in a table built once from
 * TokenAttribute on the TokenType fields.
 */
using System;
using System.Collections;
using System.IO;
using NationalInstruments.RecipeProcessor;

internal partial class Tokenizer
{
    /// <summary>
    /// Error sink for every lexical diagnostic, each reported with the line and column where it
    /// occurs.
    /// </summary>
    private MultiErrorException reporter;
    private string fileName;
    private int tabSize;
    private static Hashtable keywords;

    /// <summary>
    /// Runs once before Tokenizer is first used: each TokenType field whose TokenAttribute is
    /// marked IsKeyword maps its Name to the enum value. Two keyword fields with the same Name
    /// would make Hashtable.Add throw, and the type would then fail to initialize.
    /// </summary>
    static Tokenizer()
    {
        keywords = new Hashtable();
        // An attribute instance is created only to obtain its Type for the reflection filter.
        Type attributeType = new TokenAttribute(string.Empty, false).GetType();
        foreach (System.Reflection.FieldInfo field in NationalInstruments.RecipeProcessor.TokenType.Void.GetType().GetFields())
        {
            object[] attributes = field.GetCustomAttributes(attributeType, false);
            foreach (TokenAttribute attribute in attributes)
            {
                if (attribute.IsKeyword)
                {
                    keywords.Add(attribute.Name, field.GetValue(null));
                }
            }
        }
    }
    
    public MultiErrorException Reporter
    {
        get
        {
            return (reporter);
        }
        set
        {
            reporter = value;
        }
    }
    
    /// <summary>
    /// Reads the whole file and resets all scanning state to the start. If the file does not exist,
    /// reporter.FailNow is called and the earlier text and position are left as they were.
    /// </summary>
    public string LoadFile
    {
        set
        {
            fileName = value;
            if (File.Exists(fileName))
            {
                StreamReader reader = File.OpenText(fileName);
                text = reader.ReadToEnd();
                position = 0;
                line = 1;
                column = 1;
                atLineStart = true;
                state.Line = 1;
                state.Column = 1;
                state.Suppressed = false;
                state.Disabled = false;
                states.Clear();
                reader.Close();
            }
            else
            {
                reporter.FailNow();
            }
        }
    }
    
    /// <summary>
    /// Applies the same reset as LoadFile to text already in memory, with a fixed literal as the
    /// file name in tokens. One of these two setters must run before NextToken, since only they set
    /// the text.
    /// </summary>
    public string LoadText
    {
        set
        {
            fileName = LiteralStrings.a("34*/.z).(34=");
            text = value;
            position = 0;
            line = 1;
            column = 1;
            atLineStart = true;
            state.Line = 1;
            state.Column = 1;
            state.Suppressed = false;
            state.Disabled = false;
            states.Clear();
        }
    }
    
    public ParseCallback ParseCallback
    {
        get
        {
            return (kx);
        }
        set
        {
            kx = value;
        }
    }
    
    /// <summary>
    /// Tab stop width SkipWhitespace uses to advance the column; it must be positive, because the
    /// tab step takes the column modulo this value.
    /// </summary>
    public int TabSize
    {
        get
        {
            return (tabSize);
        }
        set
        {
            tabSize = value;
        }
    }
    
    /// <summary>
    /// Defaults are a fresh reporter, no file name and tab stops every 4 columns; the states stack
    /// is created here, and the loaders only clear it.
    /// </summary>
    public Tokenizer()
    {
        reporter = new MultiErrorException();
        fileName = string.Empty;
        tabSize = 4;
        kx = 0;
        states = new Stack();
    }
    
    /// <summary>
    /// The loop reads again after each newline token, and while state.Suppressed is set it discards
    /// every token except EndOfInput, so suppressed text never reaches the caller. Preprocessor
    /// tokens are passed to b first, and the loop condition then tests whatever token b leaves.
    /// </summary>
    public void NextToken(out Token token)
    {
        do
        {
            ReadToken(out token);
            if (token.Type == NationalInstruments.RecipeProcessor.TokenType.Preprocessor)
            {
                b(out token);
            }
        } while (token.Type == NationalInstruments.RecipeProcessor.TokenType.Newline || (state.Suppressed && token.Type != NationalInstruments.RecipeProcessor.TokenType.EndOfInput));
        // When input ends while states are still saved, the top one becomes the current state and
        // its saved line and column go to AddEmpty.
        if (token.Type == NationalInstruments.RecipeProcessor.TokenType.EndOfInput && states.Count > 0)
        {
            state = (LexerState)states.Pop();
            reporter.AddEmpty(state.Line, state.Column);
        }
    }
    
    /// <summary>
    /// End is exclusive, matching Token.End: start 4 and end 7 return the three characters at
    /// offsets 4, 5 and 6.
    /// </summary>
    public string GetSourceText(int start, int end)
    {
        return (text.Substring(start, end - start));
    }

    struct LexerState
    {
        public int Line;
        public int Column;
        public bool Suppressed;
        public bool Disabled;
    }

    /// <summary>
    /// tokenStart is taken after whitespace so token offsets exclude it; at the end of the text a
    /// zero-length EndOfInput token is made.
    /// </summary>
    private void ReadToken(out Token token)
    {
        SkipWhitespace();
        tokenStart = position;
        if (position == text.Length)
        {
            MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.EndOfInput);
            return;
        }
        ScanToken(out token);
    }
    
    private void ScanToken(out Token token) 
    {
        // atLineStart is cleared for every token except a newline, so a '#' counts as starting a
        // line only when just whitespace or comments skipped by SkipWhitespace came before it.
        bool wasLineStart = atLineStart;
        atLineStart = false;
        switch (text[position++])
        {
            case '\n':
            {
                // A newline raises the line count, resets the column and sets atLineStart, so a
                // '#' on the next line is accepted.
                column = 1;
                line++;
                atLineStart = true;
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Newline);
                return;
            }
            case '#':
            {
                // A '#' later in a line is reported, and a Preprocessor token is still produced if
                // ThrowAt returns.
                if (!wasLineStart)
                {
                    reporter.ThrowAt(line, column);
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Preprocessor);
                return;
            }
            default:
            {
                // Any character without a case is reported and, if ThrowAt returns, comes back as
                // a one-character Identifier.
                reporter.ThrowAt(line, column);
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Identifier);
                return;
            }
            case '(':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OpenParenthesis);
                return;
            }
            case ')':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.CloseParenthesis);
                return;
            }
            case '[':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OpenBracket);
                return;
            }
            case ']':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.CloseBracket);
                return;
            }
            case '{':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OpenBrace);
                return;
            }
            case '}':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.CloseBrace);
                return;
            }
            case ';':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Semicolon);
                return;
            }
            case ':':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Colon);
                return;
            }
            case '.':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Period);
                return;
            }
            case ',':
            {
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Comma);
                return;
            }
            case '+':
            {
                // Two-character forms are tried before the single operator, each guarded by a
                // length check so an operator at the very end of the text reads nothing past it.
                // For example '+=' gives AssignAdd and '+' followed by a space gives OperatorAdd.
                if (position < text.Length && text[position] == '+')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Increment);
                    return;
                }
                else if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.AssignAdd);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorAdd);
                return;
            }
            case '-':
            {
                if (position < text.Length && text[position] == '-')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Decrement);
                    return;
                }
                else if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.AssignSubtract);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorSubtract);
                return;
            }
            case '*':
            {
                if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.AssignMultiply);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorMultiply);
                return;
            }
            case '%':
            {
                if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.AssignModulus);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorModulus);
                return;
            }
            case '|':
            {
                if (position < text.Length && text[position] == '|')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorBooleanOr);
                    return;
                }
                else if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.AssignBitwiseOr);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorBitwiseOr);
                return;
            }
            case '&':
            {
                if (position < text.Length && text[position] == '&')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorBooleanAnd);
                    return;
                }
                else if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.AssignBitwiseAnd);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorBitwiseAnd);
                return;
            }
            case '<':
            {
                if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorLessThanOrEqual);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorLessThan);
                return;
            }
            case '>':
            {
                if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorGreaterThanOrEqual);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorGreaterThan);
                return;
            }
            case '=':
            {
                if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorValueEquality);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Assign);
                return;
            }
            case '!':
            {
                if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorIdentityInequality);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorNot);
                return;
            }
            case '/':
            {
                // After the first '/', '/=' gives AssignDivide and two more slashes ('///') give a
                // Comment token running up to, but not including, the newline; anything else is
                // OperatorDivide.
                if (position < text.Length && text[position] == '=')
                {
                    position++;
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.AssignDivide);
                    return;
                }
                else if (position < text.Length - 1 && text[position] == '/' && text[position+1] == '/')
                {
                    while (position < text.Length && text[position] != '\n')
                    {
                        position++;
                    }
                    MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Comment);
                    return;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.OperatorDivide);
                return;
            }
            // A backslash skips the next character, so an escaped quote does not end the string. A
            // newline inside is reported with FailRange and end of text with FailClosing, and
            // scanning continues if those calls return.
            case '"':
            {
                while (position < text.Length && text[position] != '"')
                {
                    if (text[position] == '\\')
                    {
                        position++;
                    }
                    else if (text[position] == '\n')
                    {
                        reporter.FailRange(line, column);
                    }
                    position++;
                }
                if (position >= text.Length)
                {
                    reporter.FailClosing(line, column);
                }
                position++;
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.String);
                // Narrowing Start and End by one leaves the quotes out of the token's text: a
                // string token starting at offset 10 with two characters inside gets End 14 from
                // MakeToken, then Start 11 and End 13.
                token.Start++;
                token.End--;
                return;
            }
            // Same rules as strings but with single quotes, and a newline is reported with FailAt;
            // the scan does not limit the content to one character.
            case '\'':
            {
                while (position < text.Length && text[position] != '\'')
                {
                    if (text[position] == '\\')
                    {
                        position++;
                    }
                    else if (text[position] == '\n')
                    {
                        reporter.FailAt(line, column);
                    }
                    position++;
                }
                if (position >= text.Length)
                {
                    reporter.FailClosing(line, column);
                }
                position++;
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Character);
                token.Start++;
                token.End--;
                return;
            }
            case 'A': case 'B': case 'C': case 'D': case 'E': case 'F':
            case 'G': case 'H': case 'I': case 'J': case 'K': case 'L':
            case 'M': case 'N': case 'O': case 'P': case 'Q': case 'R':
            case 'S': case 'T': case 'U': case 'V': case 'W': case 'X':
            case 'Y': case 'Z': case '_':
            case 'a': case 'b': case 'c': case 'd': case 'e': case 'f':
            case 'g': case 'h': case 'i': case 'j': case 'k': case 'l':
            case 'm': case 'n': case 'o': case 'p': case 'q': case 'r':
            case 's': case 't': case 'u': case 'v': case 'w': case 'x':
            case 'y': case 'z':
            {
                // Identifiers start with an ASCII letter or underscore but may continue with any
                // Unicode letter or digit. The finished word is looked up case-sensitively in the
                // keyword table, and a match replaces the token type.
                while (position < text.Length && (Char.IsLetterOrDigit(text[position]) || text[position] == '_'))
                {
                    position++;
                }
                MakeToken(out token, NationalInstruments.RecipeProcessor.TokenType.Identifier);
                string word = GetSourceText(token.Start, token.End);
                if (keywords.ContainsKey(word))
                {
                    token.Type = (NationalInstruments.RecipeProcessor.TokenType) keywords[word];
                }
                return;
            }
            case '0': case '1': case '2': case '3': case '4':
            case '5': case '6': case '7': case '8': case '9':
            {
                // Digits come first, then an optional '.' fraction and an optional signed
                // exponent, and either of the last two makes a RealLiteral. For example '12' is
                // IntegerLiteral, '12.' and '1.5e-3' are RealLiteral, '1e' at the end of the text
                // goes to FailClosing and '1ex' to FailOverflow. '.5' scans as a Period and then
                // an integer.
                bool isReal = false;
                while (position < text.Length && Char.IsDigit(text[position]))
                {
                    position++;
                }
                if (position < text.Length && text[position] == '.')
                {
                    isReal = true;
                    position++;
                    while (position < text.Length && Char.IsDigit(text[position]))
                    {
                        position++;
                    }
                }
                if (position < text.Length && (text[position] == 'e' || text[position] == 'E'))
                {
                    isReal = true;
                    position++;
                    if (position < text.Length && (text[position] == '+' || text[position] == '-'))
                    {
                        position++;
                    }
                    if (position >= text.Length)
                    {
                        reporter.FailClosing(line, column);
                    }
                    else if (!Char.IsDigit(text[position]))
                    {
                        reporter.FailOverflow(line, column);
                    }
                    while (position < text.Length && Char.IsDigit(text[position]))
                    {
                        position++;
                    }
                }
                MakeToken(out token, (isReal ? NationalInstruments.RecipeProcessor.TokenType.RealLiteral : NationalInstruments.RecipeProcessor.TokenType.IntegerLiteral));
                return;
            }
        }
    }
    
    /// <summary>
    /// Line and Column are recorded before the column moves on by the token's length in characters,
    /// so a tab inside a string counts as one column here.
    /// </summary>
    private void MakeToken(out Token token, NationalInstruments.RecipeProcessor.TokenType type)
    {
        token.SourceFile = fileName;
        token.Line = line;
        token.Column = column;
        token.Type = type;
        token.Start = tokenStart;
        token.End = position;
        column += position - tokenStart;
    }
    
    /// <summary>
    /// Skips carriage returns with no change to the column, spaces, tabs, and '//' comments up to
    /// but not including the newline, which is left to become a token that advances the line. A
    /// '//' is skipped only when a third character follows and is not '/'.
    /// </summary>
    private void SkipWhitespace()
    {
        while (position < text.Length)
        {
            if (text[position] == '\r')
            {
                position++;
            }
            else if (text[position] == '\t')
            {
                // Moves to the next tab stop: with tabSize 4, column 2 becomes 2 + (4 - 1) = 5 and
                // column 5 becomes 5 + (4 - 0) = 9.
                column += tabSize - (((column - 1) % tabSize));
                position++;
            }
            else if (text[position] == ' ')
            {
                column++;
                position++;
            }
            else if (position < text.Length - 2 && text[position] == '/' && text[position + 1] == '/' && text[position + 2] != '/')
            {
                while (position < text.Length && text[position] != '\n')
                {
                    position++;
                }
            }
            else
            {
                break;
            }
        }
    }
	
    /// <summary>
    /// Saved LexerState values, boxed on a Stack; NextToken pops them and the loaders clear them.
    /// </summary>
    private Stack states;
    /// <summary>
    /// Current lexer state; its Suppressed flag decides whether NextToken drops tokens.
    /// </summary>
    private LexerState state;
    /// <summary>
    /// True at the start of the text and after each newline token, until the next other token is
    /// scanned.
    /// </summary>
    private bool atLineStart;
    /// <summary>
    /// 1-based line and column of the next character, with tabs counted to their tab stop.
    /// </summary>
    private int line;
    private int column;
    private string text;
    /// <summary>
    /// Offset where the token being scanned begins; position is the offset of the next unread
    /// character.
    /// </summary>
    private int tokenStart;
    private int position;
}
