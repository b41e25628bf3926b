/*
 * Defines an untyped DataSet with three tables, and the adapters that fill them from the company
 * database over SqlClient. The receivables table has one column, DniSpoznienia, that no query
 * returns. zzs_emi_ListaRozrachunkowTableAdapter computes it in its Uzupelnij override, which
 * AdapterTabeli.Wypelnij calls for each reader row before LoadDataRow. Every table's first column
 * is its primary key, so a loaded row with an existing key updates that row instead of adding
 * another. Each Fill opens its own connection from the saved elmeTiaConnectionString setting.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace MailerPrzypomnien
{
    /// <summary>Zbiór danych modułu przypomnień: lista rozrachunków, cechy i grupy kontrahentów</summary>
    [DesignerCategory("code")]
    public partial class DS_DataSet : DataSet
    {
        /// <summary>Konstruktor - tworzy tabele zbioru</summary>
        public DS_DataSet()
        {
            DataSetName = "DS_DataSet";
            // Column order matters because the adapter builds rows by position, with DniSpoznienia
            // at index 8 between nzf_TerminPlatnosci and naleznosc.
            DodajTabele("zzs_emi_ListaRozrachunkow",
                "nzf_Id", typeof(int), "nzf_IdObiektu", typeof(int), "nzf_IdDokumentAuto", typeof(int),
                "nzf_Data", typeof(DateTime), "nzf_NumerPelny", typeof(string), "adr_Symbol", typeof(string),
                "adr_Nazwa", typeof(string), "nzf_TerminPlatnosci", typeof(DateTime), "DniSpoznienia", typeof(int),
                "naleznosc", typeof(decimal), "kh_EMail", typeof(string), "tel_Numer", typeof(string));
            DodajTabele("sl_CechaKh", "ckh_Id", typeof(int), "ckh_Nazwa", typeof(string));
            DodajTabele("sl_GrupaKh", "grk_Id", typeof(int), "grk_Nazwa", typeof(string));
        }

        /// <summary>Nierozliczone należności kontrahentów</summary>
        public DataTable zzs_emi_ListaRozrachunkow
        {
            get { return Tables["zzs_emi_ListaRozrachunkow"]; }
        }

        /// <summary>Słownik cech kontrahentów</summary>
        public DataTable sl_CechaKh
        {
            get { return Tables["sl_CechaKh"]; }
        }

        /// <summary>Słownik grup kontrahentów</summary>
        public DataTable sl_GrupaKh
        {
            get { return Tables["sl_GrupaKh"]; }
        }

        /// <summary>Dodaje tabelę z kolumnami podanymi parami (nazwa, typ); pierwsza kolumna jest kluczem</summary>
        private void DodajTabele(string vrpNazwa, params object[] vrpKolumny)
        {
            DataTable vrlTabela = Tables.Add(vrpNazwa);

            // Arguments must come in name/type pairs; with an odd count, the last read of i + 1
            // throws IndexOutOfRangeException.
            for (int i = 0; i < vrpKolumny.Length; i += 2)
            {
                vrlTabela.Columns.Add((string)vrpKolumny[i], (Type)vrpKolumny[i + 1]);
            }

            // Keying on the first column lets LoadDataRow find an existing row and overwrite it
            // rather than append a duplicate.
            vrlTabela.PrimaryKey = new DataColumn[] { vrlTabela.Columns[0] };
        }
    }
}

namespace MailerPrzypomnien.DS_DataSetTableAdapters
{
    /// <summary>Wspólna część adapterów: połączenie z bazą firmy i wypełnianie tabeli</summary>
    [DesignerCategory("code")]
    public abstract class AdapterTabeli : Component
    {
        /// <summary>Konstruktor - domyślnie tabela jest czyszczona przed wypełnieniem</summary>
        protected AdapterTabeli()
        {
            ClearBeforeFill = true;
        }

        /// <summary>Określa czy wyczyścić tabelę przed wypełnieniem</summary>
        public bool ClearBeforeFill { get; set; }

        /// <summary>Wykonuje zapytanie i wczytuje wiersze do tabeli (kolumny wyniku po kolei, potem uzupełnione)</summary>
        protected int Wypelnij(DataTable vrpTabela, string vrpZapytanie, params SqlParameter[] vrpParametry)
        {
            int vrlIlosc = 0;

            // The connection string comes from the saved settings, not from
            // Cl_Wspolna.vrsCiagPolaczenia. A database picked in WybierzPodmiot reaches this code
            // only when that call is made with vrpZapisz true.
            using (SqlConnection vrlPolaczenie = new SqlConnection(MailerPrzypomnien.Properties.Settings.Default.elmeTiaConnectionString))
            using (SqlCommand vrlPolecenie = new SqlCommand(vrpZapytanie, vrlPolaczenie))
            {
                vrlPolecenie.Parameters.AddRange(vrpParametry);
                vrlPolaczenie.Open();

                using (SqlDataReader vrlCzytnik = vrlPolecenie.ExecuteReader())
                {
                    // BeginLoadData suspends notifications, index maintenance and constraint
                    // checks until EndLoadData. Clearing happens only after ExecuteReader has
                    // succeeded, so a failing query leaves the old rows in place.
                    vrpTabela.BeginLoadData();

                    // With ClearBeforeFill false, new rows merge into the existing ones by key.
                    if (ClearBeforeFill)
                    {
                        vrpTabela.Clear();
                    }

                    object[] vrlWartosci = new object[vrlCzytnik.FieldCount];

                    while (vrlCzytnik.Read())
                    {
                        vrlCzytnik.GetValues(vrlWartosci);
                        vrpTabela.LoadDataRow(Uzupelnij(vrpTabela, vrlWartosci), true);
                        // This counts rows read from the reader, so it can exceed the table's row
                        // count when several rows share a key.
                        vrlIlosc++;
                    }

                    vrpTabela.EndLoadData();
                }
            }

            return vrlIlosc;
        }

        /// <summary>Zamienia wiersz wyniku na wartości kolumn tabeli</summary>
        protected virtual object[] Uzupelnij(DataTable vrpTabela, object[] vrpWartosci)
        {
            // The default mapping passes the reader values through, so the query's columns must
            // match the table's columns in order.
            return vrpWartosci;
        }

        /// <summary>Parametr int, NULL gdy brak wartości</summary>
        protected static SqlParameter Parametr(string vrpNazwa, int? vrpWartosc)
        {
            SqlParameter vrlParametr = new SqlParameter(vrpNazwa, SqlDbType.Int);
            // A null argument becomes DBNull, which makes the "@X IS NULL" tests in the query skip
            // that filter.
            vrlParametr.Value = vrpWartosc.HasValue ? (object)vrpWartosc.Value : DBNull.Value;
            return vrlParametr;
        }
    }

    /// <summary>Adapter listy nierozliczonych należności</summary>
    public class zzs_emi_ListaRozrachunkowTableAdapter : AdapterTabeli
    {
        /// <summary>
        /// Returns 11 columns. The inner joins keep only contractors with a matching address row,
        /// and the LEFT JOIN leaves tel_Numer null where no phone row matches. If the joins yield
        /// several rows for one nzf_Id, the primary key keeps the last one loaded.
        /// </summary>
        private const string vrcZapytanie =
            "SELECT f.nzf_Id, f.nzf_IdObiektu, f.nzf_IdDokumentAuto, f.nzf_Data, f.nzf_NumerPelny, a.adr_Symbol, a.adr_Nazwa, " +
            "f.nzf_TerminPlatnosci, f.nzf_WartoscDoZaplaty AS naleznosc, k.kh_EMail, t.tel_Numer FROM nz__Finanse f " +
            "JOIN kh__Kontrahent k ON k.kh_Id = f.nzf_IdObiektu " +
            "JOIN adr__Ewid a ON a.adr_IdObiektu = k.kh_Id AND a.adr_TypAdresu = 1 " +
            "LEFT JOIN tel__Ewid t ON t.tel_IdObiektu = k.kh_Id AND t.tel_Podstawowy = 1 " +
            "WHERE f.nzf_Typ = 39 AND f.nzf_Status = 1 AND (@IdGrupy IS NULL OR k.kh_IdGrupa = @IdGrupy) " +
            "AND (@IdCechy IS NULL OR EXISTS (SELECT 1 FROM kh_CechaKh c WHERE c.ck_IdKhnt = k.kh_Id AND c.ck_IdCecha = @IdCechy)) " +
            "ORDER BY a.adr_Symbol, f.nzf_TerminPlatnosci";

        /// <summary>Wypełnia tabelę należnościami kontrahentów z grupy i cechy (null - wszystkie)</summary>
        public virtual int Fill(DataTable vrpTabela, int? vrpIdGrupy, int? vrpIdCechy)
        {
            return Wypelnij(vrpTabela, vrcZapytanie, Parametr("@IdGrupy", vrpIdGrupy), Parametr("@IdCechy", vrpIdCechy));
        }

        /// <summary>Wstawia liczbę dni spóźnienia (od terminu płatności do dziś, 0 gdy termin nie minął)</summary>
        protected override object[] Uzupelnij(DataTable vrpTabela, object[] vrpWartosci)
        {
            // Builds the 12-column row. Reader values 0–7 keep their places, 8–10 shift to 9–11,
            // and slot 8 gets the days late. Example: a due date 10 days before today gives 10. A
            // due date of tomorrow gives -1, which is raised to 0. A DBNull due date is not a
            // DateTime, so it also gives 0.
            object[] vrlWiersz = new object[12];
            Array.Copy(vrpWartosci, vrlWiersz, 8);
            Array.Copy(vrpWartosci, 8, vrlWiersz, 9, 3);
            vrlWiersz[8] = vrpWartosci[7] is DateTime
                ? Math.Max(0, (DateTime.Today - ((DateTime)vrpWartosci[7]).Date).Days)
                : 0;
            return vrlWiersz;
        }
    }

    /// <summary>Adapter słownika cech kontrahentów</summary>
    public class sl_CechaKhTableAdapter : AdapterTabeli
    {
        /// <summary>Wypełnia tabelę cechami kontrahentów</summary>
        public virtual int Fill(DataTable vrpTabela)
        {
            return Wypelnij(vrpTabela, "SELECT ckh_Id, ckh_Nazwa FROM sl_CechaKh ORDER BY ckh_Nazwa");
        }
    }

    /// <summary>Adapter słownika grup kontrahentów</summary>
    public class sl_GrupaKhTableAdapter : AdapterTabeli
    {
        /// <summary>Wypełnia tabelę grupami kontrahentów</summary>
        public virtual int Fill(DataTable vrpTabela)
        {
            return Wypelnij(vrpTabela, "SELECT grk_Id, grk_Nazwa FROM sl_GrupaKh ORDER BY grk_Nazwa");
        }
    }

    /// <summary>Adapter zapytań pojedynczych</summary>
    [DesignerCategory("code")]
    public class QueriesTableAdapter : Component
    {
    }
}
