// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's URI
// expressions: $filter and $orderby (parsed against an implementation entity type and evaluated on
// the entities in memory), and the literals of key predicates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    internal enum ODataTokenKind
    {
        Identifier,
        Literal,
        OpenParen,
        CloseParen,
        Comma,
        End,
    }

    internal sealed class ODataToken
    {
        public ODataTokenKind Kind;
        public string Text;
        public object Value;
        public int Position;
    }

    /// <summary>Splits an expression into names, punctuation and literals: 5, 3.5M, 'text', datetime'…', true, false, null.</summary>
    internal static class ODataLexer
    {
        public static List<ODataToken> Tokenize(string text)
        {
            List<ODataToken> tokens = new List<ODataToken>();
            int i = 0;
            while (true)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i >= text.Length)
                {
                    tokens.Add(new ODataToken { Kind = ODataTokenKind.End, Text = "", Position = i });
                    return tokens;
                }
                int start = i;
                char c = text[i];
                if (c == '(') { tokens.Add(Punct(ODataTokenKind.OpenParen, "(", i++)); continue; }
                if (c == ')') { tokens.Add(Punct(ODataTokenKind.CloseParen, ")", i++)); continue; }
                if (c == ',') { tokens.Add(Punct(ODataTokenKind.Comma, ",", i++)); continue; }
                if (c == '\'')
                {
                    string s = ReadQuoted(text, ref i);
                    tokens.Add(new ODataToken { Kind = ODataTokenKind.Literal, Text = text.Substring(start, i - start), Value = s, Position = start });
                    continue;
                }
                // Only Int32 and decimal literals are read, with M as the only suffix, whereas
                // OData also defines forms such as 5L, 2.0d and 1.5f; here the trailing letter is
                // left over and the expression then fails with 400.
                if (char.IsDigit(c) || (c == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
                {
                    tokens.Add(ReadNumber(text, ref i));
                    continue;
                }
                // OData prefixed literals other than datetime (guid'…', X'…', time'…',
                // datetimeoffset'…') are not recognized here: the prefix is read as a property
                // name and fails as an unknown property.
                if (char.IsLetter(c) || c == '_')
                {
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                    string word = text.Substring(start, i - start);
                    if (word == "datetime" && i < text.Length && text[i] == '\'')
                    {
                        // A '+' of a time zone offset that reached us unescaped was decoded as a space.
                        string body = ReadQuoted(text, ref i).Trim().Replace(' ', '+');
                        DateTime value;
                        try
                        {
                            value = ODataValues.ParseDateTime(body);
                        }
                        catch (FormatException)
                        {
                            throw ODataException.BadRequest("Unrecognized 'datetime' literal 'datetime'{0}'' at position {1}.", body, start);
                        }
                        tokens.Add(new ODataToken { Kind = ODataTokenKind.Literal, Text = text.Substring(start, i - start), Value = value, Position = start });
                        continue;
                    }
                    if (word == "null" || word == "true" || word == "false")
                    {
                        tokens.Add(new ODataToken { Kind = ODataTokenKind.Literal, Text = word, Value = word == "null" ? null : (object)(word == "true"), Position = start });
                        continue;
                    }
                    tokens.Add(new ODataToken { Kind = ODataTokenKind.Identifier, Text = word, Position = start });
                    continue;
                }
                throw ODataException.BadRequest("Syntax error: character '{0}' is not valid at position {1}.", c, i);
            }
        }

        private static ODataToken Punct(ODataTokenKind kind, string text, int position)
        {
            return new ODataToken { Kind = kind, Text = text, Position = position };
        }

        private static string ReadQuoted(string text, ref int i)
        {
            int start = i;
            i++; // opening quote
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                if (i >= text.Length)
                {
                    throw ODataException.BadRequest("There is an unterminated string literal at position {0} in '{1}'.", start, text);
                }
                if (text[i] == '\'')
                {
                    if (i + 1 < text.Length && text[i + 1] == '\'')
                    {
                        sb.Append('\'');
                        i += 2;
                        continue;
                    }
                    i++;
                    return sb.ToString();
                }
                sb.Append(text[i++]);
            }
        }

        /// <summary>An int (5, -5), or a decimal (3.5, 3.5M, 3M).</summary>
        private static ODataToken ReadNumber(string text, ref int i)
        {
            int start = i;
            i++;
            while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.')) i++;
            string digits = text.Substring(start, i - start);
            bool isDecimal = digits.Contains(".");
            if (i < text.Length && (text[i] == 'M' || text[i] == 'm'))
            {
                isDecimal = true;
                i++;
            }
            int integer;
            decimal real;
            object value;
            if (!isDecimal && int.TryParse(digits, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out integer)) value = integer;
            else if (isDecimal && decimal.TryParse(digits, NumberStyles.Number, CultureInfo.InvariantCulture, out real)) value = real;
            else throw ODataException.BadRequest("Syntax error: '{0}' is not a valid numeric literal.", text.Substring(start, i - start));
            return new ODataToken { Kind = ODataTokenKind.Literal, Text = text.Substring(start, i - start), Value = value, Position = start };
        }

        /// <summary>A key predicate's text (5) as the key value.</summary>
        public static object ParseKey(string keyText)
        {
            List<ODataToken> tokens = Tokenize(keyText);
            // Only a single key value is accepted; OData's compound form, such as (A=1,B=2), gets
            // 400 here.
            if (tokens.Count != 2 || tokens[0].Kind != ODataTokenKind.Literal || tokens[0].Value == null)
            {
                throw ODataException.BadRequest("Bad Request - Error in query syntax: '({0})' is not a valid key predicate.", keyText);
            }
            return tokens[0].Value;
        }
    }

    /// <summary>Parses $filter/$orderby expressions: or, and, eq ne gt ge lt le, not, then literals, (…) and the entity type's scalar properties.</summary>
    internal sealed class ODataExpressionParser
    {
        private readonly List<ODataToken> tokens;
        private readonly ODataEntityType type;
        private readonly string text;
        private int index;

        private ODataExpressionParser(string text, ODataEntityType type)
        {
            this.text = text;
            this.type = type;
            tokens = ODataLexer.Tokenize(text);
        }

        /// <summary>The filter as a function of one implementation entity: true, false or null.</summary>
        public static Func<object, object> ParseFilter(string text, ODataEntityType type)
        {
            ODataExpressionParser parser = new ODataExpressionParser(text, type);
            Func<object, object> result = parser.ParseOr();
            parser.ExpectEnd();
            return result;
        }

        /// <summary>Parses "A desc, B, C asc" into expressions and directions (true for descending).</summary>
        public static List<KeyValuePair<Func<object, object>, bool>> ParseOrderBy(string text, ODataEntityType type)
        {
            ODataExpressionParser parser = new ODataExpressionParser(text, type);
            List<KeyValuePair<Func<object, object>, bool>> result = new List<KeyValuePair<Func<object, object>, bool>>();
            while (true)
            {
                Func<object, object> e = parser.ParseOr();
                bool descending = false;
                if (parser.IsWord("desc")) { descending = true; parser.index++; }
                else if (parser.IsWord("asc")) { parser.index++; }
                result.Add(new KeyValuePair<Func<object, object>, bool>(e, descending));
                if (parser.Current.Kind == ODataTokenKind.Comma) { parser.index++; continue; }
                parser.ExpectEnd();
                return result;
            }
        }

        private ODataToken Current
        {
            get { return tokens[index]; }
        }

        private bool IsWord(string word)
        {
            return Current.Kind == ODataTokenKind.Identifier && Current.Text == word;
        }

        private void ExpectEnd()
        {
            if (Current.Kind != ODataTokenKind.End)
            {
                throw ODataException.BadRequest("Syntax error at position {0} in '{1}'.", Current.Position, text);
            }
        }

        private Func<object, object> ParseOr()
        {
            Func<object, object> left = ParseAnd();
            while (IsWord("or"))
            {
                index++;
                Func<object, object> l = left, r = ParseAnd();
                left = e =>
                {
                    bool? a = AsBool(l(e), "or"), b = AsBool(r(e), "or");
                    if (a == true || b == true) return true;
                    if (a == false && b == false) return false;
                    return null;
                };
            }
            return left;
        }

        private Func<object, object> ParseAnd()
        {
            Func<object, object> left = ParseComparison();
            while (IsWord("and"))
            {
                index++;
                Func<object, object> l = left, r = ParseComparison();
                left = e =>
                {
                    bool? a = AsBool(l(e), "and"), b = AsBool(r(e), "and");
                    if (a == false || b == false) return false;
                    if (a == true && b == true) return true;
                    return null;
                };
            }
            return left;
        }

        private static readonly string[] comparisonOperators = { "eq", "ne", "gt", "ge", "lt", "le" };

        private Func<object, object> ParseComparison()
        {
            Func<object, object> left = ParseUnary();
            while (Current.Kind == ODataTokenKind.Identifier && Array.IndexOf(comparisonOperators, Current.Text) >= 0)
            {
                string op = Current.Text;
                index++;
                Func<object, object> l = left, r = ParseUnary();
                left = e => Compare(op, l(e), r(e));
            }
            return left;
        }

        private static object Compare(string op, object a, object b)
        {
            if (op == "eq") return ODataComparer.ValuesEqual(a, b);
            if (op == "ne") return !ODataComparer.ValuesEqual(a, b);
            if (a == null || b == null) return null;
            int c = ODataComparer.CompareValues(a, b);
            switch (op)
            {
                case "gt": return c > 0;
                case "ge": return c >= 0;
                case "lt": return c < 0;
                default: return c <= 0;
            }
        }

        private Func<object, object> ParseUnary()
        {
            if (IsWord("not"))
            {
                index++;
                Func<object, object> operand = ParseUnary();
                return e =>
                {
                    bool? v = AsBool(operand(e), "not");
                    return v.HasValue ? (object)!v.Value : null;
                };
            }
            return ParsePrimary();
        }

        private static bool? AsBool(object v, string op)
        {
            if (v == null) return null;
            if (v is bool) return (bool)v;
            throw ODataException.BadRequest("Operator '{0}' needs Boolean operands.", op);
        }

        /// <summary>
        /// OData's arithmetic operators (add, sub, mul, div, mod) and its functions, such as
        /// substringof or startswith, are not parsed here. An arithmetic word ends in a syntax
        /// error, and a function name fails as an unknown property.
        /// </summary>
        private Func<object, object> ParsePrimary()
        {
            ODataToken t = Current;
            switch (t.Kind)
            {
                case ODataTokenKind.Literal:
                    {
                        index++;
                        return e => t.Value;
                    }
                case ODataTokenKind.OpenParen:
                    {
                        index++;
                        Func<object, object> inner = ParseOr();
                        if (Current.Kind != ODataTokenKind.CloseParen)
                        {
                            throw ODataException.BadRequest("')' or operator expected at position {0} in '{1}'.", Current.Position, text);
                        }
                        index++;
                        return inner;
                    }
                // A path through a navigation property (Meal/Name) is not read, because '/' is
                // rejected as an invalid character.
                case ODataTokenKind.Identifier:
                    {
                        ODataScalarProperty property = type.FindScalar(t.Text);
                        if (property == null)
                        {
                            throw ODataException.BadRequest("No property '{0}' exists in type '{1}' at position {2}.", t.Text, type.FullName, t.Position);
                        }
                        index++;
                        return property.GetValue;
                    }
                default:
                    throw ODataException.BadRequest("Expression expected at position {0} in '{1}'.", t.Position, text);
            }
        }
    }
}
