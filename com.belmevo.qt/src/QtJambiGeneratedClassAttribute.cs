/*
 * Exposes the QtJambiGeneratedClass annotation interface as a .NET attribute that only type
 * declarations may carry, and hands its annotation type to the IKVM annotation base.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using global::IKVM.Attributes;
using global::IKVM.Runtime;
using global::ikvm.@internal;

namespace com.belmevo.qt
{
    [Implements(new[] {
		"com.belmevo.qt.QtJambiGeneratedClass" })]
    [Modifiers(Modifiers.Final)]
    [InnerClass("com.belmevo.qt.$ProxyQtJambiGeneratedClass", Modifiers.Final)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    public sealed class QtJambiGeneratedClassAttribute : AnnotationAttributeBase, QtJambiGeneratedClass
    {
		// Hidden from editor completion; this() sets the annotation type before the array is
		// passed to setDefinition.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public QtJambiGeneratedClassAttribute(object[] a)
			: this()
		{
			setDefinition(a);
		}
		
	        // The Java class is resolved from the QtJambiGeneratedClass interface's type handle.
	        public QtJambiGeneratedClassAttribute()
			: base(ByteCodeHelper.GetClassFromTypeHandle(typeof(global::com.belmevo.qt.QtJambiGeneratedClass).TypeHandle))
		{
		}
		
    }
}
#pragma warning restore 1591
