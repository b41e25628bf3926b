/*
 * Builds HTTP request URLs for two SMS gateway services by filling placeholders in template
 * strings, sends each one as a POST with no body, and reads the whole reply as text. The
 * credentials and sender given to the constructor are kept in fields and reused by every call.
 * Wyslij cleans the number with KonwertujNumer, strips Polish diacritics, limits the text to 160
 * characters and percent-encodes values with URLEncode. It then turns error codes in the reply
 * into exceptions, or stores the message id in IdWiadomosci for a later SprawdzStatus call.
 * SprawdzKonto and SprawdzStatus show errors in a message box instead of throwing them.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace elmeTia.SMS
{
    /// <summary>
    /// Holds one account's settings; each public method builds and sends its own request, so the
    /// only state carried between calls is the last message id.
    /// </summary>
    class SMS
    {
        private string login;
        private string haslo;
        private bool zatwierdzony;
        private string nadawca;

        /// <summary>
        /// Identyfikator ostatnio wysłanej wiadomości
        /// </summary>
        public string IdWiadomosci { get; private set; }

        /// <summary>
        /// Konstruktor klasy SMS
        /// </summary>
        /// <param name="login">login użytkownika SMSAPI</param>
        /// <param name="haslo">hasło użytkownika SMSAPI</param>
        /// <param name="zatwierdzony">określa wymaganie zatwierdzenia wiadomości</param>
        /// <param name="nadawca">określa nadawcę wiadomości</param>
        public SMS(string login, string haslo, bool zatwierdzony, string nadawca)
        {
            // Values are stored as given with no checks; Wyslij adds a sender parameter whenever
            // nadawca is not an empty string.
            this.login = login;
            this.haslo = haslo;
            this.zatwierdzony = zatwierdzony;
            this.nadawca = nadawca;
        }

        /// <summary>
        /// Sprawdza stan konta
        /// </summary>
        public string SprawdzKonto()
        {
            // link pod API smsapi.pl
            string szablon_url = "http://api.smsapi.pl/send.do?username=uzytkownik&password=haslo&points=1";
            // uzupełnij nazwę użytkownika oraz zaszyfrowane haslo MD5
            szablon_url = szablon_url.Replace("uzytkownik", login);
            // The password is sent as the 32-character lowercase hex MD5 digest from Hasz, while
            // the login goes in as plain text with no URL encoding.
            szablon_url = szablon_url.Replace("haslo", Hasz(haslo));
            // ciąg przechowujący wynik
            string kod_html = "";

            // A network error, or an HTTP error status that GetResponse throws as a WebException,
            // is shown in a message box and the method returns an empty string.
            try
            {
                // All parameters travel in the query string. HTTP 1.0 with KeepAlive off closes
                // the connection after the one response.
                HttpWebRequest zadanie = (HttpWebRequest)HttpWebRequest.Create(szablon_url);
                zadanie.Method = "POST";
                zadanie.KeepAlive = false;
                zadanie.ProtocolVersion = HttpVersion.Version10;
                zadanie.ContentType = "application/x-www-form-urlencoded";

                HttpWebResponse odp = (HttpWebResponse)zadanie.GetResponse();
                Stream strm = odp.GetResponseStream();
                // The reply is decoded as code page 1250 and read in 256-character chunks until
                // Read returns 0, so replies of any length are collected whole.
                StreamReader strmRead = new StreamReader(strm, Encoding.GetEncoding(1250));
                Char[] strmBuffer = new Char[256];
                int rozmiarCiagu = strmRead.Read(strmBuffer, 0, 256);
                StringBuilder SB = new StringBuilder();

                while (rozmiarCiagu > 0)
                {
                    SB.Append(strmBuffer, 0, rozmiarCiagu);
                    rozmiarCiagu = strmRead.Read(strmBuffer, 0, 256);
                }
                kod_html = SB.ToString();

                strmRead.Close();
                odp.Close();
            }
            catch (Exception exept)
            {
                MessageBox.Show(exept.Message);
            }
            return kod_html;
        }

        /// <summary>
        /// Wysyła wiadomość SMS
        /// </summary>
        /// <param name="wiadomosc">Treść wiadomości</param>
        /// <param name="numer">Numer telefonu odbiorcy</param>
        /// <param name="express">Określa, czy wysyłać jako express</param>
        /// <returns>false, jeśli numer odbiorcy jest nieprawidłowy</returns>
        public bool Wyslij(string wiadomosc, string numer, bool express)
        {
            // link pod API statsms.net
            string szablon_url = "http://api.statsms.net/send.php?user=#uzytkownik#&pass=#haslo#&type=sms&number=#numerdo#&text=#wiadomosc##rodzaj#";
            // uzupełnij nazwę użytkownika oraz zakodowane hasło
            szablon_url = szablon_url.Replace("#uzytkownik#", URLEncode(login));
            // Both credentials are percent-encoded character by character, so characters such as &
            // or = stay inside their parameter values.
            szablon_url = szablon_url.Replace("#haslo#", URLEncode(haslo));
            // sprawdź numer odbiorcy
            string nr = KonwertujNumer(numer);
            // jeżeli numer prawidłowy
            if (nr.Length > 0) { szablon_url = szablon_url.Replace("#numerdo#", nr); }
            else { return false; }
            // The template always contains #rodzaj#, so the placeholder becomes either &express=1
            // or nothing; left in place it would be sent as literal text.
            if (express)
            {
                // czy zaznaczana wysyłka express
                if (szablon_url.Contains("#rodzaj#")) { szablon_url = szablon_url.Replace("#rodzaj#", "&express=1"); }
            }
            else
            {
                // czy nie zaznaczana wysyłka express, wyczyść wzorzec
                if (szablon_url.Contains("#rodzaj#")) { szablon_url = szablon_url.Replace("#rodzaj#", ""); }
            }
            // podmień zestaw polskich znaków
            wiadomosc = wiadomosc.Replace("ą", "a").Replace("ć", "c").Replace("ę", "e").Replace("ń", "n").Replace("ł", "l")
                .Replace("ó", "o").Replace("ś", "s").Replace("ż", "z").Replace("ź", "z")
                .Replace("Ą", "A").Replace("Ć", "C").Replace("Ę", "E").Replace("Ń", "N").Replace("Ł", "L")
                .Replace("Ó", "O").Replace("Ś", "S").Replace("Ż", "Z").Replace("Ź", "Z");
            // The limit counts characters after diacritic replacement. A 200-character text is cut
            // to its first 160 and the rest is dropped without notice.
            if (wiadomosc.Length > 160)
            {
                szablon_url = szablon_url.Replace("#wiadomosc#", URLEncode(wiadomosc.Substring(0, 160)));
            }
            else { szablon_url = szablon_url.Replace("#wiadomosc#", URLEncode(wiadomosc)); }
            if (nadawca != "")
            {
                szablon_url = szablon_url + "&from=#nadawca#";
                szablon_url = szablon_url.Replace("#nadawca#", URLEncode(nadawca));
            }

            // Unlike the other request methods, network and HTTP errors here are not caught and
            // reach the caller.
            HttpWebRequest zadanie = (HttpWebRequest)HttpWebRequest.Create(szablon_url);
            zadanie.Method = "POST";
            zadanie.KeepAlive = false;
            zadanie.ProtocolVersion = HttpVersion.Version10;
            zadanie.ContentType = "application/x-www-form-urlencoded";

            HttpWebResponse odp = (HttpWebResponse)zadanie.GetResponse();
            Stream strm = odp.GetResponseStream();
            StreamReader strmRead = new StreamReader(strm, Encoding.GetEncoding(1250));
            Char[] strmBuffer = new Char[256];
            int rozmiarCiagu = strmRead.Read(strmBuffer, 0, 256);
            StringBuilder SB = new StringBuilder();

            while (rozmiarCiagu > 0)
            {
                SB.Append(strmBuffer, 0, rozmiarCiagu);
                rozmiarCiagu = strmRead.Read(strmBuffer, 0, 256);
            }

            strmRead.Close();
            odp.Close();

            // An empty reply skips parsing, so the method returns true and IdWiadomosci keeps its
            // previous value.
            if (SB.Length > 0)
            {
                // Characters 8 to 10 of the trimmed reply are read as a status code, and the first
                // listed code that matches throws an exception with a Polish message. A trimmed
                // reply shorter than 11 characters makes Substring throw
                // ArgumentOutOfRangeException. Otherwise the id is taken from characters 17 to 48
                // of the untrimmed reply, which needs at least 49 characters.
                if (SB.ToString().Trim().Substring(8, 3).Contains("001")) { throw new Exception("Brak autoryzacji, błędny login lub hasło"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("000")) { throw new Exception("Brak połączenia z smsc"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("001")) { throw new Exception("Brak autoryzacji, błędny login lub hasło"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("103")) { throw new Exception("Brak pola text w wiadomości lub pole text niepełne (wap push)"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("104")) { throw new Exception("Błędnie wypełnione lub brak pola nadawcy"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("105")) { throw new Exception("Pole text jest za długie"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("106")) { throw new Exception("Błędny lub brak pola numer"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("107")) { throw new Exception("Błędny parametr type"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("110")) { throw new Exception("Typ wiadomości nie obsługiwany"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("113")) { throw new Exception("Pole text jest za długie"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("201")) { throw new Exception("Błąd systemu, natychmiastowy kontakt z administratorem systemu"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("202")) { throw new Exception("Brak środków na koncie"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("204")) { throw new Exception("Konto nieaktywne"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("205")) { throw new Exception("Sieć docelowa zablokowana"); }
                else if (SB.ToString().Trim().Substring(8, 3).Contains("301")) { throw new Exception("Brak lub błędny identyfikator wiadomości"); }
                else { IdWiadomosci = SB.ToString().Substring(17, 32).Trim(); }
            }
            // true only means that the number passed KonwertujNumer and no listed code was found;
            // an invalid number returns false before any request is sent.
            return true;
        }

        /// <summary>
        /// Sprawdzenie statusu wysłanego SMS
        /// </summary>
        /// <param name="smsId">Identyfikator wiadomości SMS</param>
        public string SprawdzStatus(string smsId)
        {
            // link pod API statsms.net
            string szablon_url = "http://api.statsms.net/msg_status.php?sms_id=#smsID#";
            // uzupełnij id wiadomości
            szablon_url = szablon_url.Replace("#smsID#", smsId);
            // The id is inserted without encoding, and this query sends no credentials.
            string kod_html = "";

            try
            {
                HttpWebRequest zadanie = (HttpWebRequest)HttpWebRequest.Create(szablon_url);
                zadanie.Method = "POST";
                zadanie.KeepAlive = false;
                zadanie.ProtocolVersion = HttpVersion.Version10;
                zadanie.ContentType = "application/x-www-form-urlencoded";

                HttpWebResponse odp = (HttpWebResponse)zadanie.GetResponse();
                Stream strm = odp.GetResponseStream();
                StreamReader strmRead = new StreamReader(strm, Encoding.GetEncoding(1250));
                Char[] strmBuffer = new Char[256];
                int rozmiarCiagu = strmRead.Read(strmBuffer, 0, 256);
                StringBuilder SB = new StringBuilder();

                while (rozmiarCiagu > 0)
                {
                    SB.Append(strmBuffer, 0, rozmiarCiagu);
                    rozmiarCiagu = strmRead.Read(strmBuffer, 0, 256);
                }
                kod_html = SB.ToString();

                strmRead.Close();
                odp.Close();
            }
            catch (Exception exept)
            {
                // The error is shown with a prefix and the method returns an empty string, because
                // kod_html is only assigned after the whole reply has been read.
                MessageBox.Show("Błąd: " + exept.Message);
            }
            return kod_html;
        }

        /// <summary>
        /// Szyfruj hasło
        /// </summary>
        private string Hasz(string dane)
        {
            // The bytes come from Encoding.Default, so the digest of a non-ASCII password depends
            // on the machine's default code page. Each of the 16 hash bytes becomes two lowercase
            // hex digits, which gives 32 characters.
            System.Security.Cryptography.MD5 mdg = System.Security.Cryptography.MD5.Create();
            byte[] hasz = mdg.ComputeHash(System.Text.Encoding.Default.GetBytes(dane));
            StringBuilder SB = new StringBuilder();
            for (int i = 0; i < hasz.Length; i++)
                SB.AppendFormat("{0:x2}", hasz[i]);
            return SB.ToString();
        }

        /// <summary>
        /// Konwersja numeru telefonu
        /// </summary>
        /// <param name="numer">Numer telefonu</param>
        public string KonwertujNumer(string numer)
        {
            // usuń niewymagane znaki
            string nownr = numer.Replace(" ", "").Replace("-", "").Replace("+", "").Replace("(", "").Replace(")", "")
                .Replace("\\", "").Replace("/", "");
            // Only separators are removed and only the length is checked, not the digits. For
            // example, "600 123-456" becomes "600123456", which has 9 characters and so becomes
            // "48600123456". "+48 600 123 456" is already 11 characters and is kept as it is.
            // "12345", or any result of 10 characters, becomes empty, and Wyslij treats that as
            // invalid. Results longer than 11 pass through unchanged.
            if (nownr.Length == 9)
            {
                // jeśli numer 9-cyfrowy, dodaj kod domyślnego kraju (Polska = 48)
                nownr = "48" + nownr;
            }
            // jeżeli podano niepełny numer (<11), wyczyść go
            else if (nownr.Length < 11) { nownr = ""; }
            return nownr;
        }

        /// <summary>
        /// Kodowanie zwrotne URL
        /// </summary>
        public string URLEncode(string vrpS)
        {
            // Every character is encoded, even letters and digits, so "ab" becomes "%61%62". x2
            // only sets a minimum width, so a code above 255 gives three or more hex digits.
            // Wyslij replaces the Polish letters in the message before encoding it.
            string sNew = "";
            foreach (char _char in vrpS)
            {
                sNew += "%" + string.Format("{0:x2}", (int)_char);
            }
            return sNew;
        }
    }
}
