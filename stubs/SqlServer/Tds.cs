// Stand-in for Microsoft SQL Server: the TDS 7.4 wire format (packets, tokens, data types),
// written from the MS-TDS protocol specification, enough for Mono's System.Data.SqlClient.
using System.Buffers.Binary;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Joins TDS packets into whole request messages, reads request fields with a byte cursor, and
/// builds reply tokens that are split into packets on send, with the type class converting values
/// both ways.
/// </summary>
static class PacketType
{
    public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14,
        Login7 = 16, PreLogin = 18;
}

/// <summary>Reads whole TDS messages (one or more packets up to END OF MESSAGE).</summary>
sealed class TdsMessageReader
{
    readonly Stream s;
    public TdsMessageReader(Stream s) { this.s = s; }

    /// <summary>Returns null at end of stream.</summary>
    public (byte type, byte status, byte[] data)? Read()
    {
        var ms = new MemoryStream();
        byte type = 0, firstStatus = 0;
        bool first = true;
        var hdr = new byte[8];
        while (true)
        {
            if (!ReadFull(hdr, 8)) return null;
            int len = BinaryPrimitives.ReadUInt16BigEndian(hdr.AsSpan(2));
            if (first) { type = hdr[0]; firstStatus = hdr[1]; first = false; }
            var body = new byte[len - 8];
            if (!ReadFull(body, body.Length)) return null;
            ms.Write(body);
            if ((hdr[1] & 0x01) != 0) break;
        }
        return (type, firstStatus, ms.ToArray());
    }

    bool ReadFull(byte[] buf, int n)
    {
        int off = 0;
        while (off < n)
        {
            int r = s.Read(buf, off, n - off);
            if (r <= 0) return false;
            off += r;
        }
        return true;
    }
}

/// <summary>Cursor over a received message.</summary>
sealed class TdsReader
{
    public readonly byte[] Buf;
    public int Pos;
    public TdsReader(byte[] buf, int pos = 0) { Buf = buf; Pos = pos; }
    public bool Eof => Pos >= Buf.Length;
    public byte U8() => Buf[Pos++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(Buf.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(Buf.AsSpan(Pos)); Pos += 4; return v; }
    public uint U32() { var v = BinaryPrimitives.ReadUInt32LittleEndian(Buf.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(Buf.AsSpan(Pos)); Pos += 8; return v; }
    public ulong U64() { var v = BinaryPrimitives.ReadUInt64LittleEndian(Buf.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = Buf.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string UStr(int chars) { var v = Encoding.Unicode.GetString(Buf, Pos, chars * 2); Pos += chars * 2; return v; }
    public string BVarChar() => UStr(U8());
    public string UsVarChar() => UStr(U16());

    /// <summary>Skips ALL_HEADERS (TDS 7.2+ batch, RPC and transaction requests).</summary>
    public void SkipAllHeaders()
    {
        int total = BinaryPrimitives.ReadInt32LittleEndian(Buf.AsSpan(Pos));
        Pos += total;
    }

    /// <summary>Reads a PLP body (after its 8-byte total length).</summary>
    public byte[] PlpChunks()
    {
        var ms = new MemoryStream();
        while (true)
        {
            int n = I32();
            if (n == 0) break;
            ms.Write(Buf, Pos, n);
            Pos += n;
        }
        return ms.ToArray();
    }
}

/// <summary>Builds a response message out of tokens, then sends it as packets.</summary>
sealed class TdsWriter
{
    public readonly MemoryStream Ms = new();
    public void U8(byte v) => Ms.WriteByte(v);
    public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); Ms.Write(b); }
    public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); Ms.Write(b); }
    public void U32(uint v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, v); Ms.Write(b); }
    public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); Ms.Write(b); }
    public void U64(ulong v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, v); Ms.Write(b); }
    public void Bytes(byte[] b) => Ms.Write(b);
    public void UStr(string s) => Ms.Write(Encoding.Unicode.GetBytes(s));
    public void BVarChar(string s) { s ??= ""; U8((byte)s.Length); UStr(s); }
    public void UsVarChar(string s) { s ??= ""; U16(s.Length); UStr(s); }

    // ---- tokens ----
    public const ushort DoneMore = 0x1, DoneError = 0x2, DoneInXact = 0x4, DoneCount = 0x10, DoneAttn = 0x20;
    public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3;

    public void Done(byte token, ushort status, ushort curCmd, long rows)
    {
        U8(token); U16(status); U16(curCmd); U64((ulong)Math.Max(0, rows));
    }
    public void Done(ushort status, ushort curCmd = 0, long rows = 0) => Done(0xFD, status, curCmd, rows);

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        var t = new TdsWriter();
        t.U8(type); t.BVarChar(newValue); t.BVarChar(oldValue);
        U8(0xE3); U16((int)t.Ms.Length); Bytes(t.Ms.ToArray());
    }
    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        var t = new TdsWriter();
        t.U8(type); t.U8((byte)newValue.Length); t.Bytes(newValue); t.U8((byte)oldValue.Length); t.Bytes(oldValue);
        U8(0xE3); U16((int)t.Ms.Length); Bytes(t.Ms.ToArray());
    }

    public void Error(int number, string message, byte cls = 16, byte state = 1, bool info = false)
    {
        var t = new TdsWriter();
        t.I32(number); t.U8(state); t.U8(cls);
        if (message.Length > 4000) message = message.Substring(0, 4000);
        t.UsVarChar(message); t.BVarChar("SQLSTANDIN"); t.BVarChar(""); t.I32(1);
        U8(info ? (byte)0xAB : (byte)0xAA); U16((int)t.Ms.Length); Bytes(t.Ms.ToArray());
    }

    public void ColMetadata(IList<TdsType> cols, IList<string> names)
    {
        U8(0x81); U16(cols.Count);
        for (int i = 0; i < cols.Count; i++)
        {
            U32(0); U16(cols[i].Nullable ? 0x0001 | 0x0008 /*updateable unknown*/ : 0x0008);
            cols[i].WriteTypeInfo(this);
            BVarChar(names[i]);
        }
    }

    public void Row(IList<TdsType> cols, object[] values)
    {
        // Rows always use the plain ROW token here; SQL Server may also send NBCROW, which marks
        // null columns in a bitmap.
        U8(0xD1);
        for (int i = 0; i < cols.Count; i++) cols[i].WriteValue(this, values[i]);
    }

    public void Send(Stream s, int packetSize, byte type = PacketType.Reply)
    {
        var data = Ms.ToArray();
        int max = packetSize - 8, off = 0;
        byte id = 1;
        var pkt = new byte[packetSize];
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(pkt.AsSpan(2), (ushort)(n + 8));
            // The SPID field is fixed at 0x33 for every session, while SQL Server puts each
            // session's own SPID here.
            pkt[4] = 0; pkt[5] = 0x33; pkt[6] = id++; pkt[7] = 0;
            Buffer.BlockCopy(data, off, pkt, 8, n);
            s.Write(pkt, 0, n + 8);
            off += n;
        } while (off < data.Length);
        s.Flush();
        Ms.SetLength(0);
    }
}

enum TKind { Int, Bit, Decimal, Float, Money, DateTime, Date, Time, DateTime2, DateTimeOffset, Guid, NChar, Char, NText, Text, Binary, Image, Unsupported }

/// <summary>A TDS data type (TYPE_INFO) with its reader and writer for values.</summary>
sealed class TdsType
{
    public byte Code;
    public TKind Kind;
    public int Length;          // bytes for fixed/var types; 0xFFFF = PLP (MAX)
    public byte Precision, Scale;
    public byte[] Collation = DefaultCollation;
    public bool Nullable = true;
    public bool Plp => Length == 0xFFFF && (Code == 0xE7 || Code == 0xA7 || Code == 0xA5 || Code == 0xEF || Code == 0xAF || Code == 0xAD);

    // SQL_Latin1_General_CP1_CI_AS
    public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public static TdsType IntN(int len) => new() { Code = 0x26, Kind = TKind.Int, Length = len };
    public static TdsType BitN() => new() { Code = 0x68, Kind = TKind.Bit, Length = 1 };
    public static TdsType DecimalN(int p, int s) => new() { Code = 0x6A, Kind = TKind.Decimal, Length = 17, Precision = (byte)Math.Clamp(p, 1, 38), Scale = (byte)Math.Clamp(s, 0, Math.Clamp(p, 1, 38)) };
    public static TdsType FltN(int len) => new() { Code = 0x6D, Kind = TKind.Float, Length = len };
    public static TdsType DateTimeN() => new() { Code = 0x6F, Kind = TKind.DateTime, Length = 8 };
    public static TdsType GuidN() => new() { Code = 0x24, Kind = TKind.Guid, Length = 16 };
    public static TdsType NVarChar(int chars) => new() { Code = 0xE7, Kind = TKind.NChar, Length = chars <= 0 || chars > 4000 ? 0xFFFF : chars * 2 };
    public static TdsType VarBinary(int len) => new() { Code = 0xA5, Kind = TKind.Binary, Length = len <= 0 || len > 8000 ? 0xFFFF : len };

    /// <summary>Reads TYPE_INFO as sent in RPC parameters.</summary>
    public static TdsType ReadTypeInfo(TdsReader r)
    {
        var t = new TdsType { Code = r.U8() };
        switch (t.Code)
        {
            case 0x30: t.Kind = TKind.Int; t.Length = 1; t.Nullable = false; break;  // INT1
            case 0x34: t.Kind = TKind.Int; t.Length = 2; t.Nullable = false; break;
            case 0x38: t.Kind = TKind.Int; t.Length = 4; t.Nullable = false; break;
            case 0x7F: t.Kind = TKind.Int; t.Length = 8; t.Nullable = false; break;
            case 0x32: t.Kind = TKind.Bit; t.Length = 1; t.Nullable = false; break;
            case 0x3B: t.Kind = TKind.Float; t.Length = 4; t.Nullable = false; break;
            case 0x3E: t.Kind = TKind.Float; t.Length = 8; t.Nullable = false; break;
            case 0x3D: t.Kind = TKind.DateTime; t.Length = 8; t.Nullable = false; break;
            case 0x3A: t.Kind = TKind.DateTime; t.Length = 4; t.Nullable = false; break;
            case 0x3C: t.Kind = TKind.Money; t.Length = 8; t.Nullable = false; break;
            case 0x7A: t.Kind = TKind.Money; t.Length = 4; t.Nullable = false; break;
            case 0x26: t.Kind = TKind.Int; t.Length = r.U8(); break;
            case 0x68: t.Kind = TKind.Bit; t.Length = r.U8(); break;
            case 0x6D: t.Kind = TKind.Float; t.Length = r.U8(); break;
            case 0x6E: t.Kind = TKind.Money; t.Length = r.U8(); break;
            case 0x6F: t.Kind = TKind.DateTime; t.Length = r.U8(); break;
            case 0x24: t.Kind = TKind.Guid; t.Length = r.U8(); break;
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                t.Kind = TKind.Decimal; t.Length = r.U8(); t.Precision = r.U8(); t.Scale = r.U8(); break;
            case 0x28: t.Kind = TKind.Date; t.Length = 3; break;
            case 0x29: t.Kind = TKind.Time; t.Scale = r.U8(); break;
            case 0x2A: t.Kind = TKind.DateTime2; t.Scale = r.U8(); break;
            case 0x2B: t.Kind = TKind.DateTimeOffset; t.Scale = r.U8(); break;
            case 0xE7: case 0xEF: t.Kind = TKind.NChar; t.Length = r.U16(); t.Collation = r.Bytes(5); break;
            case 0xA7: case 0xAF: t.Kind = TKind.Char; t.Length = r.U16(); t.Collation = r.Bytes(5); break;
            case 0xA5: case 0xAD: t.Kind = TKind.Binary; t.Length = r.U16(); break;
            case 0x63: t.Kind = TKind.NText; t.Length = r.I32(); t.Collation = r.Bytes(5); break;
            case 0x23: t.Kind = TKind.Text; t.Length = r.I32(); t.Collation = r.Bytes(5); break;
            case 0x22: t.Kind = TKind.Image; t.Length = r.I32(); break;
            case 0xF1: // XML: schema present flag
                t.Kind = TKind.NText; if (r.U8() != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); }
                t.Length = 0xFFFF; t.Code = 0xF1; break;
            // Types not listed, such as sql_variant, user-defined types and table-valued
            // parameters, are refused here, though SQL Server accepts them as RPC parameters.
            default: throw new NotSupportedException($"parameter type 0x{t.Code:X2}");
        }
        return t;
    }

    /// <summary>Reads one value of this type (as in RPC parameters and rows); DBNull for NULL.</summary>
    public object ReadValue(TdsReader r)
    {
        switch (Kind)
        {
            case TKind.Int: case TKind.Bit: case TKind.Float: case TKind.Money: case TKind.DateTime: case TKind.Guid:
            {
                int len = Nullable ? r.U8() : Length;
                if (len == 0) return DBNull.Value;
                var p = r.Pos; r.Pos += len;
                var b = r.Buf.AsSpan(p, len);
                switch (Kind)
                {
                    case TKind.Int: return len switch { 1 => (object)b[0], 2 => BinaryPrimitives.ReadInt16LittleEndian(b), 4 => BinaryPrimitives.ReadInt32LittleEndian(b), _ => BinaryPrimitives.ReadInt64LittleEndian(b) };
                    case TKind.Bit: return b[0] != 0;
                    case TKind.Float: return len == 4 ? (object)BinaryPrimitives.ReadSingleLittleEndian(b) : BinaryPrimitives.ReadDoubleLittleEndian(b);
                    case TKind.Money:
                        if (len == 4) return BinaryPrimitives.ReadInt32LittleEndian(b) / 10000m;
                        long m = ((long)BinaryPrimitives.ReadInt32LittleEndian(b) << 32) | BinaryPrimitives.ReadUInt32LittleEndian(b.Slice(4));
                        return m / 10000m;
                    case TKind.DateTime:
                        if (len == 4) return new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(b)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(b.Slice(2)));
                        int days = BinaryPrimitives.ReadInt32LittleEndian(b);
                        uint ticks = BinaryPrimitives.ReadUInt32LittleEndian(b.Slice(4));
                        return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (10_000_000 / 300.0)));
                    default: return new Guid(b);
                }
            }
            case TKind.Decimal:
            {
                int len = r.U8();
                if (len == 0) return DBNull.Value;
                bool positive = r.U8() == 1;
                var mag = new byte[16];
                Buffer.BlockCopy(r.Buf, r.Pos, mag, 0, len - 1); r.Pos += len - 1;
                var bi = new System.Numerics.BigInteger(mag, isUnsigned: true);
                decimal d = (decimal)bi / Pow10(Scale);
                return positive ? d : -d;
            }
            case TKind.Date:
            {
                int len = r.U8(); if (len == 0) return DBNull.Value;
                int days = r.Buf[r.Pos] | r.Buf[r.Pos + 1] << 8 | r.Buf[r.Pos + 2] << 16; r.Pos += 3;
                return DateTime.MinValue.AddDays(days);
            }
            case TKind.Time: case TKind.DateTime2: case TKind.DateTimeOffset:
            {
                int len = r.U8(); if (len == 0) return DBNull.Value;
                int tlen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                long t = 0;
                for (int i = 0; i < tlen; i++) t |= (long)r.Buf[r.Pos + i] << (8 * i);
                r.Pos += tlen;
                var time = TimeSpan.FromTicks(t * (long)Math.Pow(10, 7 - Scale));
                if (Kind == TKind.Time) return time;
                int days = r.Buf[r.Pos] | r.Buf[r.Pos + 1] << 8 | r.Buf[r.Pos + 2] << 16; r.Pos += 3;
                var dt = DateTime.MinValue.AddDays(days).Add(time);
                if (Kind == TKind.DateTimeOffset) { short off = (short)r.U16(); return dt.AddMinutes(off); }
                return dt;
            }
            case TKind.NChar: case TKind.Char: case TKind.Binary:
            {
                byte[] raw;
                if (Length == 0xFFFF)
                {
                    ulong total = r.U64();
                    if (total == ulong.MaxValue) return DBNull.Value;
                    raw = r.PlpChunks();
                }
                else
                {
                    int len = r.U16();
                    if (len == 0xFFFF) return DBNull.Value;
                    raw = r.Bytes(len);
                }
                return Decode(raw);
            }
            case TKind.NText: case TKind.Text: case TKind.Image:
            {
                int len = r.I32();
                if (len == -1) return DBNull.Value;
                return Decode(r.Bytes(len));
            }
        }
        throw new NotSupportedException(Kind.ToString());
    }

    object Decode(byte[] raw) => Kind switch
    {
        TKind.NChar or TKind.NText => Encoding.Unicode.GetString(raw),
        TKind.Char or TKind.Text => Encoding.Latin1.GetString(raw),
        _ => raw,
    };

    static decimal Pow10(int n) { decimal d = 1; for (int i = 0; i < n; i++) d *= 10; return d; }

    public void WriteTypeInfo(TdsWriter w)
    {
        w.U8(Code);
        switch (Code)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E: w.U8((byte)Length); break;
            // Decimal columns always declare 17 bytes here, and values are written with 17 bytes
            // too, while SQL Server picks 5, 9, 13 or 17 from the precision.
            case 0x6A: case 0x6C: w.U8(17); w.U8(Precision); w.U8(Scale); break;
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: w.U16(Length); w.Bytes(Collation); break;
            case 0xA5: case 0xAD: w.U16(Length); break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: w.U8(Scale); break;
            default: throw new NotSupportedException($"column type 0x{Code:X2}");
        }
    }

    /// <summary>Writes a value (from MariaDB or from a parameter) converted to this type.</summary>
    public void WriteValue(TdsWriter w, object v)
    {
        if (v is DBNull || v == null)
        {
            switch (Kind)
            {
                case TKind.NChar: case TKind.Char: case TKind.Binary:
                    if (Length == 0xFFFF) w.U64(ulong.MaxValue); else w.U16(0xFFFF); return;
                default: w.U8(0); return;
            }
        }
        switch (Kind)
        {
            case TKind.Int:
            {
                long l = v is bool bb ? (bb ? 1 : 0) : Convert.ToInt64(v);
                w.U8((byte)Length);
                switch (Length) { case 1: w.U8((byte)l); break; case 2: w.U16((ushort)(short)l); break; case 4: w.I32((int)l); break; default: w.I64(l); break; }
                return;
            }
            case TKind.Bit:
                w.U8(1); w.U8(ToBool(v) ? (byte)1 : (byte)0); return;
            case TKind.Float:
                w.U8((byte)Length);
                if (Length == 4) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteSingleLittleEndian(b, Convert.ToSingle(v)); w.Ms.Write(b); }
                else { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteDoubleLittleEndian(b, Convert.ToDouble(v)); w.Ms.Write(b); }
                return;
            case TKind.Money:
            {
                long m = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                w.U8((byte)Length);
                if (Length == 4) w.I32((int)m); else { w.I32((int)(m >> 32)); w.U32((uint)m); }
                return;
            }
            case TKind.Decimal:
            {
                decimal d = Math.Round(Convert.ToDecimal(v), Scale, MidpointRounding.AwayFromZero);
                var bi = new System.Numerics.BigInteger(Math.Abs(d) * Pow10(Scale));
                var mag = new byte[16];
                bi.TryWriteBytes(mag, out _, isUnsigned: true);
                w.U8(17); w.U8(d >= 0 ? (byte)1 : (byte)0); w.Bytes(mag);
                return;
            }
            case TKind.DateTime:
            {
                var dt = ToDateTime(v);
                // A value before 1753 becomes NULL here; SQL Server's datetime cannot hold such a
                // value, and converting one to it fails with an error.
                if (dt < new DateTime(1753, 1, 1)) { w.U8(0); return; }
                var start = new DateTime(1900, 1, 1);
                int days = (int)Math.Floor((dt - start).TotalDays);
                var tod = dt - start.AddDays(days);
                uint ticks = (uint)Math.Round(tod.Ticks / (10_000_000 / 300.0));
                if (Length == 4) { w.U8(4); w.U16(days); w.U16((int)tod.TotalMinutes); return; }
                w.U8(8); w.I32(days); w.U32(ticks);
                return;
            }
            case TKind.Date:
            {
                var dt = ToDateTime(v);
                int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
                w.U8(3); w.U8((byte)days); w.U8((byte)(days >> 8)); w.U8((byte)(days >> 16));
                return;
            }
            case TKind.Time: case TKind.DateTime2: case TKind.DateTimeOffset:
            {
                int tlen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                DateTime dt = v is TimeSpan ts ? DateTime.MinValue.Add(ts) : ToDateTime(v);
                long t = dt.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale);
                int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
                int len = tlen + (Kind == TKind.Time ? 0 : 3) + (Kind == TKind.DateTimeOffset ? 2 : 0);
                w.U8((byte)len);
                for (int i = 0; i < tlen; i++) w.U8((byte)(t >> (8 * i)));
                if (Kind != TKind.Time) { w.U8((byte)days); w.U8((byte)(days >> 8)); w.U8((byte)(days >> 16)); }
                // The offset is always written as zero here, whereas SQL Server sends the offset
                // stored with each datetimeoffset value.
                if (Kind == TKind.DateTimeOffset) w.U16(0);
                return;
            }
            case TKind.Guid:
            {
                var g = v is Guid gg ? gg : v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(Convert.ToString(v));
                w.U8(16); w.Bytes(g.ToByteArray());
                return;
            }
            case TKind.NChar: case TKind.Char: case TKind.NText: case TKind.Text: case TKind.Binary: case TKind.Image:
            {
                // Char and text data is encoded here, and decoded in Decode, as Latin-1 whatever
                // the collation says, whereas SQL Server uses the code page of the collation.
                byte[] raw = Kind is TKind.Binary or TKind.Image
                    ? (v is byte[] vb ? vb : Encoding.UTF8.GetBytes(ToText(v)))
                    : Kind is TKind.Char or TKind.Text ? Encoding.Latin1.GetBytes(ToText(v)) : Encoding.Unicode.GetBytes(ToText(v));
                if (Length == 0xFFFF)
                {
                    w.U64((ulong)raw.Length);
                    if (raw.Length > 0) { w.I32(raw.Length); w.Bytes(raw); }
                    w.I32(0);
                }
                else { w.U16(raw.Length); w.Bytes(raw); }
                return;
            }
        }
        throw new NotSupportedException(Kind.ToString());
    }

    static bool ToBool(object v) => v switch
    {
        bool b => b,
        string s => s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase),
        byte[] a => a.Any(x => x != 0),
        _ => Convert.ToDecimal(v) != 0,
    };

    static DateTime ToDateTime(object v) => v switch
    {
        DateTime d => d,
        DateTimeOffset o => o.DateTime,
        DateOnly d => d.ToDateTime(TimeOnly.MinValue),
        string s => DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture),
        _ => Convert.ToDateTime(v, System.Globalization.CultureInfo.InvariantCulture),
    };

    public static string ToText(object v) => v switch
    {
        string s => s,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", System.Globalization.CultureInfo.InvariantCulture).TrimEnd('.'),
        byte[] b => Encoding.UTF8.GetString(b),
        bool b => b ? "1" : "0",
        IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };
}
