/*
 * Serializes a signature into a binary stream as a metadata header followed by chunk records,
 * written field by field through one BinaryWriter that wraps the caller's stream. Every metadata
 * method writes the same five fields in the same order: BinaryFormat.SignatureHeader, a version
 * slot, the hash algorithm's Name, the rolling checksum's Name and BinaryFormat.EndOfMetadata.
 * They differ only in whether the version slot holds BinaryFormat.Version or a single zero byte.
 * Every chunk method writes a chunk's Length, RollingChecksum and Hash in that order. All methods
 * share the one writer, so bytes reach the stream strictly in call order, and nothing here checks
 * that a header comes before the chunks.
 */
using System.IO;

internal sealed class BinaryRecordWriter : ISignatureWriter
{
    /// <summary>
    /// Shared by every method, and each call appends at the stream's current position, so the
    /// record layout is simply the sequence of calls made.
    /// </summary>
    private readonly BinaryWriter writer;

    /// <summary>
    /// The BinaryWriter(Stream) constructor uses its default encoding, which applies to any string
    /// values written later.
    /// </summary>
    public BinaryRecordWriter(Stream stream)
    {
        this.writer = new BinaryWriter(stream);
    }

    /// <summary>
    /// Zero-version variant. For one header and three chunks the stream holds SignatureHeader,
    /// 0x00, the two names and EndOfMetadata, then three Length/RollingChecksum/Hash triples.
    /// </summary>
    public void WriteMetadata1(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        // The cast matters because a bare 0 is an int, which would select Write(int), emit four
        // bytes instead of one and shift every later field.
        writer.Write((byte)0);
        // If hashAlgorithm is null, this access throws after the header and version byte are
        // already in the stream, which leaves a partial header behind.
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        // Closes the metadata block, and any chunk records written afterwards start immediately
        // after it.
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Writes one chunk record with no separator, tag or count. Each field's width comes from the
    /// declared type of the ChunkSignature member, because that type picks the BinaryWriter.Write
    /// overload.
    /// </summary>
    public void WriteChunk(ChunkSignature chunk)
    {
        // A null chunk would throw here, before any byte of the record is written.
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        // Hash is written last, so a failure here leaves Length and RollingChecksum already in the
        // stream.
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned variant. It matches the zero-version methods except that the second field is
    /// BinaryFormat.Version, written by whatever overload its type selects, so its width may differ
    /// from their single byte.
    /// </summary>
    public void WriteMetadata(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        // This slot is the only place the versioned and zero-version headers diverge.
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Byte for byte the same record as WriteChunk, so calls to any mix of chunk methods produce
    /// one uniform run of records.
    /// </summary>
    public void WriteChunk2(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// The record carries no marker of its own, so a reader can tell the fields apart only by their
    /// fixed order.
    /// </summary>
    public void WriteChunk3(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header. For the same algorithm and checksum names it produces exactly the bytes
    /// WriteMetadata1 produces.
    /// </summary>
    public void WriteMetadata3(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        // This is the one-byte zero shared by all zero-version methods.
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Appends after whatever was written last, because nothing here checks that a metadata method
    /// ran first.
    /// </summary>
    public void WriteChunk4(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// For n chunks, n calls yield n back-to-back records, and this class writes no chunk count
    /// anywhere.
    /// </summary>
    public void WriteChunk5(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Swapping any two of these three writes would change the record layout for every chunk.
    /// </summary>
    public void WriteChunk6(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned header with the same layout as WriteMetadata.
    /// </summary>
    public void WriteMetadata4(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        // The hash algorithm's name always precedes the rolling checksum's name, as in every
        // metadata method here.
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Same three-field record; the whole chunk value is read through its properties, and no field
    /// is transformed before writing.
    /// </summary>
    public void WriteChunk7(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned header, so its second field comes from BinaryFormat.Version rather than a literal.
    /// </summary>
    public void WriteMetadata5(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Zero-version header, same five writes as WriteMetadata1.
    /// </summary>
    public void WriteMetadata6(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Same record layout, and repeated calls with the same chunk write the same bytes again,
    /// because nothing tracks what was already written.
    /// </summary>
    public void WriteChunk8(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned header, interchangeable with WriteMetadata for identical inputs.
    /// </summary>
    public void WriteMetadata7(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Calling any metadata method twice writes a second full header into the same stream, and
    /// nothing here prevents it.
    /// </summary>
    public void WriteMetadata8(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Zero-version header; the version slot is the one-byte zero.
    /// </summary>
    public void WriteMetadata9(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record with the usual field order Length, RollingChecksum, Hash.
    /// </summary>
    public void WriteChunk9(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header; all of its five writes go through the shared writer in a fixed order.
    /// </summary>
    public void WriteMetadata10(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Same record; the class keeps no per-chunk state, so the calls can come in any number.
    /// </summary>
    public void WriteChunk10(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header, identical to WriteMetadata1 for the same inputs.
    /// </summary>
    public void WriteMetadata11(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record with Length first, which puts each record's size-related field at its start.
    /// </summary>
    public void WriteChunk11(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Same three writes as every other chunk method.
    /// </summary>
    public void WriteChunk12(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header; checksum is touched only for its Name.
    /// </summary>
    public void WriteMetadata12(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record, appended at the stream's current position.
    /// </summary>
    public void WriteChunk13(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Same layout, with no padding or alignment between records.
    /// </summary>
    public void WriteChunk14(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header; a null checksum would throw only after three fields are already
    /// written.
    /// </summary>
    public void WriteMetadata13(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Zero-version header, same bytes as its zero-version siblings.
    /// </summary>
    public void WriteMetadata14(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Versioned header; BinaryFormat.Version fills the second slot.
    /// </summary>
    public void WriteMetadata15(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Zero-version header, written with the one-byte cast.
    /// </summary>
    public void WriteMetadata16(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record; its size in bytes is the sum of the three field widths.
    /// </summary>
    public void WriteChunk15(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Same record layout as WriteChunk.
    /// </summary>
    public void WriteChunk16(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header, so output matches WriteMetadata1.
    /// </summary>
    public void WriteMetadata17(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Zero-version header, five sequential writes.
    /// </summary>
    public void WriteMetadata18(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Versioned header, so output matches WriteMetadata.
    /// </summary>
    public void WriteMetadata19(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record in Length, RollingChecksum, Hash order.
    /// </summary>
    public void WriteChunk17(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header.
    /// </summary>
    public void WriteMetadata20(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Zero-version header, byte-identical to WriteMetadata20 for equal inputs.
    /// </summary>
    public void WriteMetadata21(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk18(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Chunk record; a failure partway leaves earlier fields in the stream.
    /// </summary>
    public void WriteChunk19(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned header.
    /// </summary>
    public void WriteMetadata22(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record appended after the previous write.
    /// </summary>
    public void WriteChunk20(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned header, so the second field uses BinaryFormat.Version.
    /// </summary>
    public void WriteMetadata23(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk21(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header.
    /// </summary>
    public void WriteMetadata24(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record, with no length prefix for the record as a whole.
    /// </summary>
    public void WriteChunk22(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk23(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned header.
    /// </summary>
    public void WriteMetadata25(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk24(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header.
    /// </summary>
    public void WriteMetadata26(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk25(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header, with the cast keeping the version slot to one byte.
    /// </summary>
    public void WriteMetadata27(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk26(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk27(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Versioned header.
    /// </summary>
    public void WriteMetadata28(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write(BinaryFormat.Version);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk28(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk29(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk30(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Chunk record.
    /// </summary>
    public void WriteChunk31(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header.
    /// </summary>
    public void WriteMetadata29(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }

    /// <summary>
    /// Chunk record, the same three writes in the same order as the first chunk method.
    /// </summary>
    public void WriteChunk32(ChunkSignature chunk)
    {
        writer.Write(chunk.Length);
        writer.Write(chunk.RollingChecksum);
        writer.Write(chunk.Hash);
    }

    /// <summary>
    /// Zero-version header. It ends with EndOfMetadata, like every metadata method, so any chunk
    /// records written next follow it directly.
    /// </summary>
    public void WriteMetadata30(IHashAlgorithm hashAlgorithm, IRollingChecksum checksum, byte[] hash)
    {
        writer.Write(BinaryFormat.SignatureHeader);
        writer.Write((byte)0);
        writer.Write(hashAlgorithm.Name);
        writer.Write(checksum.Name);
        writer.Write(BinaryFormat.EndOfMetadata);
    }
}
