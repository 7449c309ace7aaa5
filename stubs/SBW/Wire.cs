// Stand-in for the SBW (Systems Biology Workbench) data types on the wire: the values a call can
// carry (byte, int, double, boolean, string, complex, list {}, and typed arrays of these), their
// spellings in method signatures, and the widening of an argument to a parameter's type.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SBW
{
	internal static class Wire
	{
		// Each carried type: its tag on the wire and its spelling in signatures.
		static readonly Type[] types = { typeof(void), typeof(byte), typeof(int), typeof(double), typeof(bool), typeof(string), typeof(SBWComplex), typeof(ArrayList), typeof(object) };
		static readonly string tags = "vbidzscl0";
		static readonly string[] spellings = { "void", "byte", "int", "double", "boolean", "string", "complex", "{}", null };

		/// <summary>"int", "double[][]", "{}" …; null for a type SBW cannot carry.</summary>
		public static string Spelling(Type t)
		{
			if (t.IsArray)
			{
				string element = t.GetArrayRank() == 1 ? Spelling(t.GetElementType()) : null;
				return element == null || element == "void" ? null : element + "[]";
			}
			int i = Array.IndexOf(types, t);
			return i < 0 ? null : spellings[i];
		}

		/// <summary>"double[][] simulate(double timeStart, double timeEnd, int samplePeriod)", or
		/// null when a parameter or the result has a type SBW cannot carry.</summary>
		public static string Signature(MethodInfo m)
		{
			string result = Spelling(m.ReturnType);
			var parameters = m.GetParameters().Select(p => new { Type = Spelling(p.ParameterType), p.Name }).ToArray();
			if (result == null || parameters.Any(p => p.Type == null || p.Type == "void"))
				return null;
			return result + " " + m.Name + "(" + String.Join(", ", parameters.Select(p => p.Type + " " + p.Name)) + ")";
		}

		public static void WriteValue(BinaryWriter w, object v)
		{
			if (v == null) { w.Write('v'); return; }
			if (v is Array a && a.Rank == 1)
			{
				w.Write('a');
				WriteType(w, a.GetType().GetElementType());
				w.Write(a.Length);
				foreach (object e in a)
					WriteValue(w, e);
				return;
			}
			int i = Array.IndexOf(types, v.GetType());
			if (i <= 0 || i == types.Length - 1)
				throw new SBWException("SBW cannot carry a value of type " + v.GetType());
			w.Write(tags[i]);
			switch (v)
			{
				case byte b: w.Write(b); break;
				case int n: w.Write(n); break;
				case double d: w.Write(d); break;
				case bool z: w.Write(z); break;
				case string s: w.Write(s); break;
				case SBWComplex c: w.Write(c.Real); w.Write(c.Imag); break;
				case ArrayList l:
					w.Write(l.Count);
					foreach (object e in l)
						WriteValue(w, e);
					break;
			}
		}

		public static object ReadValue(BinaryReader r)
		{
			char tag = r.ReadChar();
			switch (tag)
			{
				case 'v': return null;
				case 'b': return r.ReadByte();
				case 'i': return r.ReadInt32();
				case 'd': return r.ReadDouble();
				case 'z': return r.ReadBoolean();
				case 's': return r.ReadString();
				case 'c': return new SBWComplex(r.ReadDouble(), r.ReadDouble());
				case 'l':
				{
					var l = new ArrayList();
					for (int n = r.ReadInt32(); n > 0; n--)
						l.Add(ReadValue(r));
					return l;
				}
				case 'a':
				{
					Type element = ReadType(r);
					Array a = Array.CreateInstance(element, r.ReadInt32());
					for (int k = 0; k < a.Length; k++)
						a.SetValue(ReadValue(r), k);
					return a;
				}
				default: throw new SBWException("bad value tag '" + tag + "' on the wire");
			}
		}

		static void WriteType(BinaryWriter w, Type t)
		{
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				w.Write('a');
				WriteType(w, t.GetElementType());
				return;
			}
			int i = Array.IndexOf(types, t);
			if (i <= 0)
				throw new SBWException("SBW cannot carry an array of " + t);
			w.Write(tags[i]);
		}

		static Type ReadType(BinaryReader r)
		{
			char tag = r.ReadChar();
			if (tag == 'a')
				return ReadType(r).MakeArrayType();
			int i = tags.IndexOf(tag);
			if (i <= 0)
				throw new SBWException("bad type tag '" + tag + "' on the wire");
			return types[i];
		}

		/// <summary>The value as the parameter type wants it: int or byte to double, int to byte,
		/// and arrays element by element (int[] to double[], int[][] to double[][]). Throws
		/// System.ArgumentException when that cannot be done.</summary>
		public static object Widen(object v, Type target)
		{
			if (v == null || target.IsInstanceOfType(v))
				return v;
			if (target == typeof(double) && (v is int || v is byte))
				return Convert.ToDouble(v);
			if (target == typeof(byte) && v is int)
				return checked((byte)(int)v);
			if (target == typeof(int) && v is byte)
				return (int)(byte)v;
			if (target.IsArray && target.GetArrayRank() == 1 && v is Array a && a.Rank == 1)
			{
				Type element = target.GetElementType();
				Array widened = Array.CreateInstance(element, a.Length);
				for (int k = 0; k < a.Length; k++)
					widened.SetValue(Widen(a.GetValue(k), element), k);
				return widened;
			}
			throw new System.ArgumentException("cannot pass " + v.GetType().Name + " as " + (Spelling(target) ?? target.Name));
		}
	}
}
