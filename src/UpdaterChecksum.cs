/// <summary>
/// Computes a two-sum checksum over a range of a byte array, updates that checksum when a
/// fixed-size window slides forward by one byte, and supplies fixed status, error and batch-command
/// texts. Calculate walks the bytes, keeping a as 1 plus the byte total and b as the total of every
/// intermediate a, then packs b above a. Rotate takes that packed value for one window and returns
/// the value for the window moved one byte along. The numbered ComputeChecksum and RollChecksum
/// members repeat the same loop or update with other seeds, shifts and masks. The class has no
/// fields, so each result depends only on the arguments and calls need no order.
/// </summary>
public sealed class UpdaterChecksum : IRollingChecksum
{
    /// <summary>
    /// Runs Calculate's loop with a and b both seeded at zero, and packs b only 12 bits above a.
    /// </summary>
    public uint ComputeChecksum1(byte[] data, int offset, int count)
    {
        int a = 0;
        int b = 0;
        for (int i = offset; i < offset + count; i++)
        {
            // The ushort casts wrap both sums modulo 65536. A count of zero or below skips the
            // loop. A range that runs past the array throws IndexOutOfRangeException.
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 12) | a);
    }

    /// <summary>
    /// Applies Rotate's update without its minus one. b comes from checksum shifted 28 and masked
    /// with 31, a from a mask that the ushort cast trims to 16 bits, and the new b is placed 11
    /// bits above the new a.
    /// </summary>
    public uint RollChecksum1(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 28) & 31u);
        ushort a = (ushort)(checksum & 4294967096u);
        a = (ushort)(a - removedByte + addedByte);

        // Casts bind before the shift and the shift before the OR, so this is ((uint)(ushort)newB
        // << 11) | a.
        return (uint)(ushort)(b - windowSize * removedByte + a) << 11 | a;
    }

    /// <summary>
    /// Composite format string with one placeholder, {0}.
    /// </summary>
    public string UpdatingFileFormat
    {
        get
        {
            return "Updating file: {0}";
        }
    }

    public string StartFailedMessage
    {
        get
        {
            return "Unable to start the application\n";
        }
    }

    /// <summary>
    /// Uses the same update as RollChecksum1, but unpacks b with shift 24 and a with mask 155, and
    /// packs the new b 3 bits up.
    /// </summary>
    public uint RollChecksum2(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 24) & 4294967205u);
        ushort a = (ushort)(checksum & 155u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 3 | a;
    }

    /// <summary>
    /// Seeds both sums at 1, so an empty range returns (1 &lt;&lt; 16) | 1 = 65537.
    /// </summary>
    public uint ComputeChecksum2(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 1;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 16) | a);
    }

    public string PromptQuoteFragment
    {
        get
        {
            return "\\\" \" with prompt \"";
        }
    }

    /// <summary>
    /// Begins with a newline and ends with an opening double quote that is left unclosed.
    /// </summary>
    public string DeleteCommandPrefix
    {
        get
        {
            return "\ndel \"";
        }
    }

    /// <summary>
    /// Shifting b by 23 within 32 bits keeps only b's low nine bits in the result.
    /// </summary>
    public uint ComputeChecksum3(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 1;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 23) | a);
    }

    /// <summary>
    /// Has placeholders {0}, {1} and {2}, so string.Format needs at least three arguments or throws
    /// FormatException.
    /// </summary>
    public string SizeMismatchFormat
    {
        get
        {
            return "[{0}] with expected size of [{1}]. Found [{2}]";
        }
    }

    public string UpdateInProgressMessage
    {
        get
        {
            return "Updating process in progress...";
        }
    }

    /// <summary>
    /// Keeps Rotate's minus one. The new b is shifted 28 bits, so only its low four bits survive
    /// above a.
    /// </summary>
    public uint RollChecksum3(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 26) & 4294967248u);
        ushort a = (ushort)(checksum & 95u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a - 1) << 28 | a;
    }

    /// <summary>
    /// Seeded like Calculate, but b &lt;&lt; 31 leaves only b's lowest bit, as the result's top
    /// bit.
    /// </summary>
    public uint ComputeChecksum4(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 0;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 31) | a);
    }

    public uint RollChecksum4(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 30) & 4294967218u);
        ushort a = (ushort)(checksum & 7u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 11 | a;
    }

    /// <summary>
    /// With b shifted only 7 bits, b's low nine bits share bit positions 7 to 15 with a in the OR.
    /// </summary>
    public uint ComputeChecksum5(byte[] data, int offset, int count)
    {
        int a = 0;
        int b = 1;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 7) | a);
    }

    public string PercentSign
    {
        get
        {
            return "%";
        }
    }

    /// <summary>
    /// Matches ComputeChecksum1 except that b starts at 1.
    /// </summary>
    public uint ComputeChecksum6(byte[] data, int offset, int count)
    {
        int a = 0;
        int b = 1;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 12) | a);
    }

    public string OperationLabel
    {
        get
        {
            return "Operation";
        }
    }

    /// <summary>
    /// Has the same seeds and shift as ComputeChecksum14, so both return equal values for equal
    /// input.
    /// </summary>
    public uint ComputeChecksum7(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 0;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 28) | a);
    }

    /// <summary>
    /// Shifting the new b by 31 keeps only its lowest bit.
    /// </summary>
    public uint RollChecksum5(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 27) & 4294967130u);
        ushort a = (ushort)(checksum & 4294967242u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 31 | a;
    }

    /// <summary>
    /// Reads b with shift 11 and mask 167. Only the new b's low three bits survive the shift by 29.
    /// </summary>
    public uint RollChecksum6(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 11) & 167u);
        ushort a = (ushort)(checksum & 4294967214u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 29 | a;
    }

    /// <summary>
    /// The {0} value becomes the wait in seconds for the cmd timeout command. /nobreak ignores key
    /// presses, and &gt; nul discards its output.
    /// </summary>
    public string TimeoutCommandFormat
    {
        get
        {
            return "timeout /t {0} /nobreak > nul\n";
        }
    }

    public uint RollChecksum7(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 18) & 161u);
        ushort a = (ushort)(checksum & 184u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 14 | a;
    }

    /// <summary>
    /// Reads b exactly as RollChecksum5 does, but uses a different mask for a and packs the new b 9
    /// bits up.
    /// </summary>
    public uint RollChecksum8(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 27) & 4294967130u);
        ushort a = (ushort)(checksum & 4294967226u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 9 | a;
    }

    public string AlgorithmName
    {
        get
        {
            return "Adler32";
        }
    }

    /// <summary>
    /// A shift of 21 keeps b's low eleven bits.
    /// </summary>
    public uint ComputeChecksum8(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 0;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 21) | a);
    }

    public uint ComputeChecksum9(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 1;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 24) | a);
    }

    public uint RollChecksum9(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 8) & 33u);
        ushort a = (ushort)(checksum & 33u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a - 1) << 7 | a;
    }

    /// <summary>
    /// Differs from ComputeChecksum9 only in seeding a at 0.
    /// </summary>
    public uint ComputeChecksum10(byte[] data, int offset, int count)
    {
        int a = 0;
        int b = 1;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 24) | a);
    }

    public string TrueText
    {
        get
        {
            return "true";
        }
    }

    public uint RollChecksum10(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 23) & 103u);
        ushort a = (ushort)(checksum & 81u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 29 | a;
    }

    /// <summary>
    /// Has the same seeds and shift as ComputeChecksum5.
    /// </summary>
    public uint ComputeChecksum11(byte[] data, int offset, int count)
    {
        int a = 0;
        int b = 1;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 7) | a);
    }

    /// <summary>
    /// Moves a Calculate result from window x1..xn to x2..xn+1, where windowSize is n and
    /// removedByte is x1. The new a drops x1 and adds the new byte. Each remaining byte weighs one
    /// more in b after the shift, so b loses n times x1 and gains the new a.
    /// </summary>
    public uint Rotate(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 16) & 65535u);
        ushort a = (ushort)(checksum & 65535u);
        a = (ushort)(a - removedByte + addedByte);

        // The minus one removes the seed 1 that the new a carries. Example: Calculate on {1,2}
        // gives b=6, a=4. Rotate with removed 1, added 3 and size 2 gives a=6, b=6-2+6-1=9, which
        // equals Calculate on {2,3}.
        return (uint)(ushort)(b - windowSize * removedByte + a - 1) << 16 | a;
    }

    public uint RollChecksum12(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 1) & 4294967254u);
        ushort a = (ushort)(checksum & 4294967177u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 18 | a;
    }

    public uint RollChecksum13(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 8) & 61u);
        ushort a = (ushort)(checksum & 40u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a - 1) << 28 | a;
    }

    public string Name
    {
        get
        {
            return "Adler32";
        }
    }

    public UpdaterChecksum()
    {
    }

    /// <summary>
    /// Example: {1,2} gives a=2, b=2, then a=4, b=6, packed as 393220. An empty range returns 1.
    /// </summary>
    public uint Calculate(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 0;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        // When b is 32768 or more, b << 16 sets the int sign bit. The unchecked cast to uint keeps
        // the bit pattern.
        return (uint)((b << 16) | a);
    }

    public uint RollChecksum14(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 10) & 4294967111u);
        ushort a = (ushort)(checksum & 4294967147u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 5 | a;
    }

    public string DownloadFailedMessage
    {
        get
        {
            return "Download Failed";
        }
    }

    /// <summary>
    /// Like RollChecksum3, packs the new b 28 bits up after the minus one, but unpacks with shift
    /// 13 and other masks.
    /// </summary>
    public uint RollChecksum15(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 13) & 4294967121u);
        ushort a = (ushort)(checksum & 4294967144u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a - 1) << 28 | a;
    }

    public string FocusLabel
    {
        get
        {
            return "Focus";
        }
    }

    /// <summary>
    /// A shift of 25 keeps b's low seven bits.
    /// </summary>
    public uint ComputeChecksum13(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 0;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 25) | a);
    }

    public uint RollChecksum16(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 23) & 114u);
        ushort a = (ushort)(checksum & 181u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a) << 23 | a;
    }

    public uint ComputeChecksum14(byte[] data, int offset, int count)
    {
        int a = 1;
        int b = 0;
        for (int i = offset; i < offset + count; i++)
        {
            a = (ushort)(data[i] + a);
            b = (ushort)(b + a);
        }

        return (uint)((b << 28) | a);
    }

    /// <summary>
    /// Composite format string with one placeholder, {0}.
    /// </summary>
    public string AddingNewFileFormat
    {
        get
        {
            return "Adding new file: {0}";
        }
    }

    /// <summary>
    /// Keeps Rotate's minus one, reads b with shift 6 and mask 186, and keeps the new b's low ten
    /// bits at bit 22.
    /// </summary>
    public uint RollChecksum17(uint checksum, byte removedByte, byte addedByte, int windowSize)
    {
        ushort b = (ushort)((checksum >> 6) & 186u);
        ushort a = (ushort)(checksum & 134u);
        a = (ushort)(a - removedByte + addedByte);

        return (uint)(ushort)(b - windowSize * removedByte + a - 1) << 22 | a;
    }
}
