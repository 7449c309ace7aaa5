/*
 * Reports the library version as a dotted string or as a packed integer, both built from the
 * majorVersion, minorVersion and patchVersion parts; the static constructor initializes the
 * library before either helper runs.
 */
#pragma warning disable 109

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
using global::IKVM.Attributes;
using global::IKVM.Runtime;

namespace com.belmevo.qt
{
	public partial class QtInfo : global::java.lang.Object
	{

		[LineNumberTable(51)]
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public QtInfo()
		{
		}

		[LineNumberTable(62)]
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static global::System.String versionString()
		{
			// With parts 6, 5 and 2 this gives "6.5.2"; each int is boxed as java.lang.Integer for
			// the Java format call.
			return global::java.lang.String.format("%1$d.%2$d.%3$d", new object[] {
				global::java.lang.Integer.valueOf(majorVersion()),
				global::java.lang.Integer.valueOf(minorVersion()),
				global::java.lang.Integer.valueOf(patchVersion()) });
		}

		[LineNumberTable(74)]
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static int version()
		{
			// Packs one byte per part, so 6, 5 and 2 give 0x060502 (394498); minor and patch must
			// stay below 256 or their bits overlap.
			return majorVersion() << 16 | minorVersion() << 8 | patchVersion();
		}

		static QtInfo()
		{
			QtJambi_LibraryInitializer.init();
		}
	}
}
#pragma warning restore 109
