/*
 * Declares the attribute that gives token-type fields a display name and keyword flag, and the
 * Token value the tokenizer fills in.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
internal class TokenAttribute: Attribute
{
    public TokenAttribute(string name, bool keyword)
    {
        this.name = name;
        this.keyword = keyword;
    }

    public string Name
    {
        get
        {
            return (name);
        }
    }

    public bool IsKeyword
    {
        get
        {
            return (keyword);
        }
    }

    private string name;
    private bool keyword;
}

internal struct Token
{
    public NationalInstruments.RecipeProcessor.TokenType Type;
    public string SourceFile;
    /// <summary>
    /// Start and End are character offsets into the scanned text, with End exclusive.
    /// </summary>
    public int Line, Column, Start, End;
    
    /// <summary>
    /// Reads the TokenAttribute Name from the enum field for this value. Any failure, such as a
    /// value with no matching field or a field without the attribute, falls back to ToString().
    /// </summary>
    public static string GetTokenName(NationalInstruments.RecipeProcessor.TokenType type)
    {
        try
        {
            System.Reflection.FieldInfo field = type.GetType().GetField(type.ToString());
            Type attributeType = new TokenAttribute(string.Empty, false).GetType();
            object[] attributes = field.GetCustomAttributes(attributeType, false);
            return ((attributes[0] as TokenAttribute).Name);
        }
        catch (Exception)
        {
            return (type.ToString());
        }
    }
}
