/*
 * Checks the native ReadList<T> against bytes laid out by BinaryWriter, which writes
 * little-endian: an int count followed by that many elements, where the tests expect a count of -1
 * to read as a null list. Each test builds one MemoryPackReader over the whole buffer and passes
 * it by ref, so consecutive calls are expected to continue where the previous one stopped.
 */
using System;
using System.IO;
using System.Linq;
using Il2CppInterop.Runtime;
using MemoryPack;
using Xunit;
using CollectionFormatterUtils = MemoryPack.Formatters._InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils;

public class ReadListTests
{
    [Fact]
    public void ListsAreReadOneAfterAnotherFromOneReader()
    {
        var reader = Reader(writer =>
        {
            writer.Write(3);
            writer.Write(5);
            writer.Write(-7);
            writer.Write(40000);
            // A count of -1 with no elements after it is the null list, so the next read starts
            // straight at the count 2.
            writer.Write(-1);
            writer.Write(2);
            // Written as 8-byte longs, so this list must be read with ReadList<long>; 1L << 40
            // does not fit in an int, so reading the wrong width would fail the comparison.
            writer.Write(1L << 40);
            writer.Write(-2L);
        });
        var ints = CollectionFormatterUtils.ReadList<int>(ref reader);
        Assert.Equal(new[] { 5, -7, 40000 }, Enumerable.Range(0, ints.Count).Select(i => ints[i]));
        Assert.Null(CollectionFormatterUtils.ReadList<int>(ref reader));
        var longs = CollectionFormatterUtils.ReadList<long>(ref reader);
        Assert.Equal(new[] { 1L << 40, -2L }, Enumerable.Range(0, longs.Count).Select(i => longs[i]));
    }

    [Fact]
    public void ShortDataAndANullReaderAreRefused()
    {
        var reader = Reader(writer =>
        {
            // The count promises 2 ints, 8 bytes, but only one 4-byte int follows, which the
            // native reader is expected to report as 4 bytes left against 8 needed.
            writer.Write(2);
            writer.Write(5);
        });
        var exception = Assert.Throws<Il2CppException>(() => CollectionFormatterUtils.ReadList<int>(ref reader));
        Assert.Contains("4 bytes left, 8", exception.Message);
        // A null wrapper is expected to fail with a managed NullReferenceException, not with an
        // Il2CppException.
        MemoryPackReader nullReader = null;
        Assert.Throws<NullReferenceException>(() => CollectionFormatterUtils.ReadList<int>(ref nullReader));
    }

    /// <summary>
    /// Copies all that was written into a fresh array and wraps the native reader that
    /// GameAssembly.NewMemoryPackReader builds over it.
    /// </summary>
    private static MemoryPackReader Reader(Action<BinaryWriter> write)
    {
        var buffer = new MemoryStream();
        write(new BinaryWriter(buffer));
        return new MemoryPackReader(GameAssembly.NewMemoryPackReader(buffer.ToArray()));
    }
}
