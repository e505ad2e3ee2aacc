/*
 * Declares DoesNotReturnAttribute and EmbeddedAttribute as internal types in this assembly, under
 * their standard namespaces, where the compiler looks for them by name. DoesNotReturn tells
 * nullable analysis that a method never returns normally.
 */
#nullable enable 

namespace System.Diagnostics.CodeAnalysis
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    internal sealed class DoesNotReturnAttribute : Attribute
    {
        public DoesNotReturnAttribute() { }
    }
}



namespace Microsoft.CodeAnalysis
{
    using System;
    /// <summary>
    /// Has no access modifier, so it is internal. It may be placed on almost any kind of
    /// declaration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
