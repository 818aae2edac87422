using System;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;

namespace MemoryPack
{
    // Namespace: MemoryPack
    public sealed class MemoryPackReader : Il2CppSystem.ValueType
    {
        /// <summary>
        /// Resolves the native value type and runs its initializer once per process.
        /// </summary>
        static MemoryPackReader()
        {
            Il2CppClassPointerStore<MemoryPackReader>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "MemoryPack", "MemoryPackReader");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<MemoryPackReader>.NativeClassPtr);
        }

        /// <summary>
        /// Wraps an existing boxed native reader.
        /// </summary>
        public MemoryPackReader(IntPtr pointer) : base(pointer)
        {
        }
    }
}
