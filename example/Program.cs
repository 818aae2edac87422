using System;
using System.IO;
using System.Linq;
using Il2CppInterop.Runtime;
using MemoryPack;
using CollectionFormatterUtils = MemoryPack.Formatters._InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils;

// Writes the numbers on the command line as one list, then a null list, and reads both back
// through the native ReadList<int>.
var buffer = new MemoryStream();
var writer = new BinaryWriter(buffer);
writer.Write(args.Length);
foreach (var arg in args)
    writer.Write(int.Parse(arg));
writer.Write(-1);

var reader = new MemoryPackReader(GameAssembly.NewMemoryPackReader(buffer.ToArray()));
for (var i = 0; i < 2; i++)
{
    var list = CollectionFormatterUtils.ReadList<int>(ref reader);
    Console.WriteLine(list == null ? "null" : "[" + string.Join(", ", Enumerable.Range(0, list.Count).Select(index => list[index])) + "]");
}
