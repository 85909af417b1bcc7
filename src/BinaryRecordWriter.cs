using System.Linq;
using System.IO;
#if !UNITY_WEBGL
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
#endif

using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

internal sealed class BinaryRecordWriter : RecordWriterBase
{
    private readonly System.IO.BinaryWriter writer;

    public BinaryRecordWriter(System.IO.Stream stream)
    {
        this.writer = new System.IO.BinaryWriter(stream);
    }

    public void WriteFrame1(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry1(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame2(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry2(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry3(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame3(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry4(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry5(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry6(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame4(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry7(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame5(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame6(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry8(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame7(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame8(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame9(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry9(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame10(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry10(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame11(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry11(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry12(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame12(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry13(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry14(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame13(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame14(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame15(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame16(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry15(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry16(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame17(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame18(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame19(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry17(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame20(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteFrame21(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry18(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry19(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame22(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry20(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame23(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry21(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame24(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry22(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry23(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame25(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry24(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame26(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry25(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame27(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry26(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry27(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame28(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)1);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry28(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry29(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry30(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteEntry31(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame29(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }

    public void WriteEntry32(RecordEntry entry)
    {
        writer.Write(entry.First);
        writer.Write(entry.Second);
        writer.Write(entry.Third);
    }

    public void WriteFrame30(HeaderInfo header, BodyInfo body, byte[] payload)
    {
        writer.Write(RecordMarkers.Start);
        writer.Write((byte)0);
        writer.Write(header.Id);
        writer.Write(body.Id);
        writer.Write(RecordMarkers.End);
    }
}
