using System.Linq;
using System.IO;
#if !UNITY_WEBGL
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
#endif

using UnityEngine;
using UnityEngine.UI;

internal sealed class BinaryRecordWriter : ISignatureWriter
{
    private readonly System.IO.BinaryWriter writer;

    public BinaryRecordWriter(System.IO.Stream stream)
    {
        this.writer = new System.IO.BinaryWriter(stream);
    }

    public void WriteFrame1(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteChunk(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteMetadata(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry2(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry3(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame3(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry4(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry5(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry6(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame4(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry7(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame5(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame6(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry8(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame7(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame8(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame9(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry9(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame10(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry10(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame11(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry11(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry12(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame12(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry13(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry14(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame13(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame14(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame15(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame16(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry15(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry16(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame17(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame18(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame19(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry17(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame20(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteFrame21(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry18(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry19(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame22(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry20(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame23(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry21(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame24(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry22(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry23(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame25(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry24(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame26(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry25(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame27(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry26(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry27(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame28(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)1);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry28(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry29(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry30(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteEntry31(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame29(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    public void WriteEntry32(ChunkSignature entry)
    {
        writer.Write(entry.Length);
        writer.Write(entry.RollingChecksum);
        writer.Write(entry.Hash);
    }

    public void WriteFrame30(IHashAlgorithm header, IRollingChecksum body, byte[] payload)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(header.Name);
        writer.Write(body.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }
}
