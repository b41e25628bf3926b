/*
 * Tests sending from the Wezwania and Reklama modules. Each test opens Glowna, clicks a module,
 * presses a bottom-bar button by caption and waits for two message boxes: the confirmation, then
 * the summary. Results are checked against the mail files and the SMS log files under the Stuby
 * folder. Only log lines added after the test began are counted.
 */
using System.IO;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using NUnit.Framework;
using Ustawienia = MailerPrzypomnien.Properties.Settings;

namespace Tests
{
    class WysylanieTests : Baza
    {
        static readonly string Sms = Path.Combine(Stuby, "sms");

        Glowna Otworz(string vrpModul)
        {
            Glowna vrlOkno = new Glowna();
            vrlOkno.Show();
            // Clicking the nav item loads the module and merges its buttons into the bottom bar.
            Pole<NavBarItem>(vrlOkno, vrpModul).PerformClick();
            return vrlOkno;
        }

        static void Wyslij(Glowna vrpOkno, string vrpPrzycisk)
        {
            Bar vrlPasek = Pole<Bar>(vrpOkno, "frmToolBoxBottom");
            vrlPasek.ItemLinks.Single(l => l.Item.Caption == vrpPrzycisk).Item.PerformClick();
            // Okna answers the confirmation with its leftmost button; the sending then continues
            // while Czekaj pumps messages until the summary appears.
            Okna.Czekaj(() => Okna.Komunikaty.Count == 2);
        }

        [Test]
        public void WezwaniaEmailJedenNaKontrahentaZDokumentami()
        {
            WyczyscPoczte();
            Wyslij(Otworz("navBarItemWezwania"), "Wyślij wezwania e-mail");

            // Three contractors are selected, but only 2 mails go out because BEZMAIL has no
            // address.
            StringAssert.StartsWith("Wysłać wezwania do zaznaczonych kontrahentów (3)", Okna.Komunikaty[0]);
            StringAssert.Contains("Wysłano wiadomości: 2", Okna.Komunikaty[1]);
            StringAssert.Contains("BEZMAIL: brak adresu e-mail", Okna.Komunikaty[1]);
            string[] vrlPoczta = Poczta();
            Assert.AreEqual(2, vrlPoczta.Length);
            string vrlAbc = vrlPoczta.Single(m => m.Contains("To: abc@example.com"));
            // An encoded-word subject.
            StringAssert.Contains("Subject: =?", vrlAbc);
            StringAssert.Contains(Ustawienia.Default.WezwanieTresc + "<br>FS ", vrlAbc);
            // One mail per contractor: ABC's mail lists both of its FS documents, so splitting
            // gives 3 parts.
            Assert.AreEqual(2, vrlAbc.Split(new[] { "<br>FS " }, System.StringSplitOptions.None).Length - 1);
            StringAssert.Contains("dni spóźnienia: 30", vrlAbc);
        }

        [Test]
        public void ReklamaEmailPodstawiaSymbolINazweKontrahenta()
        {
            WyczyscPoczte();
            // Changed in memory only; the next SetUp resets it.
            Ustawienia.Default.ReklamaTresc = "Dla {KONTRAHENT_NAZWA} [{KONTRAHENT_SYMBOL}]";
            Wyslij(Otworz("navBarItemReklama"), "Wyślij reklamę e-mail");

            string vrlKowal = Poczta().Single(m => m.Contains("To: kowal@example.com"));
            // TrimEnd removes trailing line breaks after the body.
            StringAssert.EndsWith("Dla Kowalski Jan [KOWAL]", vrlKowal.TrimEnd());
        }

        [Test]
        public void SmsDoKazdegoKontrahentaBlednyNumerWLogu()
        {
            Ustawienia.Default.SmsLogin = "elmetia";
            Ustawienia.Default.SmsHaslo = "bramka";
            Ustawienia.Default.SmsTresc = "Prosimy o wpłatę";
            string vrlPlik = Path.Combine(Sms, "wyslane.jsonl");
            // The log keeps lines from earlier runs, so only lines after this count are checked.
            int vrlPrzed = File.Exists(vrlPlik) ? File.ReadAllLines(vrlPlik).Length : 0;
            Wyslij(Otworz("navBarItemWezwania"), "Wyślij SMS");

            StringAssert.Contains("Wysłano wiadomości: 2", Okna.Komunikaty[1]);
            StringAssert.Contains("BEZMAIL: błędny numer telefonu 12345", Okna.Komunikaty[1]);
            string[] vrlNowe = File.ReadAllLines(vrlPlik).Skip(vrlPrzed).ToArray();
            Assert.AreEqual(2, vrlNowe.Length);
            // The number is logged with the 48 prefix.
            StringAssert.Contains("\"48601234567\"", vrlNowe[0]);
            // Polish letters are replaced: "wpłatę" becomes "wplate".
            StringAssert.Contains("Prosimy o wplate", vrlNowe[0]);
        }

        [Test]
        public void SmsZlymKontemTrafiaDoLogu()
        {
            // A wrong login leaves the password from the previous test's settings; the gateway's
            // refusal shows in the summary for each contractor.
            Ustawienia.Default.SmsLogin = "inny";
            Wyslij(Otworz("navBarItemWezwania"), "Wyślij SMS");
            StringAssert.Contains("ABC: Brak autoryzacji, błędny login lub hasło", Okna.Komunikaty[1]);
        }

        [Test]
        public void SprawdzenieKontaIStatusuDochodziDoBramki()
        {
            string vrlLog = Path.Combine(Sms, "zadania.log");
            int vrlPrzed = File.ReadAllLines(vrlLog).Length;
            elmeTia.SMS.SMS vrlSms = new elmeTia.SMS.SMS("elmetia", "bramka", false, "");
            StringAssert.StartsWith("Points: ", vrlSms.SprawdzKonto());
            // The third argument true shows up as express=1 in the second log line.
            Assert.IsTrue(vrlSms.Wyslij("Ekspres", "601234567", true));
            StringAssert.EndsWith(vrlSms.IdWiadomosci + " DELIVERED", vrlSms.SprawdzStatus(vrlSms.IdWiadomosci));

            string[] vrlNowe = File.ReadAllLines(vrlLog).Skip(vrlPrzed).ToArray();
            // One log line per call, in call order: account check, send, status.
            Assert.AreEqual(3, vrlNowe.Length);
            // The password is expected as lowercase hex MD5 of its Encoding.Default bytes.
            string vrlMd5 = string.Concat(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes("bramka")).Select(b => b.ToString("x2")));
            StringAssert.Contains("/send.do?username=elmetia&password=" + vrlMd5, vrlNowe[0]);
            StringAssert.Contains("&express=1", vrlNowe[1]);
            StringAssert.Contains("/msg_status.php?sms_id=" + vrlSms.IdWiadomosci, vrlNowe[2]);
            // Calling the SMS class directly shows no message boxes.
            CollectionAssert.IsEmpty(Okna.Komunikaty);
        }
    }
}
