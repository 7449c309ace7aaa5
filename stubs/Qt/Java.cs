// Stand-in for the IKVM runtime and the few java.lang / java.util classes that the Qt Jambi toolkit
// (012, assembly com.belmevo.qt) was compiled against, plus the toolkit's own pieces that lived in
// its native library. Compiled into 012's assembly; see stubs/Qt in the README.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers { Final = 0x10 }

	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces) { }
	}

	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers) { }
	}

	public sealed class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute(string name, Modifiers modifiers) { }
	}

	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(ushort line) { }
	}
}

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public static java.lang.Class GetClassFromTypeHandle(RuntimeTypeHandle handle)
		{
			return new java.lang.Class(Type.GetTypeFromHandle(handle));
		}
	}
}

namespace ikvm.@internal
{
	/// <summary>Base of the .NET attributes that expose Java annotations.</summary>
	public abstract class AnnotationAttributeBase : Attribute
	{
		private readonly java.lang.Class type;
		private object[] definition;

		protected AnnotationAttributeBase(java.lang.Class annotationType) { type = annotationType; }

		public java.lang.Class annotationType() { return type; }

		protected void setDefinition(object[] values) { definition = values; }
	}
}

namespace java.lang
{
	public class Object { }

	public sealed class Class
	{
		public Class(Type type) { Type = type; }
		public Type Type { get; }
	}

	public static class String
	{
		/// <summary>Java's String.format for %d, %s, %n and %%, with positional %n$ indices.</summary>
		public static string format(string format, params object[] args)
		{
			int next = 0;
			return Regex.Replace(format, @"%(?:(\d+)\$)?([dsn%])", m =>
			{
				if (m.Groups[2].Value == "%") return "%";
				if (m.Groups[2].Value == "n") return "\n";
				int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
				return Convert.ToString(args[index]);
			});
		}
	}

	public sealed class Integer
	{
		private readonly int value;
		private Integer(int value) { this.value = value; }
		public static Integer valueOf(int i) { return new Integer(i); }
		public override string ToString() { return value.ToString(); }
	}
}

namespace java.util
{
	public interface List
	{
		int size();
		object get(int index);
	}

	public class ArrayList : List
	{
		private readonly List<object> items;
		public ArrayList(IEnumerable<object> items) { this.items = new List<object>(items); }
		public int size() { return items.Count; }
		public object get(int index) { return items[index]; }
	}
}

namespace com.belmevo.qt
{
	public interface QtBlockedEnum { }
	public interface QtBlockedSlot { }
	public interface QtJambiGeneratedClass { }

	/// <summary>Loads the native toolkit in the original; this stand-in has no native part.</summary>
	internal static class QtJambi_LibraryInitializer
	{
		public static void init() { }
	}

	public partial class QtInfo
	{
		// The Qt 4 release whose API this toolkit follows.
		public static int majorVersion() { return 4; }
		public static int minorVersion() { return 8; }
		public static int patchVersion() { return 7; }
	}
}
