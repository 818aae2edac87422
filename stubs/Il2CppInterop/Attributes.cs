// Replaces the attributes of Il2CppInterop.Common (no registry serves it) that the generated
// wrappers carry. They record what the generator saw and do nothing at run time.
using System;

namespace Il2CppInterop.Common
{
    // Makes the namespace exist: the wrappers import it but call nothing in it.
    internal static class NamespaceMarker
    {
    }
}

namespace Il2CppInterop.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ObfuscatedNameAttribute : Attribute
    {
        public ObfuscatedNameAttribute(string obfuscatedName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
    public sealed class CallerCountAttribute : Attribute
    {
        public CallerCountAttribute(int count)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
    public sealed class CachedScanResultsAttribute : Attribute
    {
        public int RefRangeStart;
        public int RefRangeEnd;
        public int XrefRangeStart;
        public int XrefRangeEnd;
        public long MetadataInitTokenRva;
        public long MetadataInitFlagRva;
    }
}

namespace Il2CppInterop.Runtime.Attributes
{
    // Makes the namespace exist: the wrappers import it but call nothing in it.
    internal static class NamespaceMarker
    {
    }
}
