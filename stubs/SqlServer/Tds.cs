// Stands in for Microsoft SQL Server: the TDS 7.4 wire format (packets, type descriptions, tokens)
// as far as System.Data.SqlClient (Mono 6.8) uses it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServer
{
    /// <summary>A TDS type description (TYPE_INFO) of a column, parameter or return value.</summary>
    public class TdsType
    {
        /// <summary>
        /// Reads and writes the TDS wire format. TdsStream joins incoming packets into one message
        /// and splits each reply back into packets. TdsReader and TdsWriter move little-endian
        /// values over a byte array or buffer. TdsType reads an RPC parameter's type description
        /// and value, and writes column types and row or return values. Type bytes outside the
        /// listed constants, such as sql_variant, UDT or table-valued parameters, throw
        /// NotSupportedException in Read, where SQL Server accepts them.
        /// </summary>
        public byte Type;          // TDS type byte
        public int MaxLen;         // byte length for variable types, 0xFFFF for (max)
        public byte Precision, Scale;
        public byte[] Collation;

        public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F, GUID = 0x24,
            DECIMALN = 0x6A, NUMERICN = 0x6C, DATEN = 0x28, TIMEN = 0x29, DATETIME2N = 0x2A, DATETIMEOFFSETN = 0x2B,
            BIGVARBINARY = 0xA5, BIGBINARY = 0xAD, BIGVARCHAR = 0xA7, BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF,
            TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22, XML = 0xF1,
            INT1 = 0x30, BIT = 0x32, INT2 = 0x34, INT4 = 0x38, DATETIM4 = 0x3A, FLT4 = 0x3B, MONEY = 0x3C,
            DATETIME = 0x3D, FLT8 = 0x3E, MONEY4 = 0x7A, INT8 = 0x7F;

        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public bool IsPlp => MaxLen == 0xFFFF && (Type == BIGVARBINARY || Type == BIGVARCHAR || Type == NVARCHAR);

        public static TdsType Int(int len) => new TdsType { Type = INTN, MaxLen = len };
        public static TdsType NVarChar(int chars) => new TdsType { Type = NVARCHAR, MaxLen = chars > 4000 ? 0xFFFF : Math.Max(1, chars) * 2, Collation = DefaultCollation };
        public static TdsType VarBinary(int len) => new TdsType { Type = BIGVARBINARY, MaxLen = len > 8000 ? 0xFFFF : Math.Max(1, len) };

        /// <summary>The fixed-length type SqlClient expects for a column that cannot be NULL.</summary>
        public TdsType NotNull()
        {
            byte f = Type switch
            {
                INTN => MaxLen == 1 ? INT1 : MaxLen == 2 ? INT2 : MaxLen == 4 ? INT4 : INT8,
                BITN => BIT, FLTN => MaxLen == 4 ? FLT4 : FLT8, DATETIMN => MaxLen == 8 ? DATETIME : (byte)0, _ => (byte)0
            };
            return f == 0 ? this : new TdsType { Type = f, MaxLen = MaxLen };
        }

        public static TdsType Read(TdsReader r)
        {
            var t = new TdsType { Type = r.Byte() };
            switch (t.Type)
            {
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID:
                    t.MaxLen = r.Byte(); break;
                case DECIMALN: case NUMERICN:
                    t.MaxLen = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte(); break;
                case DATEN: break;
                case TIMEN: case DATETIME2N: case DATETIMEOFFSETN:
                    t.Scale = r.Byte(); break;
                case BIGVARBINARY: case BIGBINARY:
                    t.MaxLen = r.UShort(); break;
                case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR:
                    t.MaxLen = r.UShort(); t.Collation = r.Bytes(5); break;
                case TEXT: case NTEXT:
                    t.MaxLen = r.Int(); t.Collation = r.Bytes(5); break;
                case IMAGE:
                    t.MaxLen = r.Int(); break;
                case XML:
                    if (r.Byte() != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); }
                    t.MaxLen = 0xFFFF; break;
                case INT1: case BIT: t.MaxLen = 1; break;
                case INT2: t.MaxLen = 2; break;
                case INT4: case DATETIM4: case FLT4: case MONEY4: t.MaxLen = 4; break;
                case MONEY: case DATETIME: case FLT8: case INT8: t.MaxLen = 8; break;
                default: throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2"));
            }
            return t;
        }

        public void Write(TdsWriter w)
        {
            w.Byte(Type);
            switch (Type)
            {
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID:
                    w.Byte((byte)MaxLen); break;
                case DECIMALN: case NUMERICN:
                    // The length byte is always 17 and WriteValue always sends a 16-byte
                    // magnitude, whatever the precision. SQL Server sends 5, 9, 13 or 17 bytes
                    // according to the precision.
                    w.Byte(17); w.Byte(Precision); w.Byte(Scale); break;
                case DATEN: break;
                case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: w.Byte(Scale); break;
                case BIGVARBINARY: case BIGBINARY: w.UShort(MaxLen); break;
                case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR:
                    w.UShort(MaxLen); w.Bytes(Collation ?? DefaultCollation); break;
                case TEXT: case NTEXT: w.Int(MaxLen); w.Bytes(Collation ?? DefaultCollation); break;
                case IMAGE: w.Int(MaxLen); break;
                case XML: w.Byte(0); break;
                default: break; // fixed-length types carry no more
            }
        }

        /// <summary>Reads a value of this type (parameter data); DBNull for NULL.</summary>
        public object ReadValue(TdsReader r)
        {
            switch (Type)
            {
                case INT1: return r.Byte();
                case BIT: return r.Byte() != 0;
                case INT2: return (short)r.UShort();
                case INT4: return r.Int();
                case INT8: return r.Long();
                case FLT4: return r.Float();
                case FLT8: return r.Double();
                case DATETIME: return ReadDateTime(r, 8);
                case DATETIM4: return ReadDateTime(r, 4);
                case MONEY: return ReadMoney(r, 8);
                case MONEY4: return ReadMoney(r, 4);
            }
            if (IsPlp || Type == XML)
            {
                byte[] b = r.Plp();
                if (b == null) return DBNull.Value;
                return Type == BIGVARBINARY ? b : (object)Decode(b);
            }
            switch (Type)
            {
                case BIGVARBINARY: case BIGBINARY: case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR:
                {
                    int len = r.UShort();
                    if (len == 0xFFFF) return DBNull.Value;
                    byte[] b = r.Bytes(len);
                    return (Type == BIGVARBINARY || Type == BIGBINARY) ? b : (object)Decode(b);
                }
                case TEXT: case NTEXT: case IMAGE:
                {
                    int len = r.Int();
                    if (len < 0) return DBNull.Value;
                    byte[] b = r.Bytes(len);
                    return Type == IMAGE ? b : (object)Decode(b);
                }
            }
            int n = r.Byte();
            if (n == 0) return DBNull.Value;
            switch (Type)
            {
                case INTN:
                    return n == 1 ? r.Byte() : n == 2 ? (short)r.UShort() : n == 4 ? r.Int() : (object)r.Long();
                case BITN: return r.Byte() != 0;
                case FLTN: return n == 4 ? r.Float() : (object)r.Double();
                case MONEYN: return ReadMoney(r, n);
                case DATETIMN: return ReadDateTime(r, n);
                case GUID: return new Guid(r.Bytes(16));
                case DECIMALN: case NUMERICN:
                {
                    bool pos = r.Byte() == 1;
                    byte[] m = r.Bytes(n - 1);
                    var v = new System.Numerics.BigInteger(m, true);
                    decimal d = (decimal)v;
                    for (int i = 0; i < Scale; i++) d /= 10;
                    return pos ? d : -d;
                }
                case DATEN: return ReadDate(r);
                case TIMEN: return ReadTime(r, n, Scale);
                case DATETIME2N:
                {
                    var t = ReadTime(r, n - 3, Scale);
                    return ReadDate(r).Add(t);
                }
                case DATETIMEOFFSETN:
                {
                    var t = ReadTime(r, n - 5, Scale);
                    var d = ReadDate(r).Add(t);
                    short off = (short)r.UShort();
                    return d.AddMinutes(off);
                }
            }
            r.Bytes(n);
            return DBNull.Value;
        }

        string Decode(byte[] b) => (Type == NVARCHAR || Type == NCHAR || Type == NTEXT || Type == XML)
            ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);

        static DateTime ReadDateTime(TdsReader r, int n)
        {
            if (n == 4) { int days4 = r.UShort(); int mins = r.UShort(); return new DateTime(1900, 1, 1).AddDays(days4).AddMinutes(mins); }
            int days = r.Int(); uint ticks = (uint)r.Int();
            return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10.0 / 3.0));
        }
        static decimal ReadMoney(TdsReader r, int n)
        {
            long v = n == 4 ? r.Int() : ((long)r.Int() << 32) | (uint)r.Int();
            return v / 10000m;
        }
        static DateTime ReadDate(TdsReader r)
        {
            byte[] b = r.Bytes(3);
            return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
        }
        static TimeSpan ReadTime(TdsReader r, int n, int scale)
        {
            byte[] b = r.Bytes(n);
            long v = 0;
            for (int i = n - 1; i >= 0; i--) v = (v << 8) | b[i];
            for (int i = scale; i < 7; i++) v *= 10;
            return new TimeSpan(v);
        }

        /// <summary>Writes a value of this type (row data or return value).</summary>
        public void WriteValue(TdsWriter w, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (Type)
            {
                // fixed-length types (columns that cannot be NULL): the value without its length
                case INT1: case INT2: case INT4: case INT8: case BIT: case FLT4: case FLT8: case DATETIME:
                {
                    var t = new TdsWriter();
                    new TdsType { Type = Type switch { BIT => BITN, FLT4 or FLT8 => FLTN, DATETIME => DATETIMN, _ => INTN }, MaxLen = MaxLen }
                        .WriteValue(t, isNull ? (Type == DATETIME ? new DateTime(1900, 1, 1) : (object)0) : v);
                    byte[] b = t.ToArray();
                    w.Bytes(b.AsSpan(1).ToArray());
                    return;
                }
            }
            if (IsPlp)
            {
                if (isNull) { w.Long(-1); return; }
                byte[] b = Type == BIGVARBINARY ? ToBytes(v) : Encode(v);
                w.Long(b.Length);
                if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
                w.Int(0);
                return;
            }
            switch (Type)
            {
                case BIGVARBINARY: case BIGBINARY: case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR:
                {
                    if (isNull) { w.UShort(0xFFFF); return; }
                    byte[] b = (Type == BIGVARBINARY || Type == BIGBINARY) ? ToBytes(v) : Encode(v);
                    if (b.Length > MaxLen) Array.Resize(ref b, MaxLen);
                    w.UShort(b.Length); w.Bytes(b);
                    return;
                }
                case TEXT: case NTEXT: case IMAGE:
                {
                    if (isNull) { w.Byte(0); return; }
                    byte[] b = Type == IMAGE ? ToBytes(v) : Encode(v);
                    // The text pointer and timestamp are all zero bytes here, where SQL Server
                    // sends the value's own text pointer and timestamp.
                    w.Byte(16); w.Bytes(new byte[16]); w.Bytes(new byte[8]); w.Int(b.Length); w.Bytes(b);
                    return;
                }
            }
            if (isNull) { w.Byte(0); return; }
            switch (Type)
            {
                case INTN:
                {
                    long l = Convert.ToInt64(v is bool bb ? (bb ? 1 : 0) : v);
                    w.Byte((byte)MaxLen);
                    if (MaxLen == 1) w.Byte((byte)l); else if (MaxLen == 2) w.UShort((int)(ushort)l); else if (MaxLen == 4) w.Int((int)l); else w.Long(l);
                    return;
                }
                case BITN: w.Byte(1); w.Byte((byte)(Convert.ToBoolean(v is string s ? (object)(s != "0" && s.ToLower() != "false") : v) ? 1 : 0)); return;
                case FLTN:
                    w.Byte((byte)MaxLen);
                    if (MaxLen == 4) w.Float(Convert.ToSingle(v)); else w.Double(Convert.ToDouble(v));
                    return;
                case MONEYN:
                {
                    long m = (long)(Convert.ToDecimal(v) * 10000m);
                    w.Byte((byte)MaxLen);
                    if (MaxLen == 4) w.Int((int)m); else { w.Int((int)(m >> 32)); w.Int((int)m); }
                    return;
                }
                case DATETIMN:
                {
                    DateTime d = ToDate(v);
                    var baseDate = new DateTime(1900, 1, 1);
                    if (MaxLen == 4) { w.Byte(4); w.UShort((int)(d - baseDate).TotalDays); w.UShort((int)d.TimeOfDay.TotalMinutes); return; }
                    int days = (int)Math.Floor((d - baseDate).TotalDays);
                    uint ticks = (uint)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerMillisecond * 10.0 / 3.0));
                    if (ticks >= 25920000) { ticks = 0; days++; }
                    w.Byte(8); w.Int(days); w.Int((int)ticks);
                    return;
                }
                case GUID:
                    w.Byte(16); w.Bytes(v is Guid g ? g.ToByteArray() : v is byte[] gb ? gb : Guid.Parse(v.ToString()).ToByteArray());
                    return;
                case DECIMALN: case NUMERICN:
                {
                    decimal d = Convert.ToDecimal(v);
                    d = Math.Round(d, Scale);
                    var bi = new System.Numerics.BigInteger(Math.Abs(d) * Pow10(Scale));
                    byte[] mag = new byte[16];
                    byte[] raw = bi.ToByteArray(true);
                    Array.Copy(raw, mag, Math.Min(16, raw.Length));
                    w.Byte(17); w.Byte((byte)(d < 0 ? 0 : 1)); w.Bytes(mag);
                    return;
                }
                case DATEN:
                {
                    int days = (int)(ToDate(v).Date - new DateTime(1, 1, 1)).TotalDays;
                    w.Byte(3); w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
                    return;
                }
                case DATETIME2N:
                {
                    DateTime d = ToDate(v);
                    long t = d.TimeOfDay.Ticks;
                    for (int i = Scale; i < 7; i++) t /= 10;
                    int tl = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                    w.Byte((byte)(tl + 3));
                    for (int i = 0; i < tl; i++) w.Byte((byte)(t >> (8 * i)));
                    int days = (int)(d.Date - new DateTime(1, 1, 1)).TotalDays;
                    w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
                    return;
                }
            }
            // A non-null value of time, datetimeoffset, money, smallmoney, smalldatetime or xml
            // ends here with NotSupportedException, although SQL Server sends all these types.
            throw new NotSupportedException("writing TDS type 0x" + Type.ToString("X2"));
        }

        static decimal Pow10(int n) { decimal d = 1; for (int i = 0; i < n; i++) d *= 10; return d; }
        static DateTime ToDate(object v) => v is DateTime d ? d : v is DateTimeOffset o ? o.DateTime : Convert.ToDateTime(v.ToString());
        byte[] Encode(object v)
        {
            string s = v is byte[] b ? Encoding.UTF8.GetString(b) : v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : v is bool bo ? (bo ? "1" : "0") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            // varchar, char and text are encoded as Latin1 whatever the Collation holds, and
            // Decode reads them back the same way. SQL Server uses the code page of the column's
            // collation.
            return (Type == NVARCHAR || Type == NCHAR || Type == NTEXT) ? Encoding.Unicode.GetBytes(s) : Encoding.Latin1.GetBytes(s);
        }
        static byte[] ToBytes(object v) => v is byte[] b ? b : v is Guid g ? g.ToByteArray() : Encoding.UTF8.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
    }

    public class TdsReader
    {
        readonly byte[] mb; int mp;
        public TdsReader(byte[] b, int pos = 0) { mb = b; mp = pos; }
        public int Pos { get => mp; set => mp = value; }
        public bool End => mp >= mb.Length;
        public byte Byte() => mb[mp++];
        public int UShort() { int v = mb[mp] | (mb[mp + 1] << 8); mp += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(mb, mp); mp += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(mb, mp); mp += 8; return v; }
        public float Float() { float v = BitConverter.ToSingle(mb, mp); mp += 4; return v; }
        public double Double() { double v = BitConverter.ToDouble(mb, mp); mp += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(mb, mp, b, 0, n); mp += n; return b; }
        public string Chars(int n) { string s = Encoding.Unicode.GetString(mb, mp, n * 2); mp += n * 2; return s; }
        public string BVarChar() => Chars(Byte());
        public string UsVarChar() => Chars(UShort());
        public byte[] Plp()
        {
            ulong total = (ulong)Long();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            var ms = new MemoryStream();
            for (int n; (n = Int()) != 0;) ms.Write(Bytes(n), 0, n);
            return ms.ToArray();
        }
    }

    public class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        public int Length => (int)ms.Length;
        public byte[] ToArray() => ms.ToArray();
        public void Byte(byte b) => ms.WriteByte(b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void UShort(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); }
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void Float(float v) => Bytes(BitConverter.GetBytes(v));
        public void Double(double v) => Bytes(BitConverter.GetBytes(v));
        public void Chars(string s) => Bytes(Encoding.Unicode.GetBytes(s));
        public void BVarChar(string s) { s ??= ""; Byte((byte)s.Length); Chars(s); }
        public void UsVarChar(string s) { s ??= ""; UShort(s.Length); Chars(s); }
        public void PatchUShort(int pos, int v) { var save = ms.Position; ms.Position = pos; UShort(v); ms.Position = save; }

        // ---- tokens ----
        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var t = new TdsWriter(); t.Byte(type); t.BVarChar(newValue); t.BVarChar(oldValue);
            Byte(0xE3); UShort(t.Length); Bytes(t.ToArray());
        }
        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            var t = new TdsWriter(); t.Byte(type);
            t.Byte((byte)newValue.Length); t.Bytes(newValue); t.Byte((byte)oldValue.Length); t.Bytes(oldValue);
            Byte(0xE3); UShort(t.Length); Bytes(t.ToArray());
        }
        public void Message(bool error, int number, byte state, byte cls, string text, string server, string proc, int line)
        {
            var t = new TdsWriter();
            t.Int(number); t.Byte(state); t.Byte(cls); t.UsVarChar(text); t.BVarChar(server); t.BVarChar(proc); t.Int(line);
            Byte(error ? (byte)0xAA : (byte)0xAB); UShort(t.Length); Bytes(t.ToArray());
        }
        public const int DONE_FINAL = 0, DONE_MORE = 1, DONE_ERROR = 2, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        public void Done(byte token, int status, int curCmd, long rows)
        {
            Byte(token); UShort(status); UShort(curCmd); Long(rows);
        }
    }

    /// <summary>Reads and writes TDS packets on a stream.</summary>
    public class TdsStream
    {
        readonly Stream ms;
        public int PacketSize = 4096;
        public TdsStream(Stream s) { ms = s; }

        void Fill(byte[] b, int n)
        {
            for (int got = 0; got < n;)
            {
                int k = ms.Read(b, got, n - got);
                if (k <= 0) throw new EndOfStreamException();
                got += k;
            }
        }

        /// <summary>Reads one message; returns its type and whether the reset-connection flag was set.</summary>
        public byte[] Read(out byte type, out bool reset)
        {
            var body = new MemoryStream();
            var h = new byte[8];
            type = 0; reset = false;
            while (true)
            {
                Fill(h, 8);
                type = h[0];
                if ((h[1] & 0x08) != 0) reset = true;
                int len = (h[2] << 8) | h[3];
                var b = new byte[len - 8];
                Fill(b, b.Length);
                body.Write(b, 0, b.Length);
                if ((h[1] & 0x01) != 0) break;
            }
            return body.ToArray();
        }

        public void Write(byte type, byte[] data)
        {
            if (Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "2") Program.Log("OUT " + Convert.ToHexString(data, 0, Math.Min(data.Length, 600)));
            int max = PacketSize - 8, pos = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - pos);
                bool last = pos + n >= data.Length;
                var p = new byte[n + 8];
                // Bytes 4 and 5 (the SPID) and the window byte stay zero. SQL Server puts the
                // session id in the header of every reply packet.
                p[0] = type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[6] = id++;
                Array.Copy(data, pos, p, 8, n);
                ms.Write(p, 0, p.Length);
                pos += n;
            } while (pos < data.Length);
            ms.Flush();
        }
    }
}
