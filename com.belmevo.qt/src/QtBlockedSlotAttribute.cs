/*
 * Exposes the QtBlockedSlot annotation interface as a .NET attribute, and tells the IKVM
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
		"com.belmevo.qt.QtBlockedSlot" })]
    [Modifiers(Modifiers.Final)]
    [InnerClass("com.belmevo.qt.$ProxyQtBlockedSlot", Modifiers.Final)]
    public sealed class QtBlockedSlotAttribute : AnnotationAttributeBase, QtBlockedSlot
    {
		// Runs this() first, so the base already holds the annotation type when the array is
		// handed to setDefinition.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public QtBlockedSlotAttribute(object[] a)
			: this()
		{
			setDefinition(a);
		}
		
	        // Gets the Java class for QtBlockedSlot from its .NET type handle.
	        public QtBlockedSlotAttribute()
			: base(ByteCodeHelper.GetClassFromTypeHandle(typeof(global::com.belmevo.qt.QtBlockedSlot).TypeHandle))
		{
		}
		
    }
}
#pragma warning restore 1591
