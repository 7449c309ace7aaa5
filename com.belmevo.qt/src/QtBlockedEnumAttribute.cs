/*
 * Exposes the QtBlockedEnum annotation interface as a .NET attribute, and tells the IKVM
 * annotation base which annotation type it represents.
 */
#pragma warning disable 1591
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using global::IKVM.Attributes;
using global::IKVM.Runtime;
using global::ikvm.@internal;

namespace com.belmevo.qt
{
    [Implements(new[] {
		"com.belmevo.qt.QtBlockedEnum" })]
    [Modifiers(Modifiers.Final)]
    [InnerClass("com.belmevo.qt.$ProxyQtBlockedEnum", Modifiers.Final)]
    public sealed class QtBlockedEnumAttribute : AnnotationAttributeBase, QtBlockedEnum
    {
		// Chains to the parameterless constructor first, so the annotation type is set before the
		// array is passed to setDefinition.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public QtBlockedEnumAttribute(object[] a)
			: this()
		{
			setDefinition(a);
		}
		
	        // Resolves the annotation's Java class from the interface's .NET type handle.
	        public QtBlockedEnumAttribute()
			: base(ByteCodeHelper.GetClassFromTypeHandle(typeof(global::com.belmevo.qt.QtBlockedEnum).TypeHandle))
		{
		}
		
    }
}
#pragma warning restore 1591
