/// <summary>
/// Wraps another delta writer and joins copy commands whose source ranges follow on from each other
/// into one larger copy before passing it on. A copy range is held in pending rather than forwarded
/// at once, and it grows while each new range starts exactly where it ends. A copy that breaks the
/// run, a data command or a finish call first forwards the held range to inner, so commands reach
/// inner in the order they were given. Metadata calls go straight to inner and leave the held range
/// untouched.
/// </summary>
internal sealed class MergingDeltaWriter : IDeltaWriter
{
    /// <summary>
    /// Receives every forwarded command; it is set once in the constructor and never replaced.
    /// </summary>
    private readonly IDeltaWriter inner;

    /// <summary>
    /// The copy range still being extended. A Length of zero or less counts as nothing held, which
    /// is why the flush helpers skip forwarding in that case.
    /// </summary>
    private DataRange pending;

    /// <summary>
    /// Merges range into pending when it starts right where pending ends; otherwise forwards
    /// pending and holds range instead. With pending at offset 100 and length 50, a range at 150 of
    /// length 30 makes pending 100 with length 80, while a range at 200 forwards the 80-byte copy
    /// first and then holds the new range.
    /// </summary>
    public void WriteCopyCommand2(DataRange range)
    {
        // Only forward adjacency counts: a range ending where pending begins, or one overlapping
        // it, is not merged. The Length check keeps an empty pending from absorbing a range just
        // because their offsets line up.
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            // The start offset stays at pending's start, so the merged copy covers both source
            // ranges as one block.
            pending.Length +=
                range.Length;
            return;
        }

        // Forwarding before the assignment keeps the earlier copy ahead of the new one in inner's
        // output; without it the held range would be overwritten and lost.
        FlushNonEmpty8();
        pending = range;
    }

    /// <summary>
    /// Forwards any held copy before finishing inner, so the last run of merged ranges is not left
    /// behind in pending.
    /// </summary>
    public void Finish2()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    /// <summary>
    /// Forwards the held range to inner and resets it, doing nothing when pending holds no bytes. A
    /// zero-length range placed in pending by a copy call is therefore never forwarded.
    /// </summary>
    private void FlushNonEmpty()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        // Resetting here stops the same range from being written twice by a later flush or finish.
        pending = default(DataRange);
    }

    private void FlushNonEmpty5()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    /// <summary>
    /// Passes metadata straight through; a held copy stays in pending and reaches inner only at the
    /// next flush, so it can land after this metadata.
    /// </summary>
    public void WriteMetadata2(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void Finish3()
    {
        FlushNonEmpty6();
        inner.Finish();
    }

    public void WriteDataCommand2(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        // The held copy must reach inner before the data that followed it, or the two would be
        // applied in the wrong order.
        FlushNonEmpty12();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WriteMetadata3(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteMetadata4(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    /// <summary>
    /// Same pass-through as the other metadata calls; nothing is buffered for metadata.
    /// </summary>
    public void WriteMetadata(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void Finish4()
    {
        FlushNonEmpty7();
        inner.Finish();
    }

    public void WriteDataCommand3(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        // Flushes through FlushNonEmpty, whose body matches every numbered flush helper, then
        // passes stream, offset and count on unchanged.
        FlushNonEmpty();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void Finish5()
    {
        FlushNonEmpty13();
        inner.Finish();
    }

    public void WriteMetadata5(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteDataCommand4(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Same merge rule as WriteCopyCommand2: a range of length 10 at offset 0 followed by one of
    /// length 5 at offset 10 leaves one pending copy at 0 with length 15.
    /// </summary>
    public void WriteCopyCommand3(DataRange range)
    {
        if (
            pending.Length > 0L
            && pending.StartOffset
                + pending.Length
                == range.StartOffset
        )
        {
            // Only Length grows, so the next range must start at the new end, 15 in the example
            // above, to keep merging.
            pending.Length +=
                range.Length;
            return;
        }

        FlushNonEmpty8();
        pending = range;
    }

    public void Finish6()
    {
        FlushNonEmpty7();
        inner.Finish();
    }

    public void WriteMetadata6(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteDataCommand5(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty5();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WriteMetadata7(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteDataCommand6(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty3();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void Finish7()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    public void WriteDataCommand7(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty5();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// The unnumbered data entry point; like each numbered one, it forwards the held copy first so
    /// inner sees the copy and then the data.
    /// </summary>
    public void WriteDataCommand(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Same body as FlushNonEmpty; which flush helper a caller picks makes no difference to what
    /// inner receives.
    /// </summary>
    private void FlushNonEmpty2()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void Finish8()
    {
        FlushNonEmpty12();
        inner.Finish();
    }

    public void Finish9()
    {
        FlushNonEmpty10();
        inner.Finish();
    }

    public void Finish10()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    public void Finish11()
    {
        FlushNonEmpty();
        inner.Finish();
    }

    public void WriteDataCommand8(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty11();
        inner.WriteDataCommand(stream, offset, count);
    }

    private void FlushNonEmpty6()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WriteMetadata8(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    /// <summary>
    /// Stores the writer that all commands end up at; pending keeps its default value until the
    /// first copy arrives.
    /// </summary>
    public MergingDeltaWriter(
        IDeltaWriter inner
    )
    {
        this.inner = inner;
    }

    private void FlushNonEmpty7()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void Finish12()
    {
        FlushNonEmpty12();
        inner.Finish();
    }

    public void WriteDataCommand9(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty3();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// An empty pending never merges: the flush does nothing and the range simply becomes the new
    /// pending copy.
    /// </summary>
    public void WriteCopyCommand4(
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

    public void WriteDataCommand10(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WriteCopyCommand5(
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

        FlushNonEmpty11();
        pending = range;
    }

    /// <summary>
    /// Metadata calls never read or change pending.
    /// </summary>
    public void WriteMetadata9(IHashAlgorithm hashAlgorithm, byte[] hash)
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteMetadata10(IHashAlgorithm hashAlgorithm, byte[] hash)
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteDataCommand11(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty13();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Another helper with the shared flush body: forward only a positive-length held range, then
    /// reset it.
    /// </summary>
    private void FlushNonEmpty8()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WriteDataCommand12(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty14();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// A finish variant; flushing before inner.Finish is what lets a held copy reach inner once
    /// input stops.
    /// </summary>
    public void Finish13()
    {
        FlushNonEmpty9();
        inner.Finish();
    }

    public void WriteDataCommand13(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty2();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void Finish14()
    {
        FlushNonEmpty5();
        inner.Finish();
    }

    private void FlushNonEmpty9()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    private void FlushNonEmpty10()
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

    private void FlushNonEmpty11()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void Finish15()
    {
        FlushNonEmpty4();
        inner.Finish();
    }

    public void Finish16()
    {
        FlushNonEmpty7();
        inner.Finish();
    }

    public void WriteMetadata11(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void Finish17()
    {
        FlushNonEmpty3();
        inner.Finish();
    }

    public void WriteMetadata12(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteDataCommand14(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty2();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WriteDataCommand15(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty6();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Public, unlike the other flush helpers, so outside code can push the held copy to inner
    /// without finishing it; the body matches the private helpers.
    /// </summary>
    public void FlushNonEmpty14()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WriteMetadata13(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    public void WriteMetadata14(
        IHashAlgorithm hashAlgorithm,
        byte[] hash
    )
    {
        inner.WriteMetadata(hashAlgorithm, hash);
    }

    /// <summary>
    /// The unnumbered finish: calling it after the last copy is needed for that copy to reach
    /// inner, since nothing else forwards a held range once input stops.
    /// </summary>
    public void Finish()
    {
        FlushNonEmpty4();
        inner.Finish();
    }

    /// <summary>
    /// Three adjacent ranges at 0 and 4, 4 and 4, 8 and 4 (offset and length) fold into one pending
    /// copy at 0 with length 12, forwarded only when a non-adjacent copy, data or finish arrives.
    /// </summary>
    public void WriteCopyCommand6(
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

        FlushNonEmpty9();
        pending = range;
    }

    private void FlushNonEmpty12()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void Finish18()
    {
        FlushNonEmpty13();
        inner.Finish();
    }

    public void Finish19()
    {
        FlushNonEmpty14();
        inner.Finish();
    }

    public void Finish20()
    {
        FlushNonEmpty2();
        inner.Finish();
    }

    private void FlushNonEmpty13()
    {
        if (pending.Length <= 0L)
        {
            return;
        }

        inner.WriteCopyCommand(pending);
        pending = default(DataRange);
    }

    public void WriteDataCommand16(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty7();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// The unnumbered copy entry point shares the merge rule; a one-byte gap, pending ending at 150
    /// and the next range starting at 151, forwards pending and starts a new run.
    /// </summary>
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

    public void WriteDataCommand17(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty6();
        inner.WriteDataCommand(stream, offset, count);
    }

    public void WriteDataCommand18(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty2();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Merging depends only on pending's end and range's start; range.Length is added as given.
    /// </summary>
    public void WriteCopyCommand7(DataRange range)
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

    public void Finish21()
    {
        FlushNonEmpty7();
        inner.Finish();
    }

    public void Finish22()
    {
        FlushNonEmpty8();
        inner.Finish();
    }

    public void Finish23()
    {
        FlushNonEmpty4();
        inner.Finish();
    }

    public void WriteDataCommand19(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty9();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Same merge rule; the non-adjacent branch always forwards before replacing, so no held range
    /// is dropped.
    /// </summary>
    public void WriteCopyCommand8(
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

        FlushNonEmpty12();
        pending = range;
    }

    public void Finish24()
    {
        FlushNonEmpty13();
        inner.Finish();
    }

    public void WriteDataCommand20(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty4();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Same merge rule, flushing through FlushNonEmpty10 when the run breaks.
    /// </summary>
    public void WriteCopyCommand9(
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

        FlushNonEmpty10();
        pending = range;
    }

    public void WriteDataCommand21(
        System.IO.Stream stream,
        long offset,
        long count
    )
    {
        FlushNonEmpty13();
        inner.WriteDataCommand(stream, offset, count);
    }

    /// <summary>
    /// Like every finish variant, flushes first and then finishes inner once.
    /// </summary>
    public void Finish25()
    {
        FlushNonEmpty12();
        inner.Finish();
    }
}
