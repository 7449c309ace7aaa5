/*
 * Maps a signature parameter string such as "int" or "double[][]" to one SWBTypes value and a
 * display name, and later turns user input into a value of that type. The constructor tries a
 * fixed sequence of regexes, each of which must cover the whole string, and keeps the first hit.
 * Parse builds a Parser over the input and dispatches on that stored type. Empty array literals
 * are answered from the signature text, and parsed arrays are checked for dimension before they
 * are returned.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using SBW;

//--------------------------------------------------------------------------
//	SWBType.cs
//		- Class used to validate generic types against signature paramters.
//			For example, the void a(int[] a, int b) signature can use this
//			to validate a call.  It also abstracts the complexity of SWB
//			types and creates them automatically when parsing input strings.
//--------------------------------------------------------------------------

namespace Inspector
{
	/// <summary>
	/// Interface class to SWB type signtatures, also validates input
	/// </summary>
	internal class SWBType
	{
		/// <summary>
		/// Only the first full-string match is kept. For "int[][]" the 1D regex matches just
		/// "int[]", so the length check rejects it and the 2D test then succeeds. If no regex
		/// matches, Type keeps the default SWBTypes value and Name stays null.
		/// </summary>
		public SWBType(string arg)
		{
			Signature = arg;

			if(IsMatch(sigVoidRegex,arg))
			{
				Name = "Void";
				Type = SWBTypes.Void;
			}
			else if(IsMatch(sigByteRegex,arg))
			{
				Name = "Byte";
				Type = SWBTypes.Byte;
			}
			else if(IsMatch(sigIntRegex,arg))
			{
				Name = "Int";
				Type = SWBTypes.Int;
			}
			else if(IsMatch(sigDoubleRegex,arg))
			{
				Name = "Double";
				Type = SWBTypes.Double;
			}
			else if(IsMatch(sigArray1DRegex,arg))
			{
				Name = "Array";
				Type = SWBTypes.Array1D;
			}
			else if(IsMatch(sigArray2DRegex,arg))
			{
				Name = "Array";
				Type = SWBTypes.Array2D;
			}
			else if(IsMatch(sigStringRegex,arg))
			{
				Name = "String";
				Type = SWBTypes.String;
			}
			else if(IsMatch(sigBooleanRegex,arg))
			{
				Name = "Boolean";
				Type = SWBTypes.Boolean;
			}
			else if(IsMatch(sigListRegex,arg))
			{
				Name = "List";
				Type = SWBTypes.List;
			}
			else if(IsMatch(sigComplexRegex,arg))
			{
				Name = "Complex";
				Type = SWBTypes.Complex;
			}
		}

		public string Signature{get;set;}

		public readonly SWBTypes Type;
		public string Name;

		private static readonly Regex sigDoubleRegex = new Regex(@"\A\s*double\s*\Z");
		private static readonly Regex sigArray1DRegex = new Regex(@"\s*(int|complex|double|boolean|byte|string|{\s*})\s*\[\s*\]\s*");
		private static readonly Regex sigArray2DRegex = new Regex(@"\s*(int|complex|double|boolean|byte|string|{\s*})\s*\[\s*\]\s*\[\s*\]\s*");
		private static readonly Regex sigListRegex = new Regex(@"\s*{\s*}\s*");
		private static readonly Regex sigIntRegex = new Regex(@"\A\s*int\s*\Z");
		private static readonly Regex sigByteRegex = new Regex(@"\A\s*byte\s*\Z");
		private static readonly Regex sigStringRegex = new Regex(@"\s*string\s*");
		private static readonly Regex sigComplexRegex = new Regex(@"\s*complex\s*");
		private static readonly Regex sigBooleanRegex = new Regex(@"\s*boolean\s*");
		private static readonly Regex sigVoidRegex = new Regex(@"\A\s*void\s*\Z");

		/// <summary>
		/// A regex counts as matching only when its first match spans all of s. This length check
		/// makes the patterns without \A and \Z behave as anchored: for "string x" the string regex
		/// matches only "string ", which is 7 characters against 8, so the test fails.
		/// </summary>
		private bool IsMatch(Regex regex,string s)
		{
			Match m = regex.Match(s);
			return m.Success && (m.Value.Length == s.Length);
		}

		/// <summary>
		/// Returns a boxed value of the stored type, the string "void" for Void, or null when Type
		/// has no case. Exceptions from the Parser methods are not caught here.
		/// </summary>
		public object Parse(string s)
		{
			Parser p = new Parser(s);

			switch(Type)
			{
				case SWBTypes.Void:
					return "void";
				case SWBTypes.Byte:
					return p.ParseByte();
				case SWBTypes.Int:
					return p.ParseInt();
				case SWBTypes.Double:
					return p.ParseDouble();
				case SWBTypes.String:
					return p.ParseString();
				case SWBTypes.Boolean:
					return p.ParseBoolean();
				case SWBTypes.List:
					return p.ParseList();
				case SWBTypes.Array1D:
				{
					// An empty literal has no element type, so the zero-length array is typed from
					// the signature. For example "Double[]" lowercases to "double[]" and yields
					// double[0]. A signature not in this list falls through to ParseArray.
					if(s.Trim() == "[]")
					{
						string sig = Signature.ToLower().Trim();

						if(sig == "double[]")
							return new double[0];
						else if(sig == "int[]")
							return new int[0];
						else if(sig == "byte[]")
							return new byte[0];
						else if(sig == "string[]")
							return new string[0];
						else if(sig == "complex[]")
							return new SBWComplex[0];
						else if(sig == "boolean[]")
							return new bool[0];
						else if(sig == "{}[]")
							return new ArrayList[0];
					}

					Array rval = p.ParseArray();

					// A result whose element type is itself an array comes from nested input and
					// is rejected as having the wrong dimension.
					if(rval.GetType().GetElementType().IsArray)
					{
						throw new ParserException("A valid array was parsed, but it must be of dimension 1");
					}
					else
						return rval;
				}
				case SWBTypes.Array2D:
				{
					// Same shortcut for the nested empty literal "[[]]". It returns a zero-length
					// outer array typed by the signature.
					if(s.Trim() == "[[]]")
					{
						string sig = Signature.ToLower().Trim();

						if(sig == "double[][]")
							return new double[0][];
						else if(sig == "int[][]")
							return new int[0][];
						else if(sig == "byte[][]")
							return new byte[0][];
						else if(sig == "string[][]")
							return new string[0][];
						else if(sig == "complex[][]")
							return new SBWComplex[0][];
						else if(sig == "boolean[][]")
							return new bool[0][];
						else if(sig == "{}[][]")
							return new ArrayList[0][];
					}

					Array rval = p.ParseArray();

					// This is the reverse check: a flat result is rejected, so 2D input must parse
					// to an array of arrays.
					if(!rval.GetType().GetElementType().IsArray)
					{
						throw new ParserException("A valid array was parsed, but it must be of dimension 2");
					}
					else
						return rval;
				}
				case SWBTypes.Complex:
					return p.ParseComplex();
			}
			// Reached only when Type matches none of the cases above.
			return null;
		}
	}
}
