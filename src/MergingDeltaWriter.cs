internal sealed class MergingDeltaWriter : IDeltaWriter
{
    private readonly IDeltaWriter inner;

    private DataRange pending;

    public void VVWWWWWVVVVWVVVVVWWWVWVWWWVWWWVVWVWVVWWVVVVVVVV(DataRange range)
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushLonger4();
        pending = range;
    }

    public void WVWVWVVWVVVWWVWVWWVWWVVVVWWWVWWVWVVWVWVVWVVVVWW()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    private void FlushNonEmpty()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    private void FlushLonger()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void VWWVWWWVWWWVWWWVVVVWWVWWVWVWVVWWWWVVWWVWVWVWVVV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void WWWVVWVWVWVWVWWVVWVVVVVWVVVWVWVWVWVVVVWVVWWVVWW()
    {
        FlushLonger2();
        inner.Finish();
    }

    public void VVWVVVVWVWWWWWVWWVWWVWWWWWWWVWVVWWVVWVVWVWVWVWV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger8();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WVWWVVWWVWVVVVWWVWWWWVWWVVVWVWWVWVVWVWWVVWVWWWW(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void WVWVWWWWVVVVWWWVWWVVVWWWVVWVVVWWWWVWVWWVVVWVWWW(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void WriteMetadata(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void WVWWVWWWVWWVWVWWWVWVWWVWVWVVVVVWVWWVWWWWWWWVWVV()
    {
        FlushLonger3();
        inner.Finish();
    }

    public void WWWVVWWWVVWWWWVWWVWWVVVWVVWWWWWWWWVVVVWVVVWVVVW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WVVWWVVVVWWWWVWWWWVWWWWVVVVWWWVWVWWVWVVWWWVVWWV()
    {
        FlushLonger9();
        inner.Finish();
    }

    public void WWVWWVWWVVVWWVWWWVWVVVVVWVWWVWWWWVVWVVWWWWVVWWV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void WWVWVVVWWWVVVWVWVVVVWWVVVWWVVVVVVWVVVVWVWVWWWWW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VWVWWVWVWWWWWWVWVWVVWVVWVVVWWVWWWWWVWWWVVVVVWVV(DataRange range)
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushLonger4();
        pending = range;
    }

    public void VVVVWVVWVVWWWVVVWWWWVWWWVWVWVWWWVVWWVWVWVVVVWWV()
    {
        FlushLonger3();
        inner.Finish();
    }

    public void VWWVVVVWVVWWVWVVWVWWWWWVVWVWWVVVVVVWWVWVWWWWVWW(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void VVWWVWWWVVVWVWWVVVVWVVVWWWVVVVVVWVVVWVWWVWVVWWV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VVWWWVWWVVWWWVVWWWVVVWVWVWWWWVVWWVWVVWWVVVWVWWV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void VVVVWWWVVVVVVVWVWVVWWVVVVVVVVVWWVVVWWVVVWVWVWVV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty3();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VVVWWWVWVWWVVVWWWVWVVVWVWWWVVVVWVVVWVVWWVVWWWVW()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    public void WWWWWVWWWVWWVWVVVWVVWVVVVVVVWVVWWVWWVWWVVVWWVVV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WriteDataCommand(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    private void FlushNonEmpty2()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WVVWVWWWVWVVVVWVWWVVWWWWWVWWWWVVVVVWWVVVVVVWWWW()
    {
        FlushLonger8();
        inner.Finish();
    }

    public void WWVWWWVWWVVVVVVVVWWVWVWWVWVWWWWVVWVWWVWWVVWWWVV()
    {
        FlushLonger6();
        inner.Finish();
    }

    public void VVVWWWWWVVWWVVWWWVVWWWVVVVVVWVWWVWVWWVWVVWVWWWW()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    public void WWWWVWWVWWWWVWWWWVWWWVVWWVVVVVVWWWWWWVWVWVVWVVV()
    {
        FlushNonEmpty();
        inner.Finish();
    }

    public void WWVVWVWWWVWVWVVVVWVWVWVWWVWWWWWVVWVVWVWWVWWWWWV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger7();
        inner.WriteDataCommand(stream, offset, count);
    }

    private void FlushLonger2()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WVWVVWVVVWWVWVWWWVVWWWVWVWWWVWWVWVWVVVWVWVVWVVV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public MergingDeltaWriter(
        IDeltaWriter inner
    )
    {
        this.inner = inner;
    }

    private void FlushLonger3()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void VVVWWWVWWVWWWVWVVVWWVVWWWVWWWVWWVVWVVVWWVVVVVVV()
    {
        FlushLonger8();
        inner.Finish();
    }

    public void WWVVVWVVVVWVVVWWWVVVVWVVWWVWVWWWVVVVVWWVVVVWVWW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty3();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WWVWVVVVVVWVWWVVVVWWVVWWVWWWWVWWWWWVVWVWWVWWWVV(
        DataRange range
    )
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushNonEmpty4();
        pending = range;
    }

    private void FlushNonEmpty3()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WVWWVVVVWVWWWVVWVWVVWVWVWWVWWWWWWWVVWVVVWWVWVVV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WVVWVWVWWVWWVWWWWVWVVWWVVVWWWVVWWVVWWVVWWWWVWWV(
        DataRange range
    )
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushLonger7();
        pending = range;
    }

    public void VVWVWVWVWVWVWVWVVWVVVWWVVVWWWVWWWWVWWWVVVVVVVWW(IHashAlgorithm target, byte[] data)
    {
        inner.WriteMetadata(target, data);
    }

    public void VVVVVVWWWVVVWVVVVWVVVVVWVVWVWVVVVWVWWVVWVVVVWWV(IHashAlgorithm target, byte[] data)
    {
        inner.WriteMetadata(target, data);
    }

    public void VVWVWVVVWWWVVWVWVVWVVWWWVWVVVWWVWVWVWVWVVVVVWWV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger9();
        inner.WriteDataCommand(stream, offset, count);
    }

    private void FlushLonger4()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void VVWWWVVVWWVWVWVWWVVVWWVVWWWWVWVVWWWWWWVWWVWWVVW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        VWWWWVWVVWWWVVWVWVVWWWWVVVWVWVWWWVVVVWWVWWWWWVV();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WVWWWVWWVVWWWWVWVVWVWVWWWWVWVVWWVVVVVWVWWWVVWWV()
    {
        FlushLonger5();
        inner.Finish();
    }

    public void VVVWVWWWWVWWVWVVWVVWWWVVVWVWWVVVVVWWWWWVWWVVWWW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty2();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VVVWVWWVVWVWVVVWWWVVVWVWVVVWWWWVWWVWVWWWWVWWVVV()
    {
        FlushLonger();
        inner.Finish();
    }

    private void FlushLonger5()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    private void FlushLonger6()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    private void FlushNonEmpty4()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    private void FlushLonger7()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WVVWVWVVVWVWWWVWWVWWWWVWWVWWWVVVWVWVVWVVVWVWWVW()
    {
        FlushNonEmpty4();
        inner.Finish();
    }

    public void WWWVWWWVWVVWVWWWWWWVVVVVWWWVWWVVVWVWVVWVVWVVWVW()
    {
        FlushLonger3();
        inner.Finish();
    }

    public void VWVWVVWWVWVVVWWWWWWVWWWWWVVVVWWVVWWWVWWWWWVVWVV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void VVVVVWWVVWWVVWVVVWWVWWVWVVVWVVWWVVWVVWWWVWWVWWV()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    public void VVVVVWWWVWVWWWVVWWVVWWVWVWVWWWVWWWWWVWVWWWVVWWV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void VVVVWVWVVWWWWWWWVVVVWWVVWVVVWWWVWWVVWWWVWVWVVVW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty2();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VWVVWVVWWWWWWWVWVVVVVWVWVVVWWVVWVVVWWWWVVWWVWWV(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger2();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VWWWWVWVVWWWVVWVWVVWWWWVVVWVWVWWWVVVVWWVWWWWWVV()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void VVWVWWWVVWVWWVVWWWWWWWWVVWVVVVVWVVWVVVWWWVVWWWV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void VWVVVVWWWVWWVWVWVVVWVVWVVWWVVVWVWWVVVWWVVWWWVWV(
        IHashAlgorithm target,
        byte[] data
    )
    {
        inner.WriteMetadata(target, data);
    }

    public void Finish()
    {
        FlushNonEmpty4();
        inner.Finish();
    }

    public void WVVWWWWWVVVVWVWWWWVWWVWWVWVWVWWWVVVVWWWWVVWWVVV(
        DataRange range
    )
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushLonger5();
        pending = range;
    }

    private void FlushLonger8()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WWVWWVWWVVVVVVVWVVWWVWWWWVVWWWWWWWVWWWVWVVVWVWV()
    {
        FlushLonger9();
        inner.Finish();
    }

    public void WVWWWVVWWWWWVVVWVWVVWVVWVWWWWWWWWWWWVWWWWWWVWWW()
    {
        VWWWWVWVVWWWVVWVWVVWWWWVVVWVWVWWWVVVVWWVWWWWWVV();
        inner.Finish();
    }

    public void VVWVWVVVWVVVVVWVVVVVWVVWVWWVVWWVWVVWVVVWVWVWVVV()
    {
        FlushNonEmpty2();
        inner.Finish();
    }

    private void FlushLonger9()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void VVVVWWVVWWVWWVVWWWVVWVWWWWVVVVWWWWVWWVVWVWWVWVW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger3();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WriteCopyCommand(
        DataRange range
    )
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushNonEmpty4();
        pending = range;
    }

    public void WVWWWWWVVVWWVWWVVVWVWWWWWVVWVVWVWWWVWWWVVVWVVWW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger2();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VVVVWVWVVVVVVWWWVWVWWWWVWVVWVVWWVWVWWVVVVVWWWWW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty2();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WWWWWWWWVWVVVVVVVWWWVWVWVVVWWVVVWVVWWWWVVVVWVVW(DataRange range)
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushNonEmpty4();
        pending = range;
    }

    public void VWVWWWWWVVVVWWVVVVVWVWVWVWWVVWWWVWWWWVVVWVWWVVV()
    {
        FlushLonger3();
        inner.Finish();
    }

    public void WVWVWVWWVWWVVWVWVVVVWWWVVWVWWWVWVWWVVWVWVVWWWVW()
    {
        FlushLonger4();
        inner.Finish();
    }

    public void VWWVWWWWVVWWVWWWWWWWVVVVVVWVVWWWWVWWVVVVWVWWVVV()
    {
        FlushNonEmpty4();
        inner.Finish();
    }

    public void WVVVVVVWWWVWWWVWWVVWVVWWWWVWVVWVVWVVVWWWWVWVWVW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger5();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VWWVVWVWVWVWVWWVWVVVVWVWVVVVVWVWWWWWVVWWWWWVWVW(
        DataRange range
    )
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushLonger8();
        pending = range;
    }

    public void VWVVWVVWVWWVVWWVVVVVVVWWWVWVWVWWVVVWVWWVVVWVWVW()
    {
        FlushLonger9();
        inner.Finish();
    }

    public void VVVVVWVVVVVVVVWVWWVWWWVVVWVWWVWVWWVWWVWWVVWWVWW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void VVVWWWVWVWWWVVVWWWVWWVWVVWWWWVWVVVVVVVWVWVVVWVW(
        DataRange range
    )
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            pending.Length +=
                range.Length;
            return;
        }

        FlushLonger6();
        pending = range;
    }

    public void WVVVWWWWVVVVWVVVVVVVVVWWWWWVVWWVVVVWVVVVWWVWVWW(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushLonger9();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WVVVWVVVVWWWWWVWWVVVWVWVWWWWWVVWWVWWVWWWWWWVVWW()
    {
        FlushLonger8();
        inner.Finish();
    }
}
