// Replaces the parts of Il2CppInterop.Runtime (no registry serves it) that the wrappers call: the
// base of every wrapper, its pool, the class pointer store, native arrays, the pointer helpers of
// IL2CPP, and the managed form of a native exception. The lookups and il2cpp_* exports of IL2CPP,
// which reach into the runtime, are in GameAssembly.cs.
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Il2CppInterop.Runtime.InteropTypes;

namespace Il2CppInterop.Runtime
{
    public static partial class IL2CPP
    {
        public static IntPtr Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? IntPtr.Zero;

        public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj) => obj?.Pointer ?? throw new NullReferenceException();
    }

    /// <summary>
    /// The native class of a wrapper type is set by that type's static constructor, which the first
    /// read runs; a primitive's is the class of the same name in mscorlib.
    /// </summary>
    public static class Il2CppClassPointerStore<T>
    {
        public static IntPtr NativeClassPtr;

        static Il2CppClassPointerStore()
        {
            if (typeof(T).IsPrimitive)
                NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", typeof(T).Namespace, typeof(T).Name);
            else
                RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
        }
    }

    public class Il2CppException : Exception
    {
        public Il2CppException(IntPtr exception) : base(NativeMessage(exception))
        {
        }

        public static void RaiseExceptionIfNecessary(IntPtr returnedException)
        {
            if (returnedException != IntPtr.Zero)
                throw new Il2CppException(returnedException);
        }

        private static unsafe string NativeMessage(IntPtr exception)
        {
            IntPtr message = *(IntPtr*)(exception + (int)IL2CPP.il2cpp_field_get_offset(IL2CPP.GetIl2CppField(IL2CPP.il2cpp_object_get_class(exception), "_message")));
            return message == IntPtr.Zero ? null : new string(IL2CPP.il2cpp_string_chars(message), 0, IL2CPP.il2cpp_string_length(message));
        }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes
{
    public class Il2CppObjectBase
    {
        public Il2CppObjectBase(IntPtr pointer)
        {
            Pointer = pointer;
        }

        public IntPtr Pointer { get; }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    public unsafe class Il2CppStructArray<T> : Il2CppObjectBase where T : unmanaged
    {
        public Il2CppStructArray(IntPtr pointer) : base(pointer)
        {
        }

        public Il2CppStructArray(T[] arr) : base(IL2CPP.il2cpp_array_new(Il2CppClassPointerStore<T>.NativeClassPtr, (ulong)arr.Length))
        {
            arr.CopyTo(Elements);
        }

        public int Length => (int)IL2CPP.il2cpp_array_length(Pointer);

        public T this[int index] => Elements[index];

        private Span<T> Elements => new Span<T>((void*)IL2CPP.il2cpp_array_addr_with_size(Pointer, sizeof(T), 0), Length);
    }

    public unsafe class Il2CppReferenceArray<T> : Il2CppObjectBase where T : Il2CppObjectBase
    {
        public Il2CppReferenceArray(T[] arr) : base(IL2CPP.il2cpp_array_new(Il2CppClassPointerStore<T>.NativeClassPtr, (ulong)arr.Length))
        {
            for (var i = 0; i < arr.Length; i++)
                *(IntPtr*)IL2CPP.il2cpp_array_addr_with_size(Pointer, IntPtr.Size, (ulong)i) = IL2CPP.Il2CppObjectBaseToPtr(arr[i]);
        }
    }
}

namespace Il2CppInterop.Runtime.Runtime
{
    /// <summary>
    /// Hands back one wrapper per native object, made by the wrapper's pointer constructor on the
    /// first request.
    /// </summary>
    public static class Il2CppObjectPool
    {
        private static readonly ConcurrentDictionary<IntPtr, WeakReference<Il2CppObjectBase>> Wrappers = new();

        public static T Get<T>(IntPtr ptr) where T : Il2CppObjectBase
        {
            if (Wrappers.TryGetValue(ptr, out var reference) && reference.TryGetTarget(out var wrapper) && wrapper is T known)
                return known;
            var created = (T)Activator.CreateInstance(typeof(T), ptr);
            Wrappers[ptr] = new WeakReference<Il2CppObjectBase>(created);
            return created;
        }
    }
}
