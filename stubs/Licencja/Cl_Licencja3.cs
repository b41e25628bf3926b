// Stand-in for the licence library: there is no licence key here, so the verification always
// refuses and no firm data is given.
namespace elmeTia
{
    public class Cl_Licencja3
    {
        public Cl_Licencja3(string vrpProgram)
        {
            Program = vrpProgram;
        }

        public string Program { get; private set; }

        public string NazwaFirmy { get { return ""; } }

        public string NIP { get { return ""; } }

        /// <summary>Wynik weryfikacji: 0 oznacza ważną licencję; tu zawsze 1 (brak licencji).</summary>
        public int Weryfikacja()
        {
            return 1;
        }
    }
}
