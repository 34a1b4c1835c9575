/*
 * Evaluate builds an evaluator whose constructor splits the text into tokens, then a
 * recursive-descent parser (ParseOr, ParseAnd, ParseComparison, ParseUnary, tightest last) walks
 * that token list through the shared cursor mPos. Path operands stay parameter objects until
 * ToBool or Compare resolves them, so an enumeration can yield its index or its text depending on
 * the other operand. DependsOn only tokenizes and looks up paths, without parsing. Syntax errors
 * come out as FormatException built by Error.
 */
using System;
using System.Collections;
using System.Globalization;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// Evaluates the Show/State expressions of parameters. The language:
	/// operands are [/path of a parameter] (of the owner's tree), integer literals, true, false and
	/// quoted strings ('Internal'); operators, tightest first: !, then == != &lt; &gt; &lt;= &gt;=, then &amp;&amp;,
	/// then ||, with parentheses. An enumeration compares as its index with a number and as its item
	/// text with a string; a bare operand is true when it is true or a number other than 0.
	/// A path the tree does not hold makes its operand false and every comparison with it false.
	/// "" or null is always true.
	/// </summary>
	public class ExpressionEvaluator
	{
		/// <summary>
		/// Each token is a two-element string array: this kind character as a string, then the
		/// token text; kinds are told apart by the first character.
		/// </summary>
		private const char PathToken = '[';
		private const char NumberToken = '0';
		private const char StringToken = '\'';
		private const char WordToken = 'w';
		private const char OperatorToken = 'o';

		private string mExpression;
		private ContentParameter mOwner;
		private ArrayList mTokens;
		/// <summary>
		/// Index of the next unconsumed token, advanced only by Accept and ParseUnary.
		/// </summary>
		private int mPos;

		private ExpressionEvaluator(string expression, ContentParameter owner)
		{
			mExpression = expression;
			mOwner = owner;
			mTokens = Tokenize(expression);
		}

		/// <summary>
		/// Evaluates expr for the parameter owner. Throws FormatException on a malformed expression.
		/// </summary>
		public static bool Evaluate(string expr, ContentParameter owner)
		{
			if (expr == null || expr.Trim().Length == 0)
			{
				return true;
			}
			ExpressionEvaluator evaluator = new ExpressionEvaluator(expr, owner);
			object value = evaluator.ParseOr();
			// Leftover tokens mean the text held more than one expression: "1 2" parses 1 and
			// stops, giving "unexpected 2".
			if (evaluator.mPos < evaluator.mTokens.Count)
			{
				throw evaluator.Error("unexpected " + ((string[])evaluator.mTokens[evaluator.mPos])[1]);
			}
			return ToBool(value);
		}

		/// <summary>
		/// Adds to result each parameter that expr refers to and result does not hold yet.
		/// </summary>
		public static void DependsOn(string expr, ContentParameter owner, IList result)
		{
			// A malformed expression still throws here, because the constructor tokenizes; paths
			// that Lookup cannot find are skipped.
			if (expr == null)
			{
				return;
			}
			ExpressionEvaluator evaluator = new ExpressionEvaluator(expr, owner);
			foreach (string[] token in evaluator.mTokens)
			{
				if (token[0][0] == PathToken)
				{
					ContentParameter p = evaluator.Lookup(token[1]);
					if (p != null && !result.Contains(p))
					{
						result.Add(p);
					}
				}
			}
		}

		private ArrayList Tokenize(string s)
		{
			ArrayList tokens = new ArrayList();
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				int start = i;
				if (char.IsWhiteSpace(c))
				{
					i++;
					continue;
				}
				if (c == '[' || c == '\'' || c == '"')
				{
					// A path closes at ']', a string at the same quote it opened with; there is no
					// escape, so a string cannot contain its own quote.
					int end = s.IndexOf(c == '[' ? ']' : c, i + 1);
					if (end < 0)
					{
						throw Error("unclosed " + c);
					}
					tokens.Add(new string[] { (c == '[' ? PathToken : StringToken).ToString(), s.Substring(i + 1, end - i - 1) });
					i = end + 1;
					continue;
				}
				// '-' starts a number only when a digit follows, so "3-1" tokenizes as 3 and -1,
				// and Evaluate then reports "unexpected -1".
				if (char.IsDigit(c) || (c == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
				{
					i++;
					while (i < s.Length && char.IsDigit(s[i]))
					{
						i++;
					}
					tokens.Add(new string[] { NumberToken.ToString(), s.Substring(start, i - start) });
					continue;
				}
				// A word is a run of letters; only true and false are accepted later by
				// ParseUnary.
				if (char.IsLetter(c))
				{
					while (i < s.Length && char.IsLetter(s[i]))
					{
						i++;
					}
					tokens.Add(new string[] { WordToken.ToString(), s.Substring(start, i - start) });
					continue;
				}
				// Two-character operators are tried first so "<=" is not split into "<" and "="; a
				// lone "=" or "&" falls through to the error.
				string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
				if (two == "==" || two == "!=" || two == "<=" || two == ">=" || two == "&&" || two == "||")
				{
					tokens.Add(new string[] { OperatorToken.ToString(), two });
					i += 2;
					continue;
				}
				if ("<>!()".IndexOf(c) >= 0)
				{
					tokens.Add(new string[] { OperatorToken.ToString(), c.ToString() });
					i++;
					continue;
				}
				throw Error("unexpected character '" + c + "'");
			}
			return tokens;
		}

		private bool Accept(string op)
		{
			if (mPos < mTokens.Count)
			{
				string[] token = (string[])mTokens[mPos];
				if (token[0][0] == OperatorToken && token[1] == op)
				{
					mPos++;
					return true;
				}
			}
			return false;
		}

		private object ParseOr()
		{
			object left = ParseAnd();
			while (Accept("||"))
			{
				object right = ParseAnd();
				// Both sides are always parsed, so a syntax error on the right throws even when
				// the left is already true.
				left = ToBool(left) || ToBool(right);
			}
			return left;
		}

		private object ParseAnd()
		{
			object left = ParseComparison();
			while (Accept("&&"))
			{
				object right = ParseComparison();
				left = ToBool(left) && ToBool(right);
			}
			return left;
		}

		private object ParseComparison()
		{
			object left = ParseUnary();
			// The loop chains comparisons left to right: "1 < 2 == true" becomes (1 < 2) == true,
			// which is true.
			string[] ops = { "==", "!=", "<=", ">=", "<", ">" };
			bool found = true;
			while (found)
			{
				found = false;
				foreach (string op in ops)
				{
					if (Accept(op))
					{
						left = Compare(left, op, ParseUnary());
						found = true;
						break;
					}
				}
			}
			return left;
		}

		private object ParseUnary()
		{
			if (Accept("!"))
			{
				// Recursing lets "!!x" work, and ! binds tighter than comparisons: "![/a] == 0"
				// means (![/a]) == 0.
				return !ToBool(ParseUnary());
			}
			if (Accept("("))
			{
				object value = ParseOr();
				if (!Accept(")"))
				{
					throw Error("missing )");
				}
				return value;
			}
			if (mPos >= mTokens.Count)
			{
				throw Error("operand missing at the end");
			}
			string[] token = (string[])mTokens[mPos++];
			switch (token[0][0])
			{
				case PathToken:
					// The parameter is returned unresolved; a null here makes every comparison
					// false and the bare operand false.
					return Lookup(token[1]);
				case NumberToken:
					// A literal outside the int range throws OverflowException from int.Parse, not
					// FormatException.
					return int.Parse(token[1], CultureInfo.InvariantCulture);
				case StringToken:
					return token[1];
				case WordToken:
					if (token[1] == "true" || token[1] == "false")
					{
						return token[1] == "true";
					}
					break;
			}
			throw Error("unexpected " + token[1]);
		}

		private ContentParameter Lookup(string path)
		{
			if (mOwner == null || mOwner.Tree == null)
			{
				return null;
			}
			return mOwner.Tree.ContentDataObjects[path];
		}

		private FormatException Error(string what)
		{
			return new FormatException("Invalid expression \"" + mExpression + "\": " + what + ".");
		}

		/// <summary>
		/// The value of an operand; with a string as the other side an enumeration gives its item text.
		/// </summary>
		private static object Resolve(object value, object other)
		{
			if (value is BooleanParameter)
			{
				return ((BooleanParameter)value).Value;
			}
			if (value is EnumerationParameter)
			{
				EnumerationParameter e = (EnumerationParameter)value;
				// For an enumeration at index 1 with text 'Internal', [/x] == 'Internal' and [/x]
				// == 1 are both true.
				return other is string ? (object)e.ValueDescription : e.Value;
			}
			if (value is IntegerParameter)
			{
				return ((IntegerParameter)value).Value;
			}
			// Any other parameter resolves to its ValueString; non-parameters are returned as they
			// are.
			if (value is ContentParameter)
			{
				return ((ContentParameter)value).ValueString;
			}
			return value;
		}

		private static bool ToBool(object value)
		{
			value = Resolve(value, null);
			if (value is bool)
			{
				return (bool)value;
			}
			if (value is int)
			{
				return (int)value != 0;
			}
			return value is string && ((string)value).Length > 0;
		}

		private static bool Compare(object left, string op, object right)
		{
			if (left == null || right == null)
			{
				return false;
			}
			// The other side is passed only when it is a literal, so two parameters compared with
			// each other resolve as if no string were present, and an enumeration gives its index.
			object a = Resolve(left, right is ContentParameter ? null : right);
			object b = Resolve(right, left is ContentParameter ? null : left);
			// Booleans become 0 or 1 against a number, so true == 1 holds.
			if (a is bool && b is int)
			{
				a = (bool)a ? 1 : 0;
			}
			if (b is bool && a is int)
			{
				b = (bool)b ? 1 : 0;
			}
			int n;
			// Numeric text is parsed when the other side is a number: a ValueString of "12" equals
			// 12, while "abc" stays text.
			if (a is string && b is int && int.TryParse((string)a, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
			{
				a = n;
			}
			if (b is string && a is int && int.TryParse((string)b, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
			{
				b = n;
			}
			// Mismatched types make only != true, so 'abc' < 5 is false.
			if (a.GetType() != b.GetType())
			{
				return op == "!=";
			}
			// Strings compare ordinally and case-sensitively: 'internal' != 'Internal'.
			int c = a is string ? string.CompareOrdinal((string)a, (string)b) : ((IComparable)a).CompareTo(b);
			switch (op)
			{
				case "==": return c == 0;
				case "!=": return c != 0;
				case "<": return c < 0;
				case ">": return c > 0;
				case "<=": return c <= 0;
				// Only ">=" reaches the default, since ParseComparison passes just these six
				// operators.
				default: return c >= 0;
			}
		}
	}
}
