// Stand-in for the InsERT library's Dodatki object (password coding of the accounting system's
// users), written for this program's tests and tries: the coded form is the upper-case hex MD5 of
// the password's UTF-8 bytes.
using System;
using System.Security.Cryptography;
using System.Text;

namespace InsERT
{
    public interface Dodatki
    {
        string Szyfruj(string vrpHaslo);
        bool SzyfrySaRowne(string vrpSzyfr1, string vrpSzyfr2);
    }

    public class DodatkiClass : Dodatki
    {
        public string Szyfruj(string vrpHaslo)
        {
            using (MD5 vrlMd5 = MD5.Create())
            {
                return BitConverter.ToString(vrlMd5.ComputeHash(Encoding.UTF8.GetBytes(vrpHaslo))).Replace("-", "");
            }
        }

        public bool SzyfrySaRowne(string vrpSzyfr1, string vrpSzyfr2)
        {
            return string.Equals((vrpSzyfr1 ?? "").Trim(), (vrpSzyfr2 ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
