/*
 * Tests the program's mail and FTP clients against real local SMTP and FTP servers that a shell
 * script starts before the first test. Mail tests send a message with a unique subject and then
 * look for it by that subject among the files the SMTP server wrote. FTP tests usually prepare or
 * inspect files directly in the server's directory and drive the client against them, or the other
 * way round. Every test builds its names from new GUIDs, so files and messages left by earlier
 * runs cannot match.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using elmeTia;
using Xunit;

namespace FakturyZbiorcze.Tests
{
    /// <summary>
    /// xUnit builds one SerweryPocztyFtp before the first test of the "MailFtp" collection and
    /// shares it with MailTesty and FtpTesty. Tests in this collection run one after another, never
    /// in parallel with each other.
    /// </summary>
    [CollectionDefinition("MailFtp")]
    public class MailFtpKolekcja : ICollectionFixture<SerweryPocztyFtp> { }

    /// <summary>
    /// Serwery z tests/serwery (skrypt jest idempotentny, więc wywołanie go tutaj nic nie psuje, gdy
    /// serwery już działają): SMTP 127.0.0.1:25 i 127.0.0.2:25 zapisujące pocztę w Maildir
    /// /tmp/fz-serwery/poczta1 i poczta2, FTP 127.0.0.1:2121 (test / test123) na /tmp/fz-serwery/ftp.
    /// </summary>
    public class SerweryPocztyFtp
    {
        public const string Katalog = "/tmp/fz-serwery";
        public const string FtpHost = "127.0.0.1:2121";
        public static readonly string FtpKatalog = Path.Combine(Katalog, "ftp");

        /// <summary>
        /// Walks up from the test binary's directory until it finds tests/serwery, so the tests
        /// must run from inside the repository; past the root, GetDirectoryName returns null and
        /// Path.Combine throws.
        /// </summary>
        public SerweryPocztyFtp()
        {
            string vrlRepo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(vrlRepo, "tests", "serwery")))
                vrlRepo = Path.GetDirectoryName(vrlRepo);
            // The script path is quoted so that a path with spaces reaches bash as one argument. A
            // non-zero exit code fails the fixture, and with it every test in the collection.
            ProcessStartInfo vrlStart = new ProcessStartInfo("bash", "\"" + Path.Combine(vrlRepo, "tests", "serwery") + "\"");
            vrlStart.UseShellExecute = false;
            using (Process vrlProces = Process.Start(vrlStart))
            {
                vrlProces.WaitForExit();
                Assert.Equal(0, vrlProces.ExitCode);
            }
        }

        /// <summary>Treść wiadomości o danym temacie, odebranej przez serwer SMTP nr vrpSerwer.</summary>
        public static string Odebrana(int vrpSerwer, string vrpTemat)
        {
            // Reads every message file in the Maildir "new" folder. SingleOrDefault gives null
            // when no message has the subject and throws when more than one does, so unique
            // subjects are needed. The trailing "\n" stops a subject from matching a longer one
            // that starts with it.
            string vrlNowe = Path.Combine(Katalog, "poczta" + vrpSerwer, "new");
            return Directory.GetFiles(vrlNowe).Select(File.ReadAllText)
                .SingleOrDefault(t => t.Contains("Subject: " + vrpTemat + "\n"));
        }
    }

    [Collection("MailFtp")]
    public class MailTesty
    {
        /// <summary>
        /// The sender address and display name given here are what the tests later expect to see in
        /// the From header.
        /// </summary>
        private static Cl_MailKlient Klient(string vrpSerwer)
        {
            return new Cl_MailKlient(vrpSerwer, "test", "test123", "biuro@firma.pl", "Biuro Firmy");
        }

        [Fact]
        public void MailHtmlZKopiaIZalacznikiemDocieraZCzesciami()
        {
            string vrlTemat = "Faktura " + Guid.NewGuid().ToString("N");
            // The attachment is deleted in the finally block right after Wyslij, so the assertions
            // below pass only if Wyslij has read the file before it returns.
            string vrlZalacznik = Path.Combine(Path.GetTempPath(), "faktura-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(vrlZalacznik, "ZALACZNIK-123");
            try
            {
                Klient("127.0.0.1").Wyslij("klient@odbiorca.pl", "kopia@odbiorca.pl", vrlTemat,
                    "<html><body><b>Zażółć</b></body></html>", new string[] { vrlZalacznik });
            }
            finally { File.Delete(vrlZalacznik); }

            string vrlMail = SerweryPocztyFtp.Odebrana(1, vrlTemat);
            Assert.NotNull(vrlMail);
            // Both the To and the Cc address must appear among the recipients the server recorded,
            // in that order.
            Assert.Contains("X-RcptTo: klient@odbiorca.pl, kopia@odbiorca.pl\n", vrlMail);
            Assert.Contains("Cc: kopia@odbiorca.pl\n", vrlMail);
            Assert.Contains("From: \"Biuro Firmy\" <biuro@firma.pl>", vrlMail);
            // Części: zawiadomienie tekstowe, treść HTML (UTF-8, quoted-printable) i załącznik (base64).
            // Mono bez treści w MailMessage.Body pomija nagłówek multipart/alternative przy załącznikach.
            Assert.Contains("content-type: text/plain; charset=utf-8", vrlMail);
            // These byte sequences are the quoted-printable UTF-8 form of the Polish text that was
            // sent, so they fail if the body goes out in another charset or transfer encoding.
            Assert.Contains("klient pocztowy nie obs=C5=82uguje formatu HTML", vrlMail);
            Assert.Contains("content-type: text/html; charset=utf-8", vrlMail);
            Assert.Contains("<b>Za=C5=BC=C3=B3=C5=82=C4=87</b>", vrlMail);
            Assert.Contains("filename=" + Path.GetFileName(vrlZalacznik), vrlMail);
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("ZALACZNIK-123")), vrlMail);
        }

        [Fact]
        public void MailTekstowyIZmianaSerwera()
        {
            Cl_MailKlient vrlKlient = Klient("127.0.0.1");
            vrlKlient.FormatHTML = false;
            string vrlTemat = "Tekst " + Guid.NewGuid().ToString("N");
            // The Cc array holds only an empty string, and the recipient list at the next check
            // shows that such an entry adds no recipient.
            vrlKlient.Wyslij(new string[] { "a@odbiorca.pl", "b@odbiorca.pl" }, new string[] { "" }, vrlTemat, "TRESC-TEKST Zażółć");
            string vrlMail = SerweryPocztyFtp.Odebrana(1, vrlTemat);
            Assert.NotNull(vrlMail);
            Assert.Contains("X-RcptTo: a@odbiorca.pl, b@odbiorca.pl\n", vrlMail);
            Assert.Contains("text/plain; charset=iso-8859-2", vrlMail);
            Assert.DoesNotContain("text/html", vrlMail);
            // In the plain-text format the same Polish word is encoded in ISO-8859-2, so its bytes
            // differ from the UTF-8 ones checked in the HTML test.
            Assert.Contains("TRESC-TEKST Za=BF=F3=B3=E6", vrlMail);

            // Po zmianie serwera poczta idzie do drugiego serwera, a nie do pierwszego.
            vrlKlient.SMTPSerwerZmien("127.0.0.2", "inny", "haslo2");
            vrlTemat = "Zmiana " + Guid.NewGuid().ToString("N");
            vrlKlient.Wyslij("a@odbiorca.pl", "", vrlTemat, "TRESC-2");
            Assert.NotNull(SerweryPocztyFtp.Odebrana(2, vrlTemat));
            Assert.Null(SerweryPocztyFtp.Odebrana(1, vrlTemat));
        }

        [Fact]
        public void BrakDanychSerweraSmtp()
        {
            // Assert.Throws matches the exact type, so an empty server, login or password must
            // each throw System.Exception itself, not a subclass of it.
            Assert.Throws<Exception>(() => Klient(""));
            Assert.Throws<Exception>(() => new Cl_MailKlient("127.0.0.1", "", "test123", "biuro@firma.pl", "Biuro"));
            Assert.Throws<Exception>(() => new Cl_MailKlient("127.0.0.1", "test", "", "biuro@firma.pl", "Biuro"));
        }
    }

    [Collection("MailFtp")]
    public class FtpTesty
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// client and its own fresh file names.
        /// </summary>
        private readonly Cl_KlientFTP vrcFtp = new Cl_KlientFTP(SerweryPocztyFtp.FtpHost, "test", "test123", true);
        private readonly string vrcNazwa = "plik-" + Guid.NewGuid().ToString("N") + ".txt";
        private readonly string vrcLokalny = Path.Combine(Path.GetTempPath(), "fz-" + Guid.NewGuid().ToString("N") + ".txt");

        /// <summary>
        /// Maps a name to its path in the FTP server's directory. With content, the file is written
        /// directly on disk, bypassing FTP; without content, only the path is returned.
        /// </summary>
        private string NaSerwerze(string vrpNazwa, string vrpTresc = null)
        {
            string vrlSciezka = Path.Combine(SerweryPocztyFtp.FtpKatalog, vrpNazwa);
            if (vrpTresc != null) File.WriteAllText(vrlSciezka, vrpTresc);
            return vrlSciezka;
        }

        [Fact]
        public void ListaZmianaKataloguIPowrot()
        {
            string vrlKatalog = "kat-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(NaSerwerze(vrlKatalog));
            NaSerwerze(vrlKatalog + "/" + vrcNazwa, "w katalogu");

            Assert.Contains(vrlKatalog, vrcFtp.PobierzKatalogi().Cast<string>());
            // ZmienKatalog przyjmuje ścieżkę z hostem (host[:port]/katalog).
            Assert.Equal(new[] { vrcNazwa }, vrcFtp.ZmienKatalog(SerweryPocztyFtp.FtpHost + "/" + vrlKatalog).Cast<string>());
            Assert.Equal("ftp://" + SerweryPocztyFtp.FtpHost + "/" + vrlKatalog, vrcFtp.BiezacaSciezka);
            // The first ZmienKatalogUp goes back to the root, where the new folder is listed
            // again. A second call at the root leaves the path unchanged and still lists the root.
            Assert.Contains(vrlKatalog, vrcFtp.ZmienKatalogUp().Cast<string>());
            Assert.Equal("ftp://" + SerweryPocztyFtp.FtpHost, vrcFtp.BiezacaSciezka);
            Assert.Contains(vrlKatalog, vrcFtp.ZmienKatalogUp().Cast<string>());
        }

        [Fact]
        public void UsuwaniePliku()
        {
            string vrlPlik = NaSerwerze(vrcNazwa, "do usunięcia");
            vrcFtp.UsunPlik(vrcNazwa);
            Assert.False(File.Exists(vrlPlik));
            // Once the file is gone, a second delete must throw.
            Assert.Throws<Exception>(() => vrcFtp.UsunPlik(vrcNazwa));
        }

        [Fact]
        public void PobieranieSynchroniczneINieustawionyKlient()
        {
            NaSerwerze(vrcNazwa, "zawartość pliku");
            try
            {
                vrcFtp.PobierzSynchronicznie(vrcNazwa, vrcLokalny);
                Assert.Equal("zawartość pliku", File.ReadAllText(vrcLokalny));
                // Istniejący plik lokalny nie jest nadpisywany.
                Assert.Throws<Exception>(() => vrcFtp.PobierzSynchronicznie(vrcNazwa, vrcLokalny));
            }
            finally { File.Delete(vrcLokalny); }
            // A client built without server details must throw on its first request instead of
            // returning an empty list.
            Assert.Throws<Exception>(() => new Cl_KlientFTP().PobierzKatalogi());
        }

        [Fact]
        public void PobieranieWBackgroundWorkerze()
        {
            SynchronizationContext.SetSynchronizationContext(null); // zdarzenia z puli wątków, bez czekania na kontekst testu
            NaSerwerze(vrcNazwa, new string('x', 5000));
            BackgroundWorker vrlWorker = new BackgroundWorker();
            RunWorkerCompletedEventArgs vrlWynik = null;
            ManualResetEvent vrlKoniec = new ManualResetEvent(false);
            // The worker and its DoWork arguments are passed in, so the download can notice
            // CancellationPending and report a cancelled run through e.
            vrlWorker.DoWork += (s, e) => vrcFtp.PobierzSynchronicznie(vrcNazwa, vrcLokalny, vrlWorker, e);
            vrlWorker.RunWorkerCompleted += (s, e) => { vrlWynik = e; vrlKoniec.Set(); };
            try
            {
                vrlWorker.RunWorkerAsync();
                // Waits at most 20 seconds for RunWorkerCompleted, so a hung download fails the
                // test instead of blocking the run.
                Assert.True(vrlKoniec.WaitOne(20000));
                Assert.Null(vrlWynik.Error);
                Assert.Equal(new string('x', 5000), File.ReadAllText(vrcLokalny));
                File.Delete(vrcLokalny);

                // Anulowanie, gdy serwer już odpowiedział: połączenie z serwerem zostaje zamknięte.
                int vrlPolaczenia = PolaczeniaFtp();
                vrlWorker.WorkerSupportsCancellation = true;
                // WebRequest.Create uses AnulowanieWTrakcie for any URI that starts with this
                // prefix, so the prefix must match the URI the client builds, including the double
                // slash. This makes the cancellation arrive while the request is being created.
                WebRequest.RegisterPrefix("ftp://" + SerweryPocztyFtp.FtpHost + "//" + vrcNazwa, new AnulowanieWTrakcie(vrlWorker));
                vrlKoniec.Reset();
                vrlWorker.RunWorkerAsync();
                Assert.True(vrlKoniec.WaitOne(20000));
                Assert.True(vrlWynik.Cancelled);
                Assert.False(File.Exists(vrcLokalny));
                // Passes once the count of connections drops back to, or below, the value taken
                // before the cancelled run.
                Dialogi.Czekaj(() => PolaczeniaFtp() <= vrlPolaczenia);
            }
            finally { File.Delete(vrcLokalny); }
        }

        /// <summary>Użytkownik anuluje pobieranie w chwili, gdy żądanie do serwera jest już w drodze.</summary>
        private class AnulowanieWTrakcie : IWebRequestCreate
        {
            private readonly BackgroundWorker vrcWorker;
            private WebRequest vrcZadanie; // trzymane, żeby GC nie zamknął połączenia, którego nie zamknął program
            public AnulowanieWTrakcie(BackgroundWorker vrpWorker) { vrcWorker = vrpWorker; }
            /// <summary>
            /// CancelAsync only sets CancellationPending, so the client still gets a working
            /// default request and must notice the cancellation after the request has been created.
            /// </summary>
            public WebRequest Create(Uri vrpUri) { vrcWorker.CancelAsync(); return vrcZadanie = WebRequest.CreateDefault(vrpUri); }
        }

        /// <summary>Połączenia sterujące, które serwer FTP (127.0.0.1:2121) ma otwarte.</summary>
        private static int PolaczeniaFtp()
        {
            return File.ReadLines("/proc/net/tcp").Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Count(k => k[1] == "0100007F:0849" && k[3] == "01");
        }

        [Fact]
        public void PobieranieAsynchroniczneZeZdarzeniem()
        {
            SynchronizationContext.SetSynchronizationContext(null); // zdarzenia z puli wątków, bez czekania na kontekst testu
            NaSerwerze(vrcNazwa, "asynchronicznie");
            AsyncCompletedEventArgs vrlWynik = null;
            ManualResetEvent vrlKoniec = new ManualResetEvent(false);
            vrcFtp.DCompleted += (s, e) => { vrlWynik = e; vrlKoniec.Set(); };
            try
            {
                vrcFtp.PobierzAsynchronicznie(vrcNazwa, vrcLokalny);
                Assert.True(vrlKoniec.WaitOne(20000));
                Assert.Null(vrlWynik.Error);
                // ZakonczoneSciaganie must already be true by the time DCompleted fires.
                Assert.True(vrcFtp.ZakonczoneSciaganie);
                Assert.Equal("asynchronicznie", File.ReadAllText(vrcLokalny));

                // Istniejący plik lokalny: odmowa bez zdarzenia.
                vrlKoniec.Reset();
                // Refusing to overwrite an existing local file happens synchronously: the call
                // throws and no DCompleted follows within half a second.
                Assert.Throws<Exception>(() => vrcFtp.PobierzAsynchronicznie(vrcNazwa, vrcLokalny));
                Assert.False(vrlKoniec.WaitOne(500));
            }
            finally { File.Delete(vrcLokalny); }
        }

        [Fact]
        public void WysylanieAsynchroniczneZeZdarzeniem()
        {
            SynchronizationContext.SetSynchronizationContext(null); // zdarzenia z puli wątków, bez czekania na kontekst testu
            File.WriteAllText(vrcLokalny, "wysłany plik");
            UploadFileCompletedEventArgs vrlWynik = null;
            ManualResetEvent vrlKoniec = new ManualResetEvent(false);
            vrcFtp.UpCompleted += (s, e) => { vrlWynik = e; vrlKoniec.Set(); };
            try
            {
                vrcFtp.WyslijAsynchronicznie(vrcLokalny);
                Assert.True(vrlKoniec.WaitOne(20000));
                Assert.Null(vrlWynik.Error);
                Assert.True(vrcFtp.ZakonczoneWysylanie);
                // The upload lands in the server's root under the local file's name.
                Assert.Equal("wysłany plik", File.ReadAllText(NaSerwerze(Path.GetFileName(vrcLokalny))));
            }
            finally { File.Delete(vrcLokalny); }

            // Brak pliku lokalnego: nic nie jest wysyłane.
            vrlKoniec.Reset();
            // A missing local file is handled quietly: the call does not throw, no UpCompleted is
            // raised, and nothing appears on the server, unlike a download, which throws.
            vrcFtp.WyslijAsynchronicznie(vrcLokalny + ".brak");
            Assert.False(vrlKoniec.WaitOne(500));
            Assert.False(File.Exists(NaSerwerze(Path.GetFileName(vrcLokalny) + ".brak")));
        }
    }
}
