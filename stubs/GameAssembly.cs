// Stand-in for the game's IL2CPP runtime (GameAssembly), which does not exist on these machines.
// It holds the two images the wrappers use, MemoryPack.Core.dll and a small mscorlib.dll, with the
// native bodies of their methods. Objects are unmanaged memory that is never freed, starting with
// a header that names their class; classes, fields and methods are handles of its own records. It
// answers the lookups by name and token that Il2CppInterop's IL2CPP makes, and the il2cpp_* exports
// that the wrappers call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Il2CppInterop.Runtime
{
    public static unsafe partial class IL2CPP
    {
        public static IntPtr GetIl2CppClass(string assemblyName, string namespaze, string className) =>
            GameAssembly.Classes.FirstOrDefault(klass => klass.Image == assemblyName && klass.Namespace == namespaze && klass.Name == className)?.Handle ?? IntPtr.Zero;

        public static IntPtr GetIl2CppField(IntPtr clazz, string fieldName) => GameAssembly.Get<NativeClass>(clazz).Fields.GetValueOrDefault(fieldName)?.Handle ?? IntPtr.Zero;

        public static IntPtr GetIl2CppMethodByToken(IntPtr clazz, int token) => GameAssembly.Get<NativeClass>(clazz).Methods.GetValueOrDefault(token)?.Handle ?? IntPtr.Zero;

        /// <summary>
        /// Allocates the class's static fields and runs its native static initialiser, once.
        /// </summary>
        public static void il2cpp_runtime_class_init(IntPtr klass)
        {
            var nativeClass = GameAssembly.Get<NativeClass>(klass);
            lock (nativeClass)
            {
                if (nativeClass.StaticData != null)
                    return;
                nativeClass.StaticData = (byte*)NativeMemory.AllocZeroed((nuint)nativeClass.StaticSize);
                nativeClass.StaticConstructor?.Invoke(nativeClass);
            }
        }

        public static IntPtr il2cpp_object_new(IntPtr klass)
        {
            var nativeClass = GameAssembly.Get<NativeClass>(klass);
            return GameAssembly.New(nativeClass, nativeClass.InstanceSize);
        }

        public static IntPtr il2cpp_object_get_class(IntPtr obj) => *(IntPtr*)obj;

        public static IntPtr il2cpp_object_unbox(IntPtr obj) => obj + GameAssembly.ObjectHeaderSize;

        public static uint il2cpp_field_get_offset(IntPtr field) => (uint)GameAssembly.Get<NativeField>(field).Offset;

        public static void il2cpp_field_static_get_value(IntPtr field, void* value)
        {
            var nativeField = GameAssembly.Get<NativeField>(field);
            Buffer.MemoryCopy(nativeField.Owner.StaticData + nativeField.Offset, value, nativeField.Size, nativeField.Size);
        }

        /// <summary>
        /// Only writes the pointer into the field; the IL2CPP export also tells the garbage
        /// collector about the store, while objects in this stub are never freed or moved.
        /// </summary>
        public static void il2cpp_gc_wbarrier_set_field(IntPtr obj, IntPtr targetAddress, IntPtr @object) => *(IntPtr*)targetAddress = @object;

        /// <summary>
        /// An array is its header, a bounds pointer and its length, then the elements.
        /// </summary>
        public static IntPtr il2cpp_array_new(IntPtr elementTypeInfo, ulong length)
        {
            var elementClass = GameAssembly.Get<NativeClass>(elementTypeInfo);
            var array = GameAssembly.New(elementClass.ArrayClass, checked(4 * IntPtr.Size + (int)length * elementClass.ElementSize));
            *(ulong*)(array + 3 * IntPtr.Size) = length;
            return array;
        }

        public static uint il2cpp_array_length(IntPtr array) => (uint)*(ulong*)(array + 3 * IntPtr.Size);

        public static IntPtr il2cpp_array_addr_with_size(IntPtr array, int size, ulong idx) => array + 4 * IntPtr.Size + (int)idx * size;

        /// <summary>
        /// A string is its header and its length, then its UTF-16 characters.
        /// </summary>
        public static int il2cpp_string_length(IntPtr str) => *(int*)(str + GameAssembly.ObjectHeaderSize);

        public static char* il2cpp_string_chars(IntPtr str) => (char*)(str + GameAssembly.ObjectHeaderSize + sizeof(int));

        // The stand-in's types are its classes.
        public static IntPtr il2cpp_class_get_type(IntPtr klass) => klass;

        /// <summary>
        /// Ignores refclass and allocates a new MethodInfo on every call, so two calls for one
        /// method give different pointers; IL2CPP takes the reflected class from refclass and hands
        /// back a cached object for the same pair.
        /// </summary>
        public static IntPtr il2cpp_method_get_object(IntPtr method, IntPtr refclass) => GameAssembly.New(GameAssembly.MethodInfoClass, "mhandle", method);

        public static IntPtr il2cpp_method_get_from_reflection(IntPtr method) => *(IntPtr*)GameAssembly.FieldAddress(method, "mhandle");

        /// <summary>
        /// Runs the method's native body. A body that fails leaves a native exception in exc and
        /// returns zero.
        /// </summary>
        public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, ref IntPtr exc)
        {
            try
            {
                var nativeMethod = GameAssembly.Get<NativeMethod>(method);
                return nativeMethod.Body(nativeMethod, obj, param);
            }
            catch (Exception e)
            {
                exc = GameAssembly.NewException(e.Message);
                return IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// The host's side of the stand-in: its images, and the native reader that the game makes over
    /// a buffer when it deserializes.
    /// </summary>
    public static unsafe class GameAssembly
    {
        internal static readonly int ObjectHeaderSize = 2 * IntPtr.Size;
        internal static readonly List<NativeClass> Classes = new();
        internal static readonly NativeClass MethodInfoClass;
        private static readonly NativeClass StringClass, ExceptionClass, ReaderClass;

        static GameAssembly()
        {
            const string mscorlib = "mscorlib.dll", core = "MemoryPack.Core.dll", compilerServices = "System.Runtime.CompilerServices";
            NativeBody nothing = (method, obj, args) => IntPtr.Zero;

            var byteClass = Class(mscorlib, "System", "Byte", sizeof(byte));
            Class(mscorlib, "System", "Int32", sizeof(int));
            Class(mscorlib, "System", "Int64", sizeof(long));
            StringClass = Class(mscorlib, "System", "String");
            ExceptionClass = Class(mscorlib, "System", "Exception").Field("_message");
            var typeClass = Class(mscorlib, "System", "Type").Field("_impl");
            typeClass.Method(100663297, (method, obj, args) => New(typeClass, "_impl", *(IntPtr*)args[0]));
            MethodInfoClass = Class(mscorlib, "System.Reflection", "MethodInfo").Field("mhandle").Method(100663298, MakeGenericMethod);
            var listClass = Class(mscorlib, "System.Collections.Generic", "List`1").Field("_items").Field("_size", sizeof(int));

            Class(core, "Microsoft.CodeAnalysis", "EmbeddedAttribute").Method(100663297, nothing);
            Class(core, compilerServices, "IsUnmanagedAttribute").Method(100663298, nothing);
            Class(core, compilerServices, "NullableAttribute").Field("NullableFlags")
                .Method(100663299, (method, obj, args) =>
                {
                    var flags = IL2CPP.il2cpp_array_new(byteClass.Handle, 1);
                    *(byte*)IL2CPP.il2cpp_array_addr_with_size(flags, sizeof(byte), 0) = *(byte*)args[0];
                    return Store(obj, "NullableFlags", flags);
                })
                .Method(100663300, (method, obj, args) => Store(obj, "NullableFlags", (IntPtr)args[0]));
            Class(core, compilerServices, "NullableContextAttribute").Field("Flag", sizeof(byte)).Method(100663301, (method, obj, args) => Store(obj, "Flag", *(byte*)args[0]));
            Class(core, compilerServices, "ScopedRefAttribute").Method(100663302, nothing);
            Class(core, compilerServices, "RefSafetyRulesAttribute").Field("Version", sizeof(int)).Method(100663303, (method, obj, args) => Store(obj, "Version", *(int*)args[0]));
            Class(core, compilerServices, "IsExternalInit").Method(100663304, nothing);
            Class(core, "MemoryPack.Internal", "MemoryMarshalEx").Method(100663710, null).Method(100663711, null);
            ReaderClass = Class(core, "MemoryPack", "MemoryPackReader", sizeof(ReaderData));
            Class(core, "MemoryPack.Formatters", "<InterfaceCollectionFormatters>F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils")
                .Method(100663932, null).Method(100663933, null).Method(100663934, null)
                .Method(100663935, (method, obj, args) => ReadList(method, (ReaderData*)args[0], listClass));
            // The stand-in image's own data.
            Class(core, "", "<PrivateImplementationDetails>")
                .StaticInt("AD95131BC0B799C0B1AF477FB14FCF26A6A9F76079E48BF090ACB7E8367BFD0E", 0x0AD95131)
                .StaticInt("DF3F619804A92FDB4057192DC43DD748EA778ADC52BC498CE80524C014B81119", 0x0DF3F619);
        }

        /// <summary>
        /// Makes a boxed native MemoryPackReader over a copy of buffer, with nothing consumed.
        /// </summary>
        public static IntPtr NewMemoryPackReader(byte[] buffer)
        {
            var reader = IL2CPP.il2cpp_object_new(ReaderClass.Handle);
            var data = (ReaderData*)IL2CPP.il2cpp_object_unbox(reader);
            data->Buffer = (byte*)NativeMemory.Alloc((nuint)buffer.Length);
            data->Length = buffer.Length;
            buffer.CopyTo(new Span<byte>(data->Buffer, buffer.Length));
            return reader;
        }

        internal static T Get<T>(IntPtr handle) => (T)GCHandle.FromIntPtr(handle).Target;

        internal static IntPtr FieldAddress(IntPtr obj, string name) => obj + Get<NativeClass>(*(IntPtr*)obj).Fields[name].Offset;

        internal static IntPtr New(NativeClass klass, int size)
        {
            var obj = (IntPtr)NativeMemory.AllocZeroed((nuint)size);
            *(IntPtr*)obj = klass.Handle;
            return obj;
        }

        internal static IntPtr New(NativeClass klass, string field, IntPtr value)
        {
            var obj = New(klass, klass.InstanceSize);
            *(IntPtr*)FieldAddress(obj, field) = value;
            return obj;
        }

        internal static IntPtr NewException(string message)
        {
            var str = New(StringClass, ObjectHeaderSize + sizeof(int) + message.Length * sizeof(char));
            *(int*)(str + ObjectHeaderSize) = message.Length;
            message.CopyTo(new Span<char>(IL2CPP.il2cpp_string_chars(str), message.Length));
            return New(ExceptionClass, "_message", str);
        }

        private static NativeClass Class(string image, string namespaze, string name, int valueSize = 0)
        {
            var klass = new NativeClass(image, namespaze, name, valueSize);
            Classes.Add(klass);
            return klass;
        }

        private static IntPtr Store<T>(IntPtr obj, string field, T value) where T : unmanaged
        {
            *(T*)FieldAddress(obj, field) = value;
            return IntPtr.Zero;
        }

        /// <summary>
        /// MethodInfo.MakeGenericMethod: closes the reflection object's method over the classes of
        /// the native Type objects in the array argument.
        /// </summary>
        private static IntPtr MakeGenericMethod(NativeMethod method, IntPtr obj, void** args)
        {
            // Checks neither the count of type arguments nor whether the method is generic, and
            // closes whatever it is given; .NET's MethodInfo.MakeGenericMethod throws for a method
            // that is not a generic definition or for a wrong number of type arguments.
            var types = (IntPtr)args[0];
            var typeArguments = new NativeClass[IL2CPP.il2cpp_array_length(types)];
            for (var i = 0; i < typeArguments.Length; i++)
                typeArguments[i] = Get<NativeClass>(*(IntPtr*)FieldAddress(*(IntPtr*)IL2CPP.il2cpp_array_addr_with_size(types, IntPtr.Size, (ulong)i), "_impl"));
            return New(MethodInfoClass, "mhandle", Get<NativeMethod>(IL2CPP.il2cpp_method_get_from_reflection(obj)).Close(typeArguments).Handle);
        }

        /// <summary>
        /// ReadList&lt;T&gt;: a little-endian int32 count, -1 for a null list, then count elements of
        /// T; returns a native List&lt;T&gt; and leaves the reader after what it read.
        /// </summary>
        private static IntPtr ReadList(NativeMethod method, ReaderData* reader, NativeClass listClass)
        {
            var count = *(int*)Take(reader, sizeof(int));
            if (count == -1)
                return IntPtr.Zero;
            var elementClass = method.TypeArguments[0];
            var size = checked(count * elementClass.ElementSize);
            var data = Take(reader, size);
            var items = IL2CPP.il2cpp_array_new(elementClass.Handle, (ulong)count);
            Buffer.MemoryCopy(data, (void*)IL2CPP.il2cpp_array_addr_with_size(items, elementClass.ElementSize, 0), size, size);
            var list = New(listClass, "_items", items);
            Store(list, "_size", count);
            return list;
        }

        private static byte* Take(ReaderData* reader, int count)
        {
            // A short buffer throws InvalidOperationException here, where MemoryPack's own reader
            // reports running out of data with a MemoryPackSerializationException.
            if (count < 0 || count > reader->Length - reader->Consumed)
                throw new InvalidOperationException($"The reader has {reader->Length - reader->Consumed} bytes left, {count} are asked for.");
            var start = reader->Buffer + reader->Consumed;
            reader->Consumed += count;
            return start;
        }
    }

    /// <summary>
    /// The unboxed data of a native MemoryPackReader.
    /// </summary>
    internal struct ReaderData
    {
        internal unsafe byte* Buffer;
        internal int Length;
        internal int Consumed;
    }

    internal unsafe delegate IntPtr NativeBody(NativeMethod method, IntPtr obj, void** args);

    internal abstract class NativeHandle
    {
        internal readonly IntPtr Handle;

        protected NativeHandle()
        {
            Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        }
    }

    internal sealed unsafe class NativeClass : NativeHandle
    {
        internal readonly string Image, Namespace, Name;
        internal readonly int ElementSize;
        internal int InstanceSize, StaticSize;
        internal readonly Dictionary<string, NativeField> Fields = new();
        internal readonly Dictionary<int, NativeMethod> Methods = new();
        internal byte* StaticData;
        internal Action<NativeClass> StaticConstructor;
        private NativeClass arrayClass;

        /// <summary>
        /// A value type of valueSize bytes, or a reference type where it is zero.
        /// </summary>
        internal NativeClass(string image, string namespaze, string name, int valueSize)
        {
            (Image, Namespace, Name) = (image, namespaze, name);
            ElementSize = valueSize > 0 ? valueSize : IntPtr.Size;
            InstanceSize = GameAssembly.ObjectHeaderSize + valueSize;
        }

        internal NativeClass ArrayClass => arrayClass ??= new NativeClass(Image, Namespace, Name + "[]", 0);

        internal NativeClass Field(string name, int size = 0)
        {
            Fields[name] = new NativeField(this, InstanceSize, size > 0 ? size : IntPtr.Size);
            InstanceSize += Fields[name].Size;
            return this;
        }

        internal NativeClass StaticInt(string name, int value)
        {
            var field = Fields[name] = new NativeField(this, StaticSize, sizeof(int));
            StaticSize += field.Size;
            StaticConstructor += klass => *(int*)(klass.StaticData + field.Offset) = value;
            return this;
        }

        internal NativeClass Method(int token, NativeBody body)
        {
            Methods[token] = new NativeMethod(body, null);
            return this;
        }
    }

    internal sealed class NativeField : NativeHandle
    {
        internal readonly NativeClass Owner;
        internal readonly int Offset, Size;

        internal NativeField(NativeClass owner, int offset, int size)
        {
            (Owner, Offset, Size) = (owner, offset, size);
        }
    }

    internal sealed class NativeMethod : NativeHandle
    {
        internal readonly NativeBody Body;
        internal readonly NativeClass[] TypeArguments;
        private readonly List<NativeMethod> instances = new();

        internal NativeMethod(NativeBody body, NativeClass[] typeArguments)
        {
            (Body, TypeArguments) = (body, typeArguments);
        }

        /// <summary>
        /// The method closed over typeArguments: one per distinct list of type arguments.
        /// </summary>
        internal NativeMethod Close(NativeClass[] typeArguments)
        {
            lock (instances)
            {
                var closed = instances.Find(instance => instance.TypeArguments.SequenceEqual(typeArguments));
                if (closed == null)
                    instances.Add(closed = new NativeMethod(Body, typeArguments));
                return closed;
            }
        }
    }
}
