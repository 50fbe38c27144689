using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Licencja programu: plik podpisany przez producenta (RSA, SHA256) i sprawdzany jego kluczem publicznym.
    /// Plik (UTF-8) ma wiersze: nazwa programu, nazwa firmy, NIP, podpis (Base64) trzech pierwszych wierszy
    /// złączonych znakiem nowego wiersza.
    /// </summary>
    public class Cl_Licencja3
    {
        private const string vrcKluczPubliczny = "<RSAKeyValue><Modulus>6NrBJhhlEKq3CsR8OFYhpB3EsUiZobyi5DV3xDKKQ+L8IPTiIyIDb3W+8SGBBglnUFR84oCvrUuQT1eq2ea3NkY2xSdqpfH/Ezt9+VqJ8W0A6DFOGfyna/x93XfFHjViKK0rD7qIdkMDUvnB4AnSe4orSmK7x4nucmmX20Hccuumi8H0gvOVHcxSiEaAVjrJc6kPbHvwlp1rSkZKZg6PTLoLtc9+X3DfO6GmRTLJR/V8Ac42OSo3pESs07acDvTqJ50rI4vT+JEA2DKgfcuk7OBNlaGhzARxTPSOy7fBdGNXtWDQVSfM+qiM2a8ofHiI4ejl1hw0LQ+p6+AE1k5+wQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"; // klucz publiczny producenta

        private static readonly string[] vrcKomunikaty = { "",
            "Brak pliku licencji programu.",
            "Plik licencji dotyczy innego programu.",
            "Plik licencji jest nieprawidłowy (błędny podpis)." };

        private string vrcProgramNazwa; // nazwa programu w licencji

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="vrpProgramNazwa">Nazwa programu, dla którego wystawiono licencję.</param>
        public Cl_Licencja3(string vrpProgramNazwa)
        {
            vrcProgramNazwa = vrpProgramNazwa;
            NazwaFirmy = "";
            NIP = "";
            PlikLicencji = Path.Combine(Cl_Wspolna.SciezkaPobierz(), vrpProgramNazwa + ".lic"); // plik w folderze programu
        }

        /// <summary>
        /// Nazwa firmy z licencji (po poprawnej weryfikacji).
        /// </summary>
        public string NazwaFirmy { get; private set; }

        /// <summary>
        /// NIP z licencji (po poprawnej weryfikacji).
        /// </summary>
        public string NIP { get; private set; }

        /// <summary>
        /// Plik licencji sprawdzany przez Weryfikacja.
        /// </summary>
        internal string PlikLicencji { get; set; }

        /// <summary>
        /// Sprawdza licencję; przy odmowie podaje powód i otwiera okno wyboru bazy lub wczytania licencji.
        /// </summary>
        /// <returns>0 - licencja poprawna, 1 - brak pliku, 2 - licencja innego programu, 3 - błędny podpis.</returns>
        public int Weryfikacja()
        {
            int vrlWynik = Sprawdz();
            if (vrlWynik != 0)
            {
                Cl_Wspolna.Ostrzezenie(vrcKomunikaty[vrlWynik]);
                Cl_Wspolna.WczytajPodmiotLicencje();
            }
            return vrlWynik;
        }

        private int Sprawdz()
        {
            if (!File.Exists(PlikLicencji))
                return 1;
            string[] vrlWiersze = File.ReadAllText(PlikLicencji, Encoding.UTF8).Replace("\r", "").Split('\n');
            if (vrlWiersze[0] != vrcProgramNazwa)
                return 2;
            if (vrlWiersze.Length < 4)
                return 3;
            try
            {
                using (RSACryptoServiceProvider vrlRsa = new RSACryptoServiceProvider())
                {
                    vrlRsa.FromXmlString(vrcKluczPubliczny);
                    if (!vrlRsa.VerifyData(Encoding.UTF8.GetBytes(string.Join("\n", vrlWiersze, 0, 3)), "SHA256", Convert.FromBase64String(vrlWiersze[3])))
                        return 3;
                }
            }
            catch (FormatException) // podpis nie jest w Base64
            {
                return 3;
            }
            NazwaFirmy = vrlWiersze[1];
            NIP = vrlWiersze[2];
            return 0;
        }

        /// <summary>
        /// Wczytuje wybrany przez użytkownika plik licencji w miejsce sprawdzane przez Weryfikacja.
        /// </summary>
        /// <param name="vrpStart">true przy starcie programu: użytkownik dostaje potwierdzenie wczytania pliku.</param>
        /// <param name="vrpRestart">Określa, czy po wczytaniu pliku program jest uruchamiany ponownie.</param>
        public void ZmienPlikLicencji(bool vrpStart, bool vrpRestart)
        {
            using (OpenFileDialog vrlDialog = new OpenFileDialog())
            {
                vrlDialog.Filter = "Pliki licencji (*.lic)|*.lic|Wszystkie pliki (*.*)|*.*";
                if (vrlDialog.ShowDialog() != DialogResult.OK)
                    return;
                File.Copy(vrlDialog.FileName, PlikLicencji, true);
            }
            if (vrpStart)
                Cl_Wspolna.Komunikat("Plik licencji został wczytany.");
            if (vrpRestart)
                Cl_Wspolna.RestartProgramu();
        }
    }
}
