// SQL Server stand-in (a TDS 7.4 server over PostgreSQL) for the program's tests and tries.
using System.Globalization;
using System.Numerics;
using System.Text;
using Npgsql;
using NpgsqlTypes;

/// <summary>Zapis strumienia tokenów TDS (little endian).</summary>
class Tw
{
    public readonly MemoryStream M = new();
    public Tw B(int v) { M.WriteByte((byte)v); return this; }
    public Tw S(int v) => B(v).B(v >> 8);
    public Tw I(long v) => S((int)v).S((int)(v >> 16));
    public Tw L(long v) => I(v).I(v >> 32);
    public Tw Raw(byte[] b) { M.Write(b); return this; }
    public Tw U(string s) => Raw(Encoding.Unicode.GetBytes(s));
    public Tw BV(string s) => B(s.Length).U(s);
    public Tw UV(string s) => S(s.Length).U(s);
    public Tw Done(int t, int st, int cmd, long n) => B(t).S(st).S(cmd).L(n);

    /// <summary>Token z dwubajtową długością treści.</summary>
    public Tw Tok(int t, Action<Tw> f)
    {
        var x = new Tw();
        f(x);
        return B(t).S((int)x.M.Length).Raw(x.M.ToArray());
    }

    public static void Blad(Tw w, int nr, string msg, int klasa = 16) =>
        w.Tok(0xAA, x => x.I(nr).B(1).B(klasa).UV(msg.Length > 4000 ? msg[..4000] : msg).BV("ELMETIA").BV("").I(1));
}

/// <summary>Odczyt treści żądania TDS.</summary>
class Tr(byte[] d)
{
    public readonly byte[] D = d;
    public int P;
    public int U8() => D[P++];
    public int U16() { P += 2; return D[P - 2] | D[P - 1] << 8; }
    public uint U32() { P += 4; return BitConverter.ToUInt32(D, P - 4); }
    public ulong U64() { P += 8; return BitConverter.ToUInt64(D, P - 8); }
    public byte[] Bajty(int n) { P += n; return D[(P - n)..P]; }
    public string Str(int n) => Encoding.Unicode.GetString(Bajty(n * 2));
    public void Naglowki() => P += (int)BitConverter.ToUInt32(D, P);

    /// <summary>Liczba little endian z n bajtów.</summary>
    public long Liczba(int n)
    {
        long v = 0;
        for (int i = n - 1; i >= 0; i--) v = v << 8 | D[P + i];
        P += n;
        return v;
    }

    /// <summary>Wartość PLP (typy MAX); null dla NULL.</summary>
    public byte[] Plp()
    {
        if (U64() == ulong.MaxValue) return null;
        var m = new MemoryStream();
        for (uint n; (n = U32()) != 0;) m.Write(Bajty((int)n));
        return m.ToArray();
    }
}

/// <summary>Zestaw wyników PostgreSQL jako COLMETADATA i wiersze ROW.</summary>
static class Zestaw
{
    record Kol(int Typ, int Dl, int Prec = 0, int Skala = 0);

    static readonly DateTime Epoka = new(1900, 1, 1);

    public static int Pisz(Tw w, NpgsqlDataReader r)
    {
        int n = r.FieldCount;
        var vrlWiersze = new List<object[]>();
        while (r.Read())
        {
            var v = new object[n];
            for (int i = 0; i < n; i++)
                v[i] = r.IsDBNull(i) ? null : r.GetValue(i) switch
                {
                    DateOnly d => d.ToDateTime(default),
                    DateTime t when t.Kind == DateTimeKind.Utc => t.ToLocalTime(),
                    var x => x,
                };
            vrlWiersze.Add(v);
        }
        var vrlSchemat = r.GetColumnSchema();
        var k = new Kol[n];
        w.B(0x81).S(n);
        for (int i = 0; i < n; i++)
        {
            var f = r.GetFieldType(i);
            var wart = vrlWiersze.Select(x => x[i]).Where(x => x != null);
            if (f == typeof(int)) k[i] = new(0x26, 4);
            else if (f == typeof(short)) k[i] = new(0x26, 2);
            else if (f == typeof(long) || f == typeof(uint)) k[i] = new(0x26, 8);
            else if (f == typeof(bool)) k[i] = new(0x68, 1);
            else if (f == typeof(double)) k[i] = new(0x6D, 8);
            else if (f == typeof(float)) k[i] = new(0x6D, 4);
            else if (f == typeof(DateTime) || f == typeof(DateOnly)) k[i] = new(0x6F, 8);
            else if (f == typeof(decimal))
            {
                int p = Math.Min(vrlSchemat[i].NumericPrecision ?? 38, 38);
                int s = Math.Min(vrlSchemat[i].NumericScale ?? wart.Select(x => (int)((decimal)x).Scale).DefaultIfEmpty(0).Max(), 28);
                k[i] = new(0x6A, p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17, Math.Max(p, s), s);
            }
            else if (f == typeof(byte[])) k[i] = new(0xA5, wart.Any(x => ((byte[])x).Length > 8000) ? 0xFFFF : 8000);
            else k[i] = new(0xE7, wart.Any(x => Tekst(x).Length > 4000) ? 0xFFFF : 8000);
            // Every column is flagged nullable, whereas SQL Server clears that flag for NOT NULL
            // columns.
            w.I(0).S(1).B(k[i].Typ);
            if (k[i].Typ == 0x6A) w.B(k[i].Dl).B(k[i].Prec).B(k[i].Skala);
            else if (k[i].Typ == 0xE7) w.S(k[i].Dl).Raw(Sesja.Kolacja);
            else if (k[i].Typ == 0xA5) w.S(k[i].Dl);
            else w.B(k[i].Dl);
            w.BV(r.GetName(i));
        }
        foreach (var v in vrlWiersze)
        {
            w.B(0xD1);
            for (int i = 0; i < n; i++) Wartosc(w, k[i], v[i]);
        }
        return vrlWiersze.Count;
    }

    static string Tekst(object v) => v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture);

    static void Wartosc(Tw w, Kol k, object v)
    {
        if (k.Typ is 0xE7 or 0xA5)
        {
            var b = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes(Tekst(v));
            if (k.Dl != 0xFFFF) { if (b == null) w.S(0xFFFF); else w.S(b.Length).Raw(b); }
            else if (b == null) w.L(-1);
            else
            {
                w.L(b.Length);
                if (b.Length > 0) w.I(b.Length).Raw(b);
                w.I(0);
            }
            return;
        }
        if (v == null) { w.B(0); return; }
        switch (k.Typ)
        {
            case 0x26:
                w.B(k.Dl);
                if (k.Dl == 2) w.S(Convert.ToInt16(v));
                else if (k.Dl == 4) w.I(Convert.ToInt32(v));
                else w.L(Convert.ToInt64(v));
                break;
            case 0x68: w.B(1).B((bool)v ? 1 : 0); break;
            case 0x6D:
                w.B(k.Dl).Raw(k.Dl == 8 ? BitConverter.GetBytes(Convert.ToDouble(v)) : BitConverter.GetBytes((float)v));
                break;
            case 0x6F:
                var t = (DateTime)v;
                long vrlTyki = (long)Math.Round((t - t.Date).Ticks * 300.0 / TimeSpan.TicksPerSecond);
                int vrlDni = (t.Date - Epoka).Days;
                if (vrlTyki >= 25920000) { vrlTyki = 0; vrlDni++; }
                w.B(8).I(vrlDni).I(vrlTyki);
                break;
            case 0x6A:
                var d = Math.Round((decimal)v, k.Skala);
                var bits = decimal.GetBits(d);
                var m = (new BigInteger((uint)bits[2]) << 64 | new BigInteger((uint)bits[1]) << 32 | (uint)bits[0])
                    * BigInteger.Pow(10, k.Skala - d.Scale);
                var mb = new byte[k.Dl - 1];
                m.ToByteArray(true).CopyTo(mb, 0);
                w.B(k.Dl).B(d < 0 ? 0 : 1).Raw(mb);
                break;
        }
    }
}

/// <summary>Parametr RPC (TYPE_INFO i wartość) jako typowany NpgsqlParameter.</summary>
static class Parametr
{
    public static NpgsqlParameter Czytaj(Tr r, string n)
    {
        int t = r.U8(), l;
        object v = null;
        NpgsqlDbType ty;
        switch (t)
        {
            case 0x26:
                r.U8(); l = r.U8();
                ty = l == 8 ? NpgsqlDbType.Bigint : l == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint;
                if (l > 0) v = l == 8 ? r.Liczba(8) : l == 4 ? (int)r.U32() : (short)(l == 1 ? r.U8() : (short)r.U16());
                break;
            case 0x68:
                r.U8(); l = r.U8();
                ty = NpgsqlDbType.Boolean;
                if (l > 0) v = r.U8() != 0;
                break;
            case 0x6F:
                r.U8(); l = r.U8();
                ty = NpgsqlDbType.Timestamp;
                if (l == 4) v = new DateTime(1900, 1, 1).AddDays(r.U16()).AddMinutes(r.U16());
                else if (l == 8) v = new DateTime(1900, 1, 1).AddDays((int)r.U32()).AddTicks(r.U32() * TimeSpan.TicksPerSecond / 300);
                break;
            case 0x6A:
            case 0x6C:
                r.U8(); r.U8();
                int s = r.U8();
                l = r.U8();
                ty = NpgsqlDbType.Numeric;
                if (l > 0)
                {
                    bool vrlUjemna = r.U8() == 0;
                    var b = new byte[16];
                    r.Bajty(l - 1).CopyTo(b, 0);
                    v = new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), vrlUjemna, (byte)s);
                }
                break;
            case 0xE7: case 0xEF:
                int vrlMax = r.U16();
                r.Bajty(5);
                byte[] vrlBajty = vrlMax == 0xFFFF ? r.Plp() : r.U16() is var k && k == 0xFFFF ? null : r.Bajty(k);
                ty = NpgsqlDbType.Text;
                if (vrlBajty != null) v = Encoding.Unicode.GetString(vrlBajty);
                break;
            default:
                // Only integer, bit, datetime, decimal or numeric, and nvarchar or nchar
                // parameters are read; float, varchar, varbinary, uniqueidentifier and other types
                // end the RPC with an error, though SQL Server accepts them.
                throw new NotSupportedException($"typ parametru 0x{t:X2}");
        }
        return new NpgsqlParameter(n, ty) { Value = v ?? DBNull.Value };
    }
}
