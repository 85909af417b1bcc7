/*
 * Wraps a framework hash algorithm behind IHashAlgorithm, passing each hash call straight through
 * and reporting a name supplied by the caller.
 */
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Adapts a <see cref="HashAlgorithm"/> to the <see cref="IHashAlgorithm"/> interface.
/// </summary>
sealed class HashAlgorithmAdapter : IHashAlgorithm
{
    readonly HashAlgorithm algorithm;
    string name;

    public string Name {
        get { return name; }
        private set { name = value; }
    }

	public int HashLength {
		// HashSize is in bits, so a 256-bit digest gives 32 bytes.
		get { return algorithm.HashSize / 8; }
	}

	public HashAlgorithmAdapter(string name, HashAlgorithm algorithm)
	{
		Name = name;
		this.algorithm = algorithm;
	}

	public byte[] ComputeHash(byte[] buffer, int offset, int count)
	{
		// Only the count bytes starting at offset are hashed.
		return algorithm.ComputeHash(buffer, offset, count);
	}

	public byte[] ComputeHash(Stream inputStream)
	{
		return algorithm.ComputeHash(inputStream);
	}
}
