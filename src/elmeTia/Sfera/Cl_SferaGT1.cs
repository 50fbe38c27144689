using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace elmeTia.Sfera
{
    /// <summary>
    /// Klasa połączenia z sferą 1.0
    /// </summary>
    class Cl_SferaGT1 : IDisposable
    {
        /// <summary>
        /// Created in the constructor and released only in Dispose. Rozlacz keeps it, so the same
        /// instance can connect again; after Dispose, Polacz returns 1.
        /// </summary>
        private InsERT.GT vrcOGT; // obiekt gt
        private InsERT.Subiekt vrcSubiekt; // obiekt subbiekt
        private InsERT.Navireo vrcNavireo; // obiekt navireo

        private bool disposed; // flaga używana przy zwalnianiu

        /// <summary>
        /// Konstruktor 
        /// </summary>
        public Cl_SferaGT1()
        {
            vrcOGT = new InsERT.GT();
            vrcSubiekt = null;
            vrcNavireo = null;
        }

        #region Obsługa niszczenia klasy

        /// <summary>
        /// Zwalnia objekty tworzone ręcznie i uruchomioną sferę
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zwalnia objekty tworzone ręcznie i uruchomioną sferę.
        /// </summary>
        /// <param name="disposing">indykator czy zwalniane zasoby mają być uwolnione (true) czy być przemianowane na inny stan (false)</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls skip the release, because the flag below is set on the first
            // pass.
            if (!this.disposed)
            {
                //zamknij objekt Subiekta
                if (vrcSubiekt != null)
                {
                    // Zakoncz runs while the COM reference is still held; releasing first would
                    // leave nothing to close the session on.
                    vrcSubiekt.Zakoncz(); // metoda Subiekta
                    Marshal.ReleaseComObject(vrcSubiekt); // wyzerowanie obiektu Subiekt
                    vrcSubiekt = null; // na wszelki wypadek
                }

                //zamknij objekt Navireo
                if (vrcNavireo != null)
                {
                    vrcNavireo.Zakoncz(); // metoda Navireo
                    Marshal.ReleaseComObject(vrcNavireo); // wyzerowanie obiektu Navireo
                    vrcNavireo = null; // na wszelki wypadek

                }
                // GT is released last, after the Subiekt or Navireo object it started.
                Marshal.ReleaseComObject(vrcOGT); // wyzerowanie obiektu GT
                vrcOGT = null; // na wszelki wypadek
            }
            disposed = true; // zawsze ustawiamy
        }

        #endregion

        #region Metody
        
        /// <summary>
        /// Łączy z systemem sfera.
        /// </summary>
        /// <param name="vrpSubCiagPolaczenia">Ciąg połączenia z SQL w formacie "data source=kropka dwukropek nazwa instancji;initial catalog=nazwa tabeli;integrated security=true"</param>
        /// <param name="vrpSubOperator">Operator</param>
        /// <param name="vrpSubOperatorHaslo">Hasło operatora</param>
        /// <returns>Jeśli wszystko poszło poprawnie zwracane jest 0, w przypadku nieprawidłowego połączenia 1, jeśli połączenie z Subiektem/Navireo zostało już nawiązane 2.</returns>
        public int Polacz(string vrpSubCiagPolaczenia,string vrpSubOperator, string vrpSubOperatorHaslo)
        {
            // Returns 1 only after Dispose and 2 while either edition is still attached, so
            // Rozlacz must come first. If CurrentSystem is neither SubiektGT nor Navireo, nothing
            // is started, yet 0 is returned.
            if (vrcOGT == null)
                return 1;
            if (vrcSubiekt != null || vrcNavireo != null)
                return 2;

            try
            {
                // Used only to parse DataSource; the connection is never opened. A malformed
                // string throws here, before any GT property is set.
                System.Data.SqlClient.SqlConnection vrlSQLPolaczenie = new System.Data.SqlClient.SqlConnection(vrpSubCiagPolaczenia);

                vrcOGT.Serwer = vrlSQLPolaczenie.DataSource;

                string vrlBaza = ""; // baza
                string vrlLogin = ""; // login
                string vrlHaslo = ""; // hasło

                // Matching ignores case, and when a key appears twice the last occurrence wins.
                // Each value ends at the next ';' or at the end of the string.
                MatchCollection vrlMatches = Regex.Matches(vrpSubCiagPolaczenia, @"initial catalog=(?<baza>.*?)(;|$)",RegexOptions.IgnoreCase); // wyszukiwanie wg wzorca nazwy bazy
                foreach (Match vrlMatch in vrlMatches)
                    vrlBaza = vrlMatch.Groups["baza"].Value;

                vrlMatches = Regex.Matches(vrpSubCiagPolaczenia, @"user id=(?<login>.*?)(;|$)", RegexOptions.IgnoreCase); // wyszukiwanie wg wzorca loginu
                foreach (Match vrlMatch in vrlMatches)
                    vrlLogin = vrlMatch.Groups["login"].Value;

                vrlMatches = Regex.Matches(vrpSubCiagPolaczenia, @"password=(?<haslo>.*?)(;|$)", RegexOptions.IgnoreCase); // wyszukiwanie wg wzorca hasła
                foreach (Match vrlMatch in vrlMatches)
                    vrlHaslo = vrlMatch.Groups["haslo"].Value;

                // Autentykacja: Windows only with integrated security, else the SQL login
                bool vrlMieszana = !new System.Data.SqlClient.SqlConnectionStringBuilder(vrpSubCiagPolaczenia).IntegratedSecurity;
                if (vrlMieszana)
                    vrcOGT.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
                else
                    vrcOGT.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaWindows;

                // Declared outside the try so that finally can release it whatever happens.
                InsERT.Dodatki vrlDodatki = null; // pomocnicza obsługa hasła

                try
                {
                    vrlDodatki = new InsERT.Dodatki();
                    // Baza
                    vrcOGT.Baza = vrlBaza;

                    //Login i hasło SQL
                    vrcOGT.Uzytkownik = vrlLogin;
                    // GT receives the SQL password encrypted by Szyfruj; Navireo below receives
                    // the plain vrlHaslo.
                    vrcOGT.UzytkownikHaslo = vrlDodatki.Szyfruj(vrlHaslo);

                    // Zakłada się ze operator istnieje w programie sfera 
                    vrcOGT.Operator = vrpSubOperator;
                    // Unlike the SQL password, the operator password is assigned as given.
                    vrcOGT.OperatorHaslo = vrpSubOperatorHaslo;

                    //uruchom Subiekta
                    if (Cl_Wspolna.CurrentSystem == InsertSystem.SubiektGT)
                        vrcSubiekt = vrcOGT.Uruchom(0, 6);
                    else if (Cl_Wspolna.CurrentSystem == InsertSystem.Navireo)
                    {
                        // Assigned before Zaloguj; if login throws, the catch below releases it.
                        vrcNavireo = new InsERT.Navireo();

                        // The server as SqlClient reads it, the same as for GT.
                        string vrlAdresserwera = vrlSQLPolaczenie.DataSource; // dane servera

                        // Same test as for GT: mixed SQL authentication unless the string asks
                        // for integrated security. The second authentication argument is always
                        // mixed.
                        if (vrlMieszana)
                            vrcNavireo.Zaloguj(vrlAdresserwera, InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana, vrlLogin, vrlHaslo, vrlBaza, "", "", InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana, Cl_Wspolna.vrsUzytkownikId, Cl_Wspolna.vrsUzytkownikHaslo);
                        else
                            vrcNavireo.Zaloguj(vrlAdresserwera, InsERT.AutentykacjaEnum.gtaAutentykacjaWindows, vrlLogin, vrlHaslo, vrlBaza, "", "", InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana, Cl_Wspolna.vrsUzytkownikId, Cl_Wspolna.vrsUzytkownikHaslo);

                    }
                }
                catch (Exception ex)
                {
                    // nieudane logowanie Navireo: bez sesji do zakończenia
                    if (vrcNavireo != null)
                    {
                        Marshal.ReleaseComObject(vrcNavireo);
                        vrcNavireo = null;
                    }
                    throw ex;
                }
                finally // obsługa hasła
                {
                    if (vrlDodatki != null)
                    {
                        Marshal.ReleaseComObject(vrlDodatki);
                        vrlDodatki = null;
                    }
                }


                //sukces
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Łączy z systemem sfera
        /// </summary>
        /// <param name="vrpSubCiagPolaczenia">Ciąg połączenia z SQL w formacie "data source=kropka dwukropek nazwa instancji;initial catalog=nazwa tabeli;integrated security=true"</param>
        /// <param name="vrpSubOperator">Operator</param>
        /// <param name="vrpSubOperatorHaslo">Hasło operatora</param>
        /// <param name="vrpSubMagazynId">Id magazynu</param>
        /// <returns>Jeśli wszystko poszło poprawnie zwracane jest 0, w przypadku nieprawidłowego połączenia 1, jeśli połączenie z Subiektem/Navireo zostało już nawiązane 2.</returns>
        [Obsolete("Nie używać")]
        public int Polacz(string vrpSubCiagPolaczenia, string vrpSubOperator, string vrpSubOperatorHaslo, int vrpSubMagazynId) // obsługed dla "normalnych" magazynów
        {
            if (vrcOGT == null)
                return 1;
            // This overload always starts Subiekt regardless of CurrentSystem, so either
            // edition still attached returns 2, as in the other overload.
            if (vrcSubiekt != null || vrcNavireo != null)
                return 2;

            try
            {
                System.Data.SqlClient.SqlConnection vrlSQLPolaczenie = new System.Data.SqlClient.SqlConnection(vrpSubCiagPolaczenia);

                vrcOGT.Serwer = vrlSQLPolaczenie.DataSource;

                string vrlBaza = ""; // baza
                string vrlLogin = ""; // login
                string vrlHaslo = ""; // hasło

                // Matching ignores case and keeps the values as written, as in the other overload.
                MatchCollection vrlMatches = Regex.Matches(vrpSubCiagPolaczenia, @"initial catalog=(?<baza>.*?)(;|$)", RegexOptions.IgnoreCase); // wyszukiwanie wg wzorca nazwy bazy
                foreach (Match vrlMatch in vrlMatches)
                    vrlBaza = vrlMatch.Groups["baza"].Value;

                vrlMatches = Regex.Matches(vrpSubCiagPolaczenia, @"user id=(?<login>.*?)(;|$)", RegexOptions.IgnoreCase); // wyszukiwanie wg wzorca loginu
                foreach (Match vrlMatch in vrlMatches)
                    vrlLogin = vrlMatch.Groups["login"].Value;

                vrlMatches = Regex.Matches(vrpSubCiagPolaczenia, @"password=(?<haslo>.*?)(;|$)", RegexOptions.IgnoreCase); // wyszukiwanie wg wzorca hasła
                foreach (Match vrlMatch in vrlMatches)
                    vrlHaslo = vrlMatch.Groups["haslo"].Value;

                // Autentykacja: Windows only with integrated security, else the SQL login
                if (!new System.Data.SqlClient.SqlConnectionStringBuilder(vrpSubCiagPolaczenia).IntegratedSecurity)
                    vrcOGT.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
                else
                    vrcOGT.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaWindows;

                InsERT.Dodatki vrlDodatki = null; // pomocnicza obsługa hasła

                try
                {
                    vrlDodatki = new InsERT.Dodatki();
                    // Baza
                    vrcOGT.Baza = vrlBaza;

                    //Login i hasło SQL
                    vrcOGT.Uzytkownik = vrlLogin;
                    vrcOGT.UzytkownikHaslo = vrlDodatki.Szyfruj(vrlHaslo);

                    // Zakłada się ze operator istnieje w programie sfera 
                    vrcOGT.Operator = vrpSubOperator;
                    // Here, unlike the other overload, the operator password is encrypted too.
                    vrcOGT.OperatorHaslo = vrlDodatki.Szyfruj(vrpSubOperatorHaslo);

                    //uruchom Subiekta
                    vrcSubiekt = vrcOGT.Uruchom(0, 6);
                    vrcSubiekt.MagazynId = vrpSubMagazynId; // magazyn podany przez wywołującego
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally // obsługa hasła
                {
                    if (vrlDodatki != null)
                    {
                        Marshal.ReleaseComObject(vrlDodatki);
                        vrlDodatki = null;
                    }
                }


                //sukces
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rozłącza z programem sfera (bezpowrotnie)
        /// </summary>
        public void Rozlacz()
        {
            // zwalniamy obiekty Subiekta i Navireo
            if (vrcSubiekt != null)
            {
                // Same order as in Dispose: close the session, then release the reference. GT
                // stays alive for a new Polacz.
                vrcSubiekt.Zakoncz(); // metoda Subiekta
                Marshal.ReleaseComObject(vrcSubiekt); // wyzerowanie obiektu Subiekt
                vrcSubiekt = null; // na wszelki wypadek
            }
            if (vrcNavireo != null)
            {
                vrcNavireo.Zakoncz(); // metoda Navireo
                Marshal.ReleaseComObject(vrcNavireo); // wyzerowanie obiektu Navireo
                vrcNavireo = null; // na wszelki wypadek
            }
        }
        #endregion

        #region Właściwości

        /// <summary>
        /// Managers come from whichever edition is attached; they throw ArgumentException before
        /// Polacz or after Rozlacz.
        /// </summary>
        public InsERT.SuDokumentyManager SuDokumentyManager
        {
            get 
            {
                if (this.CommonObject != null)
                {
                    if (this.CommonObject is InsERT.Navireo)
                        return ((InsERT.Navireo)this.CommonObject).SuDokumentyManager; // to navireo
                    else
                        return ((InsERT.Subiekt)this.CommonObject).SuDokumentyManager; // to subiekt
                }
                else
                    throw new ArgumentException("Nie zainicjalizowany obiekt sfery lub navireo.");
            }
        }

        public InsERT.KontrahenciManager KontrahenciManager
        {
            get
            {
                if (this.CommonObject != null)
                {
                    if (this.CommonObject is InsERT.Navireo)
                        return ((InsERT.Navireo)this.CommonObject).KontrahenciManager; // to navireo
                    else
                        return ((InsERT.Subiekt)this.CommonObject).KontrahenciManager; // to subiekt
                }
                else
                    throw new ArgumentException("Nie zainicjalizowany obiekt sfery lub navireo.");
            }
        }
        
        public InsERT.TowaryManager TowaryManager
        {
            get
            {
                if (this.CommonObject != null)
                {
                    if (this.CommonObject is InsERT.Navireo)
                        return ((InsERT.Navireo)this.CommonObject).TowaryManager; // to navireo
                    else
                        return ((InsERT.Subiekt)this.CommonObject).TowaryManager; // to subiekt
                }
                else
                    throw new ArgumentException("Nie zainicjalizowany obiekt sfery lub navireo.");
            }
        }

        public int WarehouseID
        {
            get
            {
                if (this.CommonObject != null)
                {
                    // MagazynId is read through an int cast; the setter writes to the same
                    // attached object.
                    if (this.CommonObject is InsERT.Navireo)
                        return (int)((InsERT.Navireo)this.CommonObject).MagazynId; // to navireo
                    else
                        return (int)((InsERT.Subiekt)this.CommonObject).MagazynId; // to subiekt
                }
                else
                    throw new ArgumentException("Nie zainicjalizowany obiekt sfery lub navireo.");
        }
            set
            {
                if (this.CommonObject != null)
                {
                    if (this.CommonObject is InsERT.Navireo)
                        ((InsERT.Navireo)this.CommonObject).MagazynId = value; // to navireo
                    else
                        ((InsERT.Subiekt)this.CommonObject).MagazynId = value; // to subiekt
                }
                else
                    throw new ArgumentException("Nie zainicjalizowany obiekt sfery lub navireo.");
            }
        }

        /// <summary>
        /// Zwraca wskaźnik do tworzonego obiektu typu subiekt.
        /// </summary>
        public InsERT.Subiekt Subiekt
        {
            // Null unless Polacz started Subiekt.
            get { return vrcSubiekt; }
         }

        /// <summary>
        /// Zwraca wskaźnik do tworzonego obiektu typu Navireo.
        /// </summary>
        public InsERT.Navireo Navireo
        {
            get { return vrcNavireo; }
        }

        /// <summary>
        /// Zwraca wskaźnik do tworzonego obiektu typu Navireo lub Subiekt.
        /// </summary>
        private object CommonObject
        {
            get
            {
                // When both fields are set, Navireo wins.
                if (this.vrcNavireo != null)
                    return this.vrcNavireo;
                else
                    return this.vrcSubiekt;
            }
        }

        #endregion
    }
}
