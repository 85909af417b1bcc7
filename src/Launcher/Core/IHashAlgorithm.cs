/*
 * Declares an internal hashing contract that produces a digest from a whole stream or from part of
 * a byte array.
 */
using System.IO;

namespace Launcher.Core
{
    internal interface IHashAlgorithm
    {
        string Name { get; }

        int HashLength { get; }

        byte[] ComputeHash(Stream stream);

        byte[] ComputeHash(byte[] buffer, int offset, int count);
    }
}
