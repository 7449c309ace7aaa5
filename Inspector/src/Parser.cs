using System;
using System.Collections;
using SBW;

//--------------------------------------------------------------------------
//	Parser.cs
//		- Reads one argument value from the text a user typed, over the
//			tokens of TokenStream:
//			value := INT | DOUBLE | STRING | BOOL | COMPLEX | list | array
//			list  := '{' [value {',' value}] '}'	(an ArrayList)
//			array := '[' [value {',' value}] ']'	(a typed T[] or T[][])
//		  After the value only the end of the text may follow.
//--------------------------------------------------------------------------

namespace Inspector
{
	internal class Parser
	{
		private readonly string text;
		private readonly TokenStream ts;

		public Parser(string text)
		{
			this.text = text;
			ts = new TokenStream(text, 1);
		}

		public byte ParseByte()
		{
			int value = (int)Expect(Token.INT, "an integer").Value;
			if (value < Byte.MinValue || value > Byte.MaxValue)
				throw new ParserException(value + " is not a byte (0 to 255)");
			return End((byte)value);
		}

		public int ParseInt()
		{
			return End((int)Expect(Token.INT, "an integer").Value);
		}

		/// <summary>
		/// Takes an integer too: "1" is an Int token.
		/// </summary>
		public double ParseDouble()
		{
			Token t = ts.GetToken();
			if (t.TokenType != Token.INT && t.TokenType != Token.DOUBLE)
				throw Expected("a number", t);
			return End(Convert.ToDouble(t.Value));
		}

		/// <summary>
		/// A quoted string; text that does not start with a quote (such as pasted SBML) is taken
		/// as it is.
		/// </summary>
		public string ParseString()
		{
			string trimmed = text.TrimStart();
			if (!trimmed.StartsWith("\"") && !trimmed.StartsWith("'"))
				return text;
			return End((string)Expect(Token.STRING, "a string").Value);
		}

		public bool ParseBoolean()
		{
			return End((bool)Expect(Token.BOOL, "true or false").Value);
		}

		public ArrayList ParseList()
		{
			return End(List());
		}

		public Array ParseArray()
		{
			return End(Array());
		}

		public SBWComplex ParseComplex()
		{
			return End((SBWComplex)Expect(Token.COMPLEX, "a complex number (re+im i)").Value);
		}

		private object Value()
		{
			Token t = ts.PeekToken();
			switch (t.TokenType)
			{
				case Token.LC:
					return List();
				case Token.LB:
					return Array();
				case Token.INT:
				case Token.DOUBLE:
				case Token.STRING:
				case Token.BOOL:
				case Token.COMPLEX:
					return ts.GetToken().Value;
			}
			throw Expected("a value", ts.GetToken());
		}

		private ArrayList List()
		{
			return Items(Token.LC, Token.RC, "'}'");
		}

		/// <summary>
		/// Elements of one type give that type's array: [1, 2] an int[], [1, 2.5] a double[],
		/// [[1], [2.5]] a double[][]. An empty "[]" is an object[], which takes the type of the
		/// rows beside it.
		/// </summary>
		private Array Array()
		{
			ArrayList items = Items(Token.LB, Token.RB, "']'");
			Type element = typeof(object);
			foreach (object item in items)
			{
				Type common = Common(element, item.GetType());
				if (common == null)
					throw new ParserException("an array cannot hold both " + Describe(element) + " and " + Describe(item.GetType()) + " elements");
				element = common;
			}
			return (Array)HighLevel.Widen(items.ToArray(), element.MakeArrayType());
		}

		private ArrayList Items(int open, int close, string closeText)
		{
			Expect(open, open == Token.LC ? "'{'" : "'['");
			ArrayList items = new ArrayList();
			if (ts.MatchToken(close))
				return items;
			do
				items.Add(Value());
			while (ts.MatchToken(Token.COMMA));
			Expect(close, "',' or " + closeText);
			return items;
		}

		/// <summary>
		/// The element type that holds values of both types, or null. object stands for the
		/// unknown element type of an empty array.
		/// </summary>
		private static Type Common(Type a, Type b)
		{
			if (a == b || b == typeof(object))
				return a;
			if (a == typeof(object))
				return b;
			if ((a == typeof(int) && b == typeof(double)) || (a == typeof(double) && b == typeof(int)))
				return typeof(double);
			if (a.IsArray && b.IsArray)
			{
				Type element = Common(a.GetElementType(), b.GetElementType());
				return element == null ? null : element.MakeArrayType();
			}
			return null;
		}

		private static string Describe(Type t)
		{
			return t == typeof(object[]) ? "empty array" : t.Name;
		}

		private Token Expect(int tokenType, string what)
		{
			Token t = ts.GetToken();
			if (t.TokenType != tokenType)
				throw Expected(what, t);
			return t;
		}

		private T End<T>(T value)
		{
			Token t = ts.GetToken();
			if (t.TokenType != Token.EOF)
				throw new ParserException("unexpected " + t + " after the value");
			return value;
		}

		private static ParserException Expected(string what, Token found)
		{
			return new ParserException("expected " + what + ", found " + found);
		}
	}

	internal class ParserException : Exception
	{
		public ParserException(string message) : base(message)
		{
		}
	}

	public class TokenStreamException : Exception
	{
		public TokenStreamException(string message) : base(message)
		{
		}
	}
}
