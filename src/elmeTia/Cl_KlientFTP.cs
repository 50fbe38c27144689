using System;
using System.Collections;
using System.Net;
using System.Net.Cache;
using System.IO;
using System.ComponentModel;

namespace elmeTia
{
    /// <summary>
    /// Klasa obsługujące ftp.
    /// </summary>

    class Cl_KlientFTP
    {
        /// <summary>
        /// ftpsciezka is the current directory URL that every request is built on; the constructor
        /// sets it to the host root.
        /// </summary>
        private string host;
        private string username;
        private string haslo;
        private string ftpsciezka;
        private bool trybPasywny;
        /// <summary>
        /// Both flags start true so a client that never transferred reads as finished; the async
        /// methods set them false and the completion handlers below set them true again.
        /// </summary>
        private bool sciagniete = true;
        private bool wyslane = true;

        /// <summary>
        /// Leaves ftpsciezka null; a path must be set through BiezacaSciezka before any request,
        /// and reading BiezacaSciezka before that throws NullReferenceException.
        /// </summary>
        public Cl_KlientFTP()
        {

        }

        /// <summary>
        /// Konstruktor do FTP
        /// </summary>
        /// <param name="host">Host FTP</param>
        /// <param name="uzytkownik">Użytkownik</param>
        /// <param name="haslo">Hasło</param>
        /// <param name="trybPasywny">Tryb pasywny</param>
        public Cl_KlientFTP(string host,string uzytkownik,string haslo,bool trybPasywny)
        {
            this.host = host;
            this.username = uzytkownik;
            this.haslo = haslo;
            this.ftpsciezka = "ftp://" + this.host;
            this.trybPasywny = trybPasywny;
        }

        #region Właściwości
        /// <summary>
        /// Host FTP
        /// </summary>
        public string Host
        {
            get
            {
                return host;
            }
            set
            {
                // Does not move ftpsciezka; the new host only affects the root test in
                // ZmienKatalogUp and the error text in PobierzKatalogi.
                host = value;
            }
        }

        /// <summary>
        /// Użytkownik FTP
        /// </summary>
        public string Uzytkownik
        {
            get
            {
                return this.username;
            }
            set
            {
                this.username = value;
            }
        }

        /// <summary>
        /// Hasło do FTP
        /// </summary>
        public string Haslo
        {
            get
            {
                return this.haslo;
            }
            set
            {
                this.haslo = value;
            }
        }

        /// <summary>
        /// Bieżąca ścieżka FTP
        /// </summary>
        public string BiezacaSciezka
        {
            get
            {
                // The setter stores the value as given; only this getter adds the missing scheme,
                // while most requests use ftpsciezka directly.
                if (ftpsciezka.StartsWith("ftp://") == true)
                {
                    return ftpsciezka;
                }
                else
                {
                    return "ftp://" + ftpsciezka;
                }
            }
            set
            {
                this.ftpsciezka = value;
            }
        }

        public bool ZakonczoneSciaganie
        {
            get { return sciagniete; }
            set { sciagniete = value; }
        }

        public bool ZakonczoneWysylanie
        {
            get { return wyslane; }
            set { wyslane = value; }
        }
        #endregion

        #region FTP
        /// <summary>
        /// Pobiera katalogi pod biezącą ścieżką katalogów
        /// </summary>
        /// <returns>Array lista katalogów</returns>
        public ArrayList PobierzKatalogi()
        {
            // Returns the names listed under the current path, one entry per response line. Any
            // failure is replaced by an exception naming only the host, so the original cause is
            // lost.
            try
            {
                ArrayList arrayKatalog = new ArrayList();
                //tworzenie żądania do klienta ftp
                FtpWebRequest zadanie = (FtpWebRequest)WebRequest.Create(ftpsciezka);
                //ustawianie typu zadania
                zadanie.Method = WebRequestMethods.Ftp.ListDirectory;
                //ustawienie użytkownika i hasła do ftp
                zadanie.Credentials = new NetworkCredential(this.username, this.haslo);
                // The control connection is closed after each request instead of being reused.
                zadanie.KeepAlive = false;
                zadanie.UsePassive = this.trybPasywny;
                //pobieranie odpowiedzi z serwera
                using(FtpWebResponse response = (FtpWebResponse)zadanie.GetResponse())
                {
                    //uzyskanie strumienia danych
                    Stream streamOd = response.GetResponseStream();
                    //strumień do odczytu
                    using (StreamReader odczytStrumienia = new StreamReader(streamOd))
                    {
                        string linia;
                        //odczyt i wypełnienie tablicy
                        while ((linia = odczytStrumienia.ReadLine()) != null)
                        {
                            arrayKatalog.Add(linia);
                        }
                    }
                }
                return arrayKatalog;
            }
            catch
            {
                throw new Exception("Błąd połączenia z serwerem: " + this.host);
            }
        }

        public ArrayList ZmienKatalog(string katalog)
        {
            ftpsciezka = "ftp://" + katalog;
            return PobierzKatalogi();
        }

        public ArrayList ZmienKatalogUp()
        {
            if (ftpsciezka != ("ftp://" + host))
            {
                //Removing the directory from path for going up
                ftpsciezka = ftpsciezka.Remove(ftpsciezka.LastIndexOf("/"), ftpsciezka.Length - ftpsciezka.LastIndexOf("/"));
                return PobierzKatalogi();
            }
            else
            {
                //Return the same list as it is
                return PobierzKatalogi();
            }
        }

        /// <summary>
        /// Usuwa plik na serwerze FTP
        /// </summary>
        /// <param name="nazwaPliku">Nazwa pliku na serwerze.</param>
        /// <returns>Wynik odpowiedzi z serwera.</returns>
        public string UsunPlik(string nazwaPliku)
        {
            try
            {
                // Returns the server's status text; failures are rethrown with the file name
                // prepended.
                FtpWebRequest zadanieFtp = (FtpWebRequest)WebRequest.Create(ftpsciezka + "//" + nazwaPliku);
                zadanieFtp.Method = WebRequestMethods.Ftp.DeleteFile;
                zadanieFtp.Credentials = new NetworkCredential(this.username, this.haslo);
                zadanieFtp.KeepAlive = false;
                zadanieFtp.UsePassive = this.trybPasywny;
                using (FtpWebResponse odpowiedz = (FtpWebResponse)zadanieFtp.GetResponse())
                {
                    return odpowiedz.StatusDescription;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Nie można usunąć pliku " + nazwaPliku + ". " + e.Message);
            }
        }

        /// <summary>
        /// Pobiera plik asynchronicznie.
        /// </summary>
        /// <param name="nazwaPliku">Pelna sciezka z nazwa pliku na dysk.</param>
        public void PobierzAsynchronicznie(string FTPnazwaPliku, string nazwaPliku)
        {
            // Returns once the transfer has started; its end is reported through DCompleted. On
            // failure before the start, the client is disposed and the exception is rethrown.
            WebClient klient = new WebClient();
            try
            {
                //siezka pliku do pobrania
                Uri uri = new Uri(ftpsciezka + "/" + FTPnazwaPliku);
								//sprawdza czy istnieje plik
								FileInfo fi = new FileInfo(nazwaPliku);
								// An existing local file is never overwritten, and the check runs
								// before any handler is attached, so a refused download raises no
								// events.
								if (fi.Exists == true)
								{
									throw new Exception("Plik o nazwie "+nazwaPliku+" już istnieje");
								}
                klient.DownloadFileCompleted += new AsyncCompletedEventHandler(klient_DownloadFileCompleted);
                klient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(klient_DownloadProgressChanged);
                klient.Credentials = new NetworkCredential(username, haslo);
                sciagniete = false;
                klient.DownloadFileAsync(uri, nazwaPliku);
            }
            catch (Exception ex)
            {
                klient.Dispose();
                throw new Exception("Pobranie pliku niemożliwe. "+ex.Message);
            }
        }
        
        /// <summary>
        /// Pobiera plik synchronicznie.
        /// </summary>
        /// <param name="nazwaPliku">Pełna ścieżka z nazwa pliku na dysk.</param>
        public void PobierzSynchronicznie(string FTPnazwaPliku, string nazwaPliku)
        {
            try
            {
                FileInfo fi = new FileInfo(nazwaPliku);
                if (fi.Exists == true)
                {
                    throw new Exception("Plik już istnieje");
                }
                FtpWebRequest zadanieFTP = (FtpWebRequest)WebRequest.Create(ftpsciezka+"//"+FTPnazwaPliku);
                zadanieFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                zadanieFTP.Credentials = new NetworkCredential(this.username, this.haslo);
                zadanieFTP.KeepAlive = false;
                zadanieFTP.UsePassive = trybPasywny;
                // The response (with its stream) and the file are closed also when the copy fails.
                using (FtpWebResponse odpowiedz = (FtpWebResponse)zadanieFTP.GetResponse())
                {
                    Stream os = odpowiedz.GetResponseStream();
                    // Copies in 1024-byte chunks until Read returns 0; the last Write of 0 bytes does
                    // nothing.
                    byte[] buffer = new byte[1024];
                    using (FileStream fs = new FileStream(nazwaPliku, FileMode.Create))
                    {
                        int aktualne = 0;
                        do
                        {
                            aktualne = os.Read(buffer, 0, buffer.Length);
                            fs.Write(buffer, 0, aktualne);
                        } while (aktualne != 0);
                        fs.Flush();
                        fs.Close();
                        os.Flush();
                        os.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Nie można pobrać pliku " + nazwaPliku + ". " + e.Message);
            }
        }

        /// <summary>
        /// Pobiera plik synchronicznie (używane do obsługi pobierania pliku w BackGroundWorkerze)
        /// </summary>
        /// <param name="FTPnazwaPliku">Nazwa pliku w na Serwerze FTP</param>
        /// <param name="nazwaPliku">Nazwa pliku na dysk</param>
        /// <param name="worker">BackGroundWorker</param>
        /// <param name="e">Argumenty zdarzenia</param>
        public void PobierzSynchronicznie(string FTPnazwaPliku, string nazwaPliku,BackgroundWorker worker,DoWorkEventArgs e)
        {
            try
            {
                // Cancellation is checked only at these three points before copying; once the copy
                // loop starts it runs to the end. Setting e.Cancel lets RunWorkerCompleted report
                // the work as cancelled.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                FileInfo fi = new FileInfo(nazwaPliku);
                if (fi.Exists == true)
                {
                    throw new Exception("Plik już istnieje");
                }
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                FtpWebRequest zadanieFTP = (FtpWebRequest)WebRequest.Create(ftpsciezka + "//" + FTPnazwaPliku);
                zadanieFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                zadanieFTP.Credentials = new NetworkCredential(this.username, this.haslo);
                zadanieFTP.KeepAlive = false;
                zadanieFTP.UsePassive = trybPasywny;
                // The response (with its stream) and the file are closed also on cancellation or
                // when the copy fails.
                using (FtpWebResponse odpowiedz = (FtpWebResponse)zadanieFTP.GetResponse())
                {
                    Stream os = odpowiedz.GetResponseStream();
                    byte[] buffer = new byte[1024];
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    using (FileStream fs = new FileStream(nazwaPliku, FileMode.Create))
                    {
                        int aktualne = 0;
                        do
                        {
                            aktualne = os.Read(buffer, 0, buffer.Length);
                            fs.Write(buffer, 0, aktualne);
                        } while (aktualne != 0);
                        fs.Flush();
                        fs.Close();
                        os.Flush();
                        os.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Nie można pobrać pliku " + nazwaPliku+". "+ex.Message);
            }
        }

        /// <summary>
        /// Wysyła plik asynchronicznie.
        /// </summary>
        /// <param name="nazwaPliku">Nazwa pliku do wysłania.</param>
        public void WyslijAsynchronicznie(string nazwaPliku)
        {
            try
            {
                RequestCachePolicy zasadyCache = new RequestCachePolicy(RequestCacheLevel.Reload);
                //klient http
                WebClient klient = new WebClient();
                //nazwa pliku
                FileInfo fileInfo = new FileInfo(nazwaPliku);
                //nazwa pliku docelowego
                Uri uri = new Uri(this.BiezacaSciezka + '/'+ fileInfo.Name);
                //ustaw użytkownika i hasło do FTP
                klient.Credentials = new NetworkCredential(username, haslo);
                //wysyła plik
                // When the local file does not exist, nothing is sent, no exception is thrown and
                // ZakonczoneWysylanie is left as it was.
                if (fileInfo.Exists == true)
                {
                    wyslane = false;
                    klient.UploadFileCompleted += new UploadFileCompletedEventHandler(klient_UploadFileCompleted);
                    klient.UploadProgressChanged += new UploadProgressChangedEventHandler(klient_UploadProgressChanged);
                    klient.UploadFileAsync(uri, nazwaPliku);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// These handlers forward WebClient events unchanged, so sender is the WebClient, not this
        /// object; the completion handlers then dispose it.
        /// </summary>
        private void klient_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            wyslane = true;
            OnUpCompleted(sender, e);
            ((WebClient)sender).Dispose();
        }

        private void klient_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            OnUpProgressChanged(sender, e);
        }

        private void klient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            OnDProgressChanged(sender, e);
        }

        private void klient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            sciagniete = true;
            OnDCompleted(sender, e);
            ((WebClient)sender).Dispose();
        }

        #endregion

        #region Eventy

        public delegate void DProgressChangedEventHandler(object sender,DownloadProgressChangedEventArgs e);
        public delegate void DCompletedEventHandler(object sender,AsyncCompletedEventArgs e);

        public event DProgressChangedEventHandler DProgressChanged;
        /// <summary>
        /// zdarzenie progresu pobierania
        /// </summary>
        /// <param name="sender">wysyłający</param>
        /// <param name="e">argumenty</param>
        protected virtual void OnDProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The null check makes raising the event with no subscribers a no-op.
            if (DProgressChanged != null)
            {
                DProgressChanged(sender, e);
            }
        }
        public event DCompletedEventHandler DCompleted;
        /// <summary>
        /// zdarzenie ukończenia pobierania
        /// </summary>
        /// <param name="sender">wysyłający</param>
        /// <param name="e">argumenty</param>
        protected virtual void OnDCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (DCompleted != null)
            {
                DCompleted(sender, e);
            }
        }

        public delegate void UpCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);
        public delegate void UpProgressChangedEventHandler(object sender, UploadProgressChangedEventArgs e);

        /// <summary>
        /// Also raised for failed or cancelled uploads; subscribers must check e.Error and
        /// e.Cancelled.
        /// </summary>
        public event UpCompletedEventHandler UpCompleted;
        /// <summary>
        /// zdarzenie ukończenia wysyłania pliku
        /// </summary>
        /// <param name="sender">wysyłający</param>
        /// <param name="e">argumenty</param>
        protected virtual void OnUpCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            if (UpCompleted != null)
            {
                UpCompleted(sender, e);
            }
        }
        public event UpProgressChangedEventHandler UpProgressChanged;
        /// <summary>
        /// zdarzenie progresu wysyłania pliku
        /// </summary>
        /// <param name="sender">wysyłający</param>
        /// <param name="e">argumenty</param>
        protected virtual void OnUpProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            if (UpProgressChanged != null)
            {
                UpProgressChanged(sender, e);
            }
        }
        #endregion
    }
}
