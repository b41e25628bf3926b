// SQL Server stand-in (a TDS 7.4 server over PostgreSQL) for the program's tests and tries.
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
var lis = new TcpListener(IPAddress.Loopback, port);
lis.Start();
Console.WriteLine($"TDS 7.4 na 127.0.0.1:{port} -> PostgreSQL {Sesja.PgHost}:5432");
for (int spid = 51; ; spid++)
{
    var k = lis.AcceptTcpClient();
    k.NoDelay = true;
    new Thread(new Sesja(k, spid).Run) { IsBackground = true }.Start();
}

/// <summary>Jedno połączenie TDS i odpowiadające mu połączenie z PostgreSQL.</summary>
class Sesja(TcpClient vrcKlient, int vrcSpid)
{
    public const string PgHost = "127.0.0.1";
    // Polish_CI_AS: LCID 0x0415, CI/KI/WI, strona kodowa 1250
    public static readonly byte[] Kolacja = [0x15, 0x04, 0xD0, 0x00, 0x00];
    readonly NetworkStream vrcStrumien = vrcKlient.GetStream();
    int vrcPakiet = 4096;
    byte vrcNrPakietu;
    NpgsqlConnection vrcPg;
    NpgsqlTransaction vrcTransakcja;
    long vrcIdTransakcji;
    volatile NpgsqlCommand vrcBiezace;

    public void Run()
    {
        var vrlKolejka = new System.Collections.Concurrent.BlockingCollection<(int, int, byte[])>();
        new Thread(() =>
        {
            try
            {
                for (var m = Czytaj(); m.Item3 != null; m = Czytaj())
                {
                    if (m.Item1 == 6) try { vrcBiezace?.Cancel(); } catch (Exception) { }
                    vrlKolejka.Add(m);
                }
            }
            catch (Exception) { }
            vrlKolejka.CompleteAdding();
        }) { IsBackground = true }.Start();
        try
        {
            foreach (var (vrlTyp, vrlStatus, vrlDane) in vrlKolejka.GetConsumingEnumerable())
            {
                var w = new Tw();
                var r = new Tr(vrlDane);
                // On a reset-connection request only the open transaction is rolled back; SQL
                // Server resets the rest of the session state as well.
                if ((vrlStatus & 0x08) != 0 && vrcTransakcja != null) Zakoncz(false);
                switch (vrlTyp)
                {
                    case 18: PreLogin(w); break;
                    case 16:
                        if (!Login(r, w)) { Wyslij(w); return; }
                        break;
                    case 1:
                        r.Naglowki();
                        // The batch text goes to PostgreSQL unchanged, so only statements
                        // PostgreSQL understands will run, where SQL Server would run it as T-SQL.
                        Wykonaj(w, Encoding.Unicode.GetString(vrlDane, r.P, vrlDane.Length - r.P), null, false);
                        break;
                    case 3: r.Naglowki(); Rpc(r, w); break;
                    case 14: r.Naglowki(); Tm(r, w); break;
                    case 6: w.Done(0xFD, 0x20, 0, 0); break;
                    default: Tw.Blad(w, 50000, $"Nieobsługiwany typ pakietu {vrlTyp}"); w.Done(0xFD, 2, 0, 0); break;
                }
                Wyslij(w);
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"[{vrcSpid}] {e}"); }
        finally { vrcPg?.Dispose(); vrcKlient.Close(); }
    }

    (int, int, byte[]) Czytaj()
    {
        var m = new MemoryStream();
        var h = new byte[8];
        int vrlTyp = 0, vrlStatus = -1;
        for (;;)
        {
            if (!Pelne(h)) return (0, 0, null);
            if (vrlStatus < 0) (vrlTyp, vrlStatus) = (h[0], h[1]);
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Pelne(b)) return (0, 0, null);
            m.Write(b);
            if ((h[1] & 1) != 0) return (vrlTyp, vrlStatus, m.ToArray());
        }
    }

    bool Pelne(byte[] b)
    {
        try { vrcStrumien.ReadExactly(b); return true; }
        catch (EndOfStreamException) { return false; }
    }

    /// <summary>Dzieli odpowiedź na pakiety typu 4 (EOM na ostatnim).</summary>
    void Wyslij(Tw w)
    {
        var d = w.M.ToArray();
        int o = 0;
        do
        {
            int n = Math.Min(vrcPakiet - 8, d.Length - o);
            var p = new byte[n + 8];
            p[0] = 4;
            p[1] = (byte)(o + n >= d.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(vrcSpid >> 8); p[5] = (byte)vrcSpid;
            p[6] = ++vrcNrPakietu;
            Array.Copy(d, o, p, 8, n);
            vrcStrumien.Write(p);
            o += n;
        } while (o < d.Length);
    }

    /// <summary>PRELOGIN: wersja 15.0.2000, szyfrowanie NOT_SUP, instancja, wątek, MARS wyłączony.</summary>
    static void PreLogin(Tw w)
    {
        // Answering NOT_SUP means no TLS is ever set up, so a client that insists on encryption
        // fails to connect, whereas SQL Server can encrypt the connection.
        byte[][] v = [[15, 0, 0x07, 0xD0, 0, 0], [2], [0], [], [0]];
        int o = v.Length * 5 + 1;
        for (int i = 0; i < v.Length; o += v[i].Length, i++)
            w.B(i).B(o >> 8).B(o).B(v[i].Length >> 8).B(v[i].Length);
        w.B(0xFF);
        foreach (var x in v) w.Raw(x);
    }

    bool Login(Tr r, Tw w)
    {
        var d = r.D;
        int P(int o) => d[o] | d[o + 1] << 8;
        string T(int o) => Encoding.Unicode.GetString(d, P(o), P(o + 2) * 2);
        int vrlRozmiar = BitConverter.ToInt32(d, 8);
        string vrlUzytkownik = T(40), vrlBaza = T(68);
        var vrlHaslo = new byte[P(46) * 2];
        for (int i = 0; i < vrlHaslo.Length; i++)
        {
            int b = d[P(44) + i] ^ 0xA5;
            vrlHaslo[i] = (byte)(b << 4 | b >> 4);
        }
        try
        {
            vrcPg = new NpgsqlConnection(new NpgsqlConnectionStringBuilder
            {
                Host = PgHost, Port = 5432, Pooling = false, Username = vrlUzytkownik,
                Password = Encoding.Unicode.GetString(vrlHaslo),
                Database = vrlBaza == "" ? "postgres" : vrlBaza,
            }.ToString());
            vrcPg.Open();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"[{vrcSpid}] logowanie {vrlUzytkownik}@{vrlBaza}: {e.Message}");
            Tw.Blad(w, 18456, $"Login failed for user '{vrlUzytkownik}'.", 14);
            w.Done(0xFD, 2, 0, 0);
            return false;
        }
        vrcPakiet = vrlRozmiar == 0 ? 4096 : Math.Clamp(vrlRozmiar, 512, 32767);
        Env(w, 1, vrcPg.Database, "master");
        Env(w, 2, "us_english", "");
        w.Tok(0xE3, x => x.B(7).B(5).Raw(Kolacja).B(0));
        w.Tok(0xAD, x => x.B(1).B(0x74).B(0).B(0).B(4).BV("Microsoft SQL Server").B(15).B(0).B(0x07).B(0xD0));
        Env(w, 4, vrcPakiet.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        return true;
    }

    static void Env(Tw w, int t, string n, string o) => w.Tok(0xE3, x => x.B(t).BV(n).BV(o));

    /// <summary>Wykonuje tekst w PostgreSQL; w transakcji błąd cofa tylko do punktu zapisu.</summary>
    void Wykonaj(Tw w, string sql, List<NpgsqlParameter> ps, bool rpc)
    {
        long vrlPoczatek = w.M.Length;
        int vrlDone = rpc ? 0xFF : 0xFD;
        try
        {
            vrcTransakcja?.Save("tds");
            int vrlWiersze;
            using (var c = new NpgsqlCommand(sql, vrcPg, vrcTransakcja) { CommandTimeout = 0 })
            {
                if (ps != null) c.Parameters.AddRange(ps.ToArray());
                vrcBiezace = c;
                using var r = c.ExecuteReader();
                do
                    if (r.FieldCount > 0) w.Done(vrlDone, 0x11, 0xC1, Zestaw.Pisz(w, r));
                while (r.NextResult());
                r.Close();
                vrlWiersze = r.RecordsAffected;
                vrcBiezace = null;
            }
            vrcTransakcja?.Release("tds");
            if (!rpc) w.Done(0xFD, vrlWiersze >= 0 ? 0x10 : 0, 0, Math.Max(vrlWiersze, 0));
            else
            {
                if (vrlWiersze >= 0) w.Done(0xFF, 0x11, 0, vrlWiersze);
                // The return status is always 0, whereas SQL Server sends the value the procedure
                // returned.
                w.B(0x79).I(0).Done(0xFE, 0, 0, 0);
            }
        }
        catch (Exception e) when (e is NpgsqlException or InvalidOperationException or InvalidCastException or OverflowException or NotSupportedException or OperationCanceledException)
        {
            vrcBiezace = null;
            try { vrcTransakcja?.Rollback("tds"); } catch (Exception) { }
            w.M.SetLength(vrlPoczatek);
            var pe = e as PostgresException;
            Tw.Blad(w, Numer(pe?.SqlState), pe?.MessageText ?? e.Message);
            w.Done(rpc ? 0xFE : 0xFD, 2, 0, 0);
        }
    }

    static int Numer(string vrpStan) => vrpStan switch
    {
        "42601" => 102, "42P01" => 208, "42703" => 207, "42883" => 2812,
        "23505" => 2627, "23503" => 547, "23502" => 515, "22012" => 8134, "42501" => 229, _ => 50000,
    };

    /// <summary>RPC: sp_executesql (id 10) albo funkcja PostgreSQL o nazwie procedury.</summary>
    void Rpc(Tr r, Tw w)
    {
        int vrlDl = r.U16();
        string vrlNazwa = vrlDl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "") : r.Str(vrlDl);
        r.U16();
        var ps = new List<NpgsqlParameter>();
        try
        {
            while (r.P < r.D.Length && r.D[r.P] != 0xFF && r.D[r.P] != 0x80)
            {
                string n = r.Str(r.U8()).TrimStart('@');
                r.U8();
                ps.Add(Parametr.Czytaj(r, n == "" ? "p" + ps.Count : n));
            }
        }
        catch (Exception e) when (e is NotSupportedException or IndexOutOfRangeException or ArgumentException)
        {
            Tw.Blad(w, 8009, "Nieprawidłowy strumień RPC: " + e.Message);
            w.Done(0xFE, 2, 0, 0);
            return;
        }
        if (vrlNazwa.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            if (ps.Count == 0 || ps[0].Value is not string vrlSql)
            {
                Tw.Blad(w, 8144, "sp_executesql bez polecenia.");
                w.Done(0xFE, 2, 0, 0);
                return;
            }
            Wykonaj(w, vrlSql, ps.Skip(2).ToList(), true);
            return;
        }
        vrlNazwa = vrlNazwa.Replace("[", "").Replace("]", "");
        if (vrlNazwa.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) vrlNazwa = vrlNazwa[4..];
        // A procedure call becomes a query on the PostgreSQL function of that name, with the
        // parameters passed by position in the order received; output parameters get no values
        // back, unlike in SQL Server.
        Wykonaj(w, $"SELECT * FROM {vrlNazwa}({string.Join(", ", ps.Select(p => "@" + p.ParameterName))})", ps, true);
    }

    /// <summary>Żądania menedżera transakcji: początek, zatwierdzenie, wycofanie, punkt zapisu.</summary>
    void Tm(Tr r, Tw w)
    {
        int vrlRodzaj = r.U16();
        try
        {
            switch (vrlRodzaj)
            {
                case 5:
                    Poczatek(w, r.U8());
                    break;
                case 7:
                case 8:
                    string vrlNazwa = r.Str(r.U8());
                    int vrlFlagi = r.P < r.D.Length ? r.U8() : 0;
                    if (vrlRodzaj == 8 && vrlNazwa != "" && vrcTransakcja != null)
                    {
                        vrcTransakcja.Rollback(vrlNazwa);
                        break;
                    }
                    Zakoncz(vrlRodzaj == 7);
                    w.Tok(0xE3, x => x.B(vrlRodzaj == 7 ? 9 : 10).B(0).B(8).L(vrcIdTransakcji));
                    if ((vrlFlagi & 1) != 0) Poczatek(w, r.U8());
                    break;
                case 9:
                    if (vrcTransakcja == null) throw new InvalidOperationException("Brak aktywnej transakcji.");
                    vrcTransakcja.Save(r.Str(r.U8()));
                    break;
                default:
                    throw new NotSupportedException($"Nieobsługiwane żądanie transakcji {vrlRodzaj}.");
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) when (e is NpgsqlException or InvalidOperationException or NotSupportedException)
        {
            Tw.Blad(w, 3902, e.Message);
            w.Done(0xFD, 2, 0, 0);
        }
    }

    void Poczatek(Tw w, int vrpIzolacja)
    {
        Zakoncz(false);
        // PostgreSQL runs READ UNCOMMITTED as READ COMMITTED, so level 1 allows no dirty reads
        // here, and snapshot (5) becomes PostgreSQL's repeatable read, which is itself
        // snapshot-based.
        vrcTransakcja = vrcPg.BeginTransaction(vrpIzolacja switch
        {
            1 => IsolationLevel.ReadUncommitted,
            3 or 5 => IsolationLevel.RepeatableRead,
            4 => IsolationLevel.Serializable,
            _ => IsolationLevel.ReadCommitted,
        });
        vrcIdTransakcji++;
        w.Tok(0xE3, x => x.B(8).B(8).L(vrcIdTransakcji).B(0));
    }

    void Zakoncz(bool vrpZatwierdz)
    {
        if (vrcTransakcja == null) return;
        try
        {
            if (vrpZatwierdz) vrcTransakcja.Commit();
            else vrcTransakcja.Rollback();
        }
        finally
        {
            vrcTransakcja.Dispose();
            vrcTransakcja = null;
        }
    }
}
