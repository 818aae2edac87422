/*
 * Exercises the generated wrappers against a live native runtime: parameterless constructors must
 * allocate an object of the wrapper's own native class, array and value fields must round-trip
 * through getters and setters, null included, the object pool must return one wrapper per pointer,
 * and static fields must read distinct values. Native objects come either from the wrappers or
 * from il2cpp_object_new, followed where a field must be set natively by a constructor invoked
 * through its metadata token.
 */
using System;
using System.Linq;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using Il2CppMicrosoft.CodeAnalysis;
using Il2CppSystem.Runtime.CompilerServices;
using MemoryPack;
using MemoryPack.Formatters;
using MemoryPack.Internal;
using Xunit;

public class WrapperTests
{
    [Fact]
    public void ParameterlessConstructorsMakeNativeObjectsOfTheirClass()
    {
        AssertObjectOf<EmbeddedAttribute>(new EmbeddedAttribute());
        AssertObjectOf<IsUnmanagedAttribute>(new IsUnmanagedAttribute());
        AssertObjectOf<ScopedRefAttribute>(new ScopedRefAttribute());
        AssertObjectOf<IsExternalInit>(new IsExternalInit());
    }

    [Fact]
    public void NullableFlagsReadBackWhatIsStored()
    {
        var attribute = new NullableAttribute(new Il2CppStructArray<byte>(new byte[] { 1, 2 }));
        Assert.Equal(new byte[] { 1, 2 }, Bytes(attribute.NullableFlags));
        // Assigning a second, shorter array checks that the setter replaces the stored array
        // rather than only the wrapper's view of it.
        attribute.NullableFlags = new Il2CppStructArray<byte>(new byte[] { 0 });
        Assert.Equal(new byte[] { 0 }, Bytes(attribute.NullableFlags));
    }

    [Fact]
    public unsafe void NullNullableFlagsStoreZeroAndReadBackNull()
    {
        var attribute = new NullableAttribute(new Il2CppStructArray<byte>(new byte[] { 1 }));
        // Assigning null must leave a zero pointer in the native field, which is read here through
        // the field offset so the wrapper's getter is not what is being trusted.
        attribute.NullableFlags = null;
        var field = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NullableAttribute>.NativeClassPtr, "NullableFlags");
        Assert.Equal(IntPtr.Zero, *(IntPtr*)(attribute.Pointer + (int)IL2CPP.il2cpp_field_get_offset(field)));
        Assert.Null(attribute.NullableFlags);
        // A null array given to the constructor must also read back as null.
        Assert.Null(new NullableAttribute(null).NullableFlags);
    }

    [Fact]
    public unsafe void ValueFieldsReadWhatTheNativeConstructorAndTheWrapperWrite()
    {
        byte flag = 3;
        // The native constructor runs with the byte argument, so Flag is first read from a value
        // the wrapper never wrote; 200 then checks the setter with a value above 127 that still
        // fits a byte.
        var context = new NullableContextAttribute(Construct<NullableContextAttribute>(100663301, &flag));
        Assert.Equal(3, context.Flag);
        context.Flag = 200;
        Assert.Equal(200, context.Flag);

        int version = 11;
        // Same pattern for an int field; the negative value checks that the sign survives the
        // round trip.
        var rules = new RefSafetyRulesAttribute(Construct<RefSafetyRulesAttribute>(100663303, &version));
        Assert.Equal(11, rules.Version);
        rules.Version = -4;
        Assert.Equal(-4, rules.Version);
    }

    [Fact]
    public void ThePoolWrapsEachNativeObjectOnce()
    {
        AssertPooled<EmbeddedAttribute>();
        AssertPooled<IsUnmanagedAttribute>();
        AssertPooled<NullableAttribute>();
        AssertPooled<NullableContextAttribute>();
        AssertPooled<ScopedRefAttribute>();
        AssertPooled<RefSafetyRulesAttribute>();
        AssertPooled<IsExternalInit>();
        AssertPooled<MemoryPackReader>();
        AssertPooled<_PrivateImplementationDetails_>();
        // No object is pooled for these two; the test only requires that their class lookup yields
        // a non-zero pointer.
        Assert.NotEqual(IntPtr.Zero, Il2CppClassPointerStore<MemoryMarshalEx>.NativeClassPtr);
        Assert.NotEqual(IntPtr.Zero, Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr);
    }

    [Fact]
    public void EachStaticFieldReadsItsOwnValue()
    {
        // The two fields must read different values, so a getter that read the wrong field would
        // fail one of these assertions.
        Assert.Equal(0x0AD95131, _PrivateImplementationDetails_.AD95131BC0B799C0B1AF477FB14FCF26A6A9F76079E48BF090ACB7E8367BFD0E);
        Assert.Equal(0x0DF3F619, _PrivateImplementationDetails_.DF3F619804A92FDB4057192DC43DD748EA778ADC52BC498CE80524C014B81119);
    }

    /// <summary>
    /// Reading the store runs T's static constructor if it has not run yet, so the expected class
    /// is set before the comparison.
    /// </summary>
    private static void AssertObjectOf<T>(Il2CppObjectBase wrapper) =>
        Assert.Equal(Il2CppClassPointerStore<T>.NativeClassPtr, IL2CPP.il2cpp_object_get_class(wrapper.Pointer));

    /// <summary>
    /// The object is allocated without running any constructor; asking the pool twice for the same
    /// pointer must return the same wrapper instance, built around that pointer.
    /// </summary>
    private static void AssertPooled<T>() where T : Il2CppObjectBase
    {
        var pointer = IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<T>.NativeClassPtr);
        var wrapper = Il2CppObjectPool.Get<T>(pointer);
        Assert.Equal(pointer, wrapper.Pointer);
        Assert.Same(wrapper, Il2CppObjectPool.Get<T>(pointer));
    }

    /// <summary>
    /// Copies the native array element by element through the wrapper's indexer so Assert.Equal
    /// compares plain managed arrays.
    /// </summary>
    private static byte[] Bytes(Il2CppStructArray<byte> array) => Enumerable.Range(0, array.Length).Select(i => array[i]).ToArray();

    /// <summary>
    /// Allocates an object of T's class and invokes the method with the given token on it, as a
    /// constructor would run; il2cpp_runtime_invoke takes an array of argument pointers, here the
    /// address of the single pointer passed in. A native exception is rethrown as Il2CppException
    /// before the object is returned.
    /// </summary>
    private static unsafe IntPtr Construct<T>(int token, void* argument)
    {
        var klass = Il2CppClassPointerStore<T>.NativeClassPtr;
        var obj = IL2CPP.il2cpp_object_new(klass);
        IntPtr exception = default;
        IL2CPP.il2cpp_runtime_invoke(IL2CPP.GetIl2CppMethodByToken(klass, token), obj, &argument, ref exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return obj;
    }
}
