// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's URI
// expressions: $filter and $orderby (parsed against an implementation entity type and evaluated on
// the entities in memory), $expand, and the literals of key predicates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    internal enum ODataTokenKind
    {
        Identifier,
        Literal,
        OpenParen,
        CloseParen,
        Comma,
        Slash,
        End,
    }

    internal sealed class ODataToken
    {
        public ODataTokenKind Kind;
        public string Text;
        public object Value;
        public int Position;
    }

    internal static class ODataLexer
    {
        private static readonly string[] typedLiteralPrefixes = { "datetime", "datetimeoffset", "time", "guid", "binary", "X" };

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
                if (c == '/') { tokens.Add(Punct(ODataTokenKind.Slash, "/", i++)); continue; }
                if (c == '\'')
                {
                    string s = ReadQuoted(text, ref i);
                    tokens.Add(new ODataToken { Kind = ODataTokenKind.Literal, Text = text.Substring(start, i - start), Value = s, Position = start });
                    continue;
                }
                if (char.IsDigit(c) || ((c == '-' || c == '+') && i + 1 < text.Length && char.IsDigit(text[i + 1])))
                {
                    tokens.Add(ReadNumber(text, ref i));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '$')
                {
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.' || text[i] == '$')) i++;
                    string word = text.Substring(start, i - start);
                    if (i < text.Length && text[i] == '\'' && typedLiteralPrefixes.Any(p => string.Equals(p, word, StringComparison.OrdinalIgnoreCase)))
                    {
                        string body = ReadQuoted(text, ref i);
                        tokens.Add(new ODataToken { Kind = ODataTokenKind.Literal, Text = text.Substring(start, i - start), Value = TypedLiteral(word, body, start), Position = start });
                        continue;
                    }
                    if (word == "null" || word == "true" || word == "false")
                    {
                        object v = word == "null" ? null : (object)(word == "true");
                        tokens.Add(new ODataToken { Kind = ODataTokenKind.Literal, Text = word, Value = v, Position = start });
                        continue;
                    }
                    if (word == "INF" || word == "NaN")
                    {
                        tokens.Add(new ODataToken { Kind = ODataTokenKind.Literal, Text = word, Value = word == "INF" ? double.PositiveInfinity : double.NaN, Position = start });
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

        private static ODataToken ReadNumber(string text, ref int i)
        {
            int start = i;
            if (text[i] == '-' || text[i] == '+') i++;
            while (i < text.Length && char.IsDigit(text[i])) i++;
            bool isReal = false;
            if (i < text.Length && text[i] == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1]))
            {
                isReal = true;
                i++;
                while (i < text.Length && char.IsDigit(text[i])) i++;
            }
            bool hasExponent = false;
            if (i < text.Length && (text[i] == 'E' || text[i] == 'e') && i + 1 < text.Length
                && (char.IsDigit(text[i + 1]) || ((text[i + 1] == '-' || text[i + 1] == '+') && i + 2 < text.Length && char.IsDigit(text[i + 2]))))
            {
                hasExponent = true;
                i += 2;
                while (i < text.Length && char.IsDigit(text[i])) i++;
            }
            string digits = text.Substring(start, i - start);
            char suffix = i < text.Length ? char.ToUpperInvariant(text[i]) : '\0';
            object value;
            try
            {
                if (suffix == 'L' && !isReal && !hasExponent) { i++; value = long.Parse(digits, CultureInfo.InvariantCulture); }
                else if (suffix == 'M') { i++; value = decimal.Parse(digits, NumberStyles.Float, CultureInfo.InvariantCulture); }
                else if (suffix == 'D') { i++; value = double.Parse(digits, CultureInfo.InvariantCulture); }
                else if (suffix == 'F') { i++; value = float.Parse(digits, CultureInfo.InvariantCulture); }
                else if (hasExponent) value = double.Parse(digits, CultureInfo.InvariantCulture);
                else if (isReal) value = decimal.Parse(digits, CultureInfo.InvariantCulture);
                else
                {
                    long l = long.Parse(digits, CultureInfo.InvariantCulture);
                    value = l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
                }
            }
            catch (OverflowException)
            {
                throw ODataException.BadRequest("The numeric literal '{0}' is out of range.", digits);
            }
            if (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
            {
                throw ODataException.BadRequest("Syntax error: '{0}' is not a valid numeric literal.", text.Substring(start, i - start + 1));
            }
            return new ODataToken { Kind = ODataTokenKind.Literal, Text = text.Substring(start, i - start), Value = value, Position = start };
        }

        private static object TypedLiteral(string prefix, string body, int position)
        {
            try
            {
                switch (prefix.ToLowerInvariant())
                {
                    case "datetime":
                        // A '+' of a time zone offset that reached us unescaped was decoded as a space.
                        return ODataValues.ParseDateTime(body.Trim().Replace(' ', '+'));
                    case "datetimeoffset":
                        return XmlConvert.ToDateTimeOffset(body.Trim().Replace(' ', '+'));
                    case "time":
                        return XmlConvert.ToTimeSpan(body);
                    case "guid":
                        return new Guid(body);
                    default: // binary'…' and X'…': hexadecimal digits
                        if (body.Length % 2 != 0) throw new FormatException();
                        byte[] bytes = new byte[body.Length / 2];
                        for (int k = 0; k < bytes.Length; k++)
                        {
                            bytes[k] = byte.Parse(body.Substring(2 * k, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                        }
                        return bytes;
                }
            }
            catch (Exception e)
            {
                if (e is ODataException) throw;
                throw ODataException.BadRequest("Unrecognized '{0}' literal '{0}'{1}'' at position {2}.", prefix, body, position);
            }
        }

        /// <summary>A key predicate's text (5, 5L, Id=5) as the key value.</summary>
        public static object ParseKey(string keyText, ODataEntityType type)
        {
            string trimmed = keyText.Trim();
            int eq = trimmed.IndexOf('=');
            if (eq > 0 && trimmed[0] != '\'')
            {
                string name = trimmed.Substring(0, eq).Trim();
                if (type.Key == null || name != type.Key.Name)
                {
                    throw ODataException.BadRequest("Bad Request - Error in query syntax: '{0}' is not the key of '{1}'.", name, type.FullName);
                }
                trimmed = trimmed.Substring(eq + 1);
            }
            List<ODataToken> tokens = Tokenize(trimmed);
            if (tokens.Count != 2 || tokens[0].Kind != ODataTokenKind.Literal || tokens[0].Value == null)
            {
                throw ODataException.BadRequest("Bad Request - Error in query syntax: '({0})' is not a valid key predicate.", keyText);
            }
            object value = tokens[0].Value;
            if (type.Key == null) return value;
            try
            {
                value = ODataValues.ConvertLiteral(value, type.Key.ValueType);
            }
            catch (OverflowException)
            {
                throw ODataException.BadRequest("Bad Request - Error in query syntax: the key '({0})' is out of range.", keyText);
            }
            if (!type.Key.ValueType.IsInstanceOfType(value))
            {
                throw ODataException.BadRequest("Bad Request - Error in query syntax: '({0})' is not a key of type '{1}'.", keyText, type.Key.EdmType);
            }
            return value;
        }
    }

    /// <summary>A compiled $filter or $orderby expression: evaluated on one implementation entity.</summary>
    internal delegate object ODataEvaluator(object entity);

    /// <summary>Parses $filter/$orderby expressions: or, and, eq ne gt ge lt le, add sub, mul div mod, not, then literals, (…), property paths and functions.</summary>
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

        public static ODataEvaluator ParseFilter(string text, ODataEntityType type)
        {
            ODataExpressionParser parser = new ODataExpressionParser(text, type);
            ODataEvaluator result = parser.ParseOr();
            parser.ExpectEnd();
            return result;
        }

        /// <summary>Parses "A desc, B/C, D asc" into expressions and directions.</summary>
        public static List<KeyValuePair<ODataEvaluator, bool>> ParseOrderBy(string text, ODataEntityType type)
        {
            ODataExpressionParser parser = new ODataExpressionParser(text, type);
            List<KeyValuePair<ODataEvaluator, bool>> result = new List<KeyValuePair<ODataEvaluator, bool>>();
            while (true)
            {
                ODataEvaluator e = parser.ParseOr();
                bool descending = false;
                if (parser.IsWord("desc")) { descending = true; parser.index++; }
                else if (parser.IsWord("asc")) { parser.index++; }
                result.Add(new KeyValuePair<ODataEvaluator, bool>(e, descending));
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
                throw SyntaxError("Syntax error at position {0} in '{1}'.", Current.Position, text);
            }
        }

        private ODataException SyntaxError(string format, params object[] args)
        {
            return ODataException.BadRequest(format, args);
        }

        private ODataEvaluator ParseOr()
        {
            ODataEvaluator left = ParseAnd();
            while (IsWord("or"))
            {
                index++;
                ODataEvaluator l = left, r = ParseAnd();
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

        private ODataEvaluator ParseAnd()
        {
            ODataEvaluator left = ParseComparison();
            while (IsWord("and"))
            {
                index++;
                ODataEvaluator l = left, r = ParseComparison();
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

        private ODataEvaluator ParseComparison()
        {
            ODataEvaluator left = ParseAdditive();
            while (Current.Kind == ODataTokenKind.Identifier && comparisonOperators.Contains(Current.Text))
            {
                string op = Current.Text;
                index++;
                ODataEvaluator l = left, r = ParseAdditive();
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

        private ODataEvaluator ParseAdditive()
        {
            ODataEvaluator left = ParseMultiplicative();
            while (IsWord("add") || IsWord("sub"))
            {
                string op = Current.Text;
                index++;
                ODataEvaluator l = left, r = ParseMultiplicative();
                left = e => Arithmetic(op, l(e), r(e));
            }
            return left;
        }

        private ODataEvaluator ParseMultiplicative()
        {
            ODataEvaluator left = ParseUnary();
            while (IsWord("mul") || IsWord("div") || IsWord("mod"))
            {
                string op = Current.Text;
                index++;
                ODataEvaluator l = left, r = ParseUnary();
                left = e => Arithmetic(op, l(e), r(e));
            }
            return left;
        }

        private static object Arithmetic(string op, object a, object b)
        {
            if (a == null || b == null) return null;
            if (!ODataComparer.IsNumeric(a) || !ODataComparer.IsNumeric(b))
            {
                throw ODataException.BadRequest("Operator '{0}' needs numeric operands.", op);
            }
            try
            {
                if (a is double || a is float || b is double || b is float)
                {
                    double x = Convert.ToDouble(a, CultureInfo.InvariantCulture), y = Convert.ToDouble(b, CultureInfo.InvariantCulture);
                    switch (op) { case "add": return x + y; case "sub": return x - y; case "mul": return x * y; case "div": return x / y; default: return x % y; }
                }
                if (a is decimal || b is decimal)
                {
                    decimal x = Convert.ToDecimal(a, CultureInfo.InvariantCulture), y = Convert.ToDecimal(b, CultureInfo.InvariantCulture);
                    switch (op) { case "add": return x + y; case "sub": return x - y; case "mul": return x * y; case "div": return x / y; default: return x % y; }
                }
                long p = Convert.ToInt64(a, CultureInfo.InvariantCulture), q = Convert.ToInt64(b, CultureInfo.InvariantCulture);
                switch (op) { case "add": return p + q; case "sub": return p - q; case "mul": return p * q; case "div": return p / q; default: return p % q; }
            }
            catch (ArithmeticException e)
            {
                throw new ODataException(400, e.Message, e);
            }
        }

        private ODataEvaluator ParseUnary()
        {
            if (IsWord("not"))
            {
                index++;
                ODataEvaluator operand = ParseUnary();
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

        private ODataEvaluator ParsePrimary()
        {
            ODataToken t = Current;
            switch (t.Kind)
            {
                case ODataTokenKind.Literal:
                    {
                        index++;
                        object value = t.Value;
                        return e => value;
                    }
                case ODataTokenKind.OpenParen:
                    {
                        index++;
                        ODataEvaluator inner = ParseOr();
                        if (Current.Kind != ODataTokenKind.CloseParen)
                        {
                            throw SyntaxError("')' or operator expected at position {0} in '{1}'.", Current.Position, text);
                        }
                        index++;
                        return inner;
                    }
                case ODataTokenKind.Identifier:
                    if (tokens[index + 1].Kind == ODataTokenKind.OpenParen)
                    {
                        return ParseFunction();
                    }
                    return ParseMemberPath();
                default:
                    throw SyntaxError("Expression expected at position {0} in '{1}'.", t.Position, text);
            }
        }

        private ODataEvaluator ParseMemberPath()
        {
            ODataEntityType current = type;
            List<Func<object, object>> steps = new List<Func<object, object>>();
            while (true)
            {
                ODataToken t = Current;
                if (t.Kind != ODataTokenKind.Identifier)
                {
                    throw SyntaxError("Property name expected at position {0} in '{1}'.", t.Position, text);
                }
                index++;
                if (current == null)
                {
                    throw SyntaxError("No property '{0}' exists at position {1}.", t.Text, t.Position);
                }
                ODataScalarProperty scalar = current.FindScalar(t.Text);
                if (scalar != null)
                {
                    steps.Add(scalar.GetValue);
                    current = null;
                }
                else
                {
                    ODataNavigationProperty nav = current.FindNavigation(t.Text);
                    if (nav == null || nav.IsCollection)
                    {
                        throw SyntaxError("No property '{0}' exists in type '{1}' at position {2}.", t.Text, current.FullName, t.Position);
                    }
                    steps.Add(nav.GetValue);
                    current = ODataEntityType.Get(nav.TargetType);
                }
                if (Current.Kind != ODataTokenKind.Slash)
                {
                    break;
                }
                index++;
            }
            return e =>
            {
                object v = e;
                foreach (Func<object, object> step in steps)
                {
                    if (v == null) return null;
                    v = step(v);
                }
                return v;
            };
        }

        private ODataEvaluator ParseFunction()
        {
            ODataToken name = Current;
            index += 2;
            List<ODataEvaluator> args = new List<ODataEvaluator>();
            if (Current.Kind != ODataTokenKind.CloseParen)
            {
                while (true)
                {
                    args.Add(ParseOr());
                    if (Current.Kind == ODataTokenKind.Comma) { index++; continue; }
                    break;
                }
            }
            if (Current.Kind != ODataTokenKind.CloseParen)
            {
                throw SyntaxError("')' or ',' expected at position {0} in '{1}'.", Current.Position, text);
            }
            index++;
            Func<object[], object> f = Function(name.Text, args.Count);
            if (f == null)
            {
                throw SyntaxError("Unknown function '{0}' with {1} argument(s) at position {2}.", name.Text, args.Count, name.Position);
            }
            return e =>
            {
                object[] values = args.Select(a => a(e)).ToArray();
                try
                {
                    return f(values);
                }
                catch (InvalidCastException)
                {
                    throw ODataException.BadRequest("Wrong argument types for function '{0}'.", name.Text);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
            };
        }

        private static Func<object[], object> Function(string name, int count)
        {
            Func<Func<string, object>, Func<object[], object>> str1 = g => a => a[0] == null ? null : g((string)a[0]);
            Func<Func<DateTime, object>, Func<object[], object>> date1 = g => a => a[0] == null ? null : g((DateTime)a[0]);
            switch (name + "/" + count)
            {
                case "substringof/2": return a => a[0] == null || a[1] == null ? null : (object)((string)a[1]).Contains((string)a[0]);
                case "startswith/2": return a => a[0] == null || a[1] == null ? null : (object)((string)a[0]).StartsWith((string)a[1], StringComparison.Ordinal);
                case "endswith/2": return a => a[0] == null || a[1] == null ? null : (object)((string)a[0]).EndsWith((string)a[1], StringComparison.Ordinal);
                case "indexof/2": return a => a[0] == null || a[1] == null ? null : (object)((string)a[0]).IndexOf((string)a[1], StringComparison.Ordinal);
                case "replace/3": return a => a[0] == null || a[1] == null || a[2] == null ? null : ((string)a[0]).Replace((string)a[1], (string)a[2]);
                case "substring/2": return a => a[0] == null || a[1] == null ? null : ((string)a[0]).Substring(Convert.ToInt32(a[1], CultureInfo.InvariantCulture));
                case "substring/3": return a => a[0] == null || a[1] == null || a[2] == null ? null : ((string)a[0]).Substring(Convert.ToInt32(a[1], CultureInfo.InvariantCulture), Convert.ToInt32(a[2], CultureInfo.InvariantCulture));
                case "concat/2": return a => a[0] == null || a[1] == null ? null : (string)a[0] + (string)a[1];
                case "length/1": return str1(s => s.Length);
                case "tolower/1": return str1(s => s.ToLowerInvariant());
                case "toupper/1": return str1(s => s.ToUpperInvariant());
                case "trim/1": return str1(s => s.Trim());
                case "year/1": return date1(d => d.Year);
                case "month/1": return date1(d => d.Month);
                case "day/1": return date1(d => d.Day);
                case "hour/1": return date1(d => d.Hour);
                case "minute/1": return date1(d => d.Minute);
                case "second/1": return date1(d => d.Second);
                case "round/1": return a => a[0] == null ? null : a[0] is decimal ? (object)Math.Round((decimal)a[0], MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(a[0], CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero);
                case "floor/1": return a => a[0] == null ? null : a[0] is decimal ? (object)Math.Floor((decimal)a[0]) : Math.Floor(Convert.ToDouble(a[0], CultureInfo.InvariantCulture));
                case "ceiling/1": return a => a[0] == null ? null : a[0] is decimal ? (object)Math.Ceiling((decimal)a[0]) : Math.Ceiling(Convert.ToDouble(a[0], CultureInfo.InvariantCulture));
                default: return null;
            }
        }
    }

    /// <summary>A $expand tree: ChairOneMeal,Seatings1/ChairTwoMeal.</summary>
    internal sealed class ODataExpand
    {
        public readonly Dictionary<string, ODataExpand> Children = new Dictionary<string, ODataExpand>(StringComparer.Ordinal);

        public static readonly ODataExpand None = new ODataExpand();

        public static ODataExpand Parse(string text, ODataEntityType type)
        {
            ODataExpand root = new ODataExpand();
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
            {
                return root;
            }
            foreach (string item in text.Split(','))
            {
                ODataExpand node = root;
                ODataEntityType current = type;
                foreach (string raw in item.Split('/'))
                {
                    string name = raw.Trim();
                    ODataNavigationProperty nav = current == null ? null : current.FindNavigation(name);
                    if (nav == null)
                    {
                        throw ODataException.BadRequest("Query option $expand: '{0}' is not a navigation property of '{1}'.", name, current == null ? "?" : current.FullName);
                    }
                    ODataExpand child;
                    if (!node.Children.TryGetValue(name, out child))
                    {
                        child = new ODataExpand();
                        node.Children[name] = child;
                    }
                    node = child;
                    current = ODataEntityType.Get(nav.TargetType);
                }
            }
            return root;
        }

        /// <summary>The top-level names, as GetEntities takes them.</summary>
        public string[] TopLevelNames
        {
            get { return Children.Keys.ToArray(); }
        }
    }
}
