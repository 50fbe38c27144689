/*
 * Reads and writes the current program's parameters through stored procedures, with one instance
 * acting as a container. Zaladuj fills that instance's Parametry list, Pobierz searches the list,
 * and Zapisz saves one entry's value. Every command built by Polecenie carries @programId from
 * Cl_Wspolna.vrsProgramId, so each call touches only that program's rows. Zaladuj must run before
 * Pobierz, which otherwise finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Administracja
{
    /// <summary>
    /// Parametr programu z tabeli zzs_Parametr (ParametrS.sql). Zaladuj wczytuje wszystkie parametry
    /// programu Cl_Wspolna.vrsProgramId do listy Parametry, Pobierz szuka w niej po nazwie.
    /// </summary>
    public class Cl_Parametr
    {
        //inicjalizacja zmiennych publicznych
        private string vrcNazwa;
        private string vrcOpis;
        private object vrcWartosc;
        private List<Cl_Parametr> vrcParametry = new List<Cl_Parametr>();

        //wlasciwosci zmiennych publicznych
        public string Nazwa
        {
            get { return vrcNazwa; }
        }

        public string Opis
        {
            get { return vrcOpis; }
        }

        public object Wartosc
        {
            get { return vrcWartosc; }
            set { vrcWartosc = value; }
        }

        public List<Cl_Parametr> Parametry
        {
            get { return vrcParametry; }
        }

        /// <summary>
        /// Wczytuje z bazy wszystkie parametry programu (poprzednia zawartość listy jest usuwana).
        /// </summary>
        public void Zaladuj()
        {
            vrcParametry.Clear();
            using (SqlConnection vrlPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand vrlPolecenie = Polecenie(vrlPolaczenie, "zzs_ParametrPobierz"))
            {
                vrlPolaczenie.Open();
                using (SqlDataReader vrlCzytnik = vrlPolecenie.ExecuteReader())
                {
                    while (vrlCzytnik.Read())
                    {
                        // Each entry is a separate instance whose own Parametry list stays empty.
                        // Its private fields are set directly because Nazwa and Opis have no
                        // setters.
                        Cl_Parametr vrlParametr = new Cl_Parametr();
                        // A database NULL comes through ToString as an empty string, so Nazwa and
                        // Opis are never null here.
                        vrlParametr.vrcNazwa = vrlCzytnik["par_Nazwa"].ToString();
                        vrlParametr.vrcOpis = vrlCzytnik["par_Opis"].ToString();
                        // The value is kept as the raw column object, so a NULL stays
                        // DBNull.Value. Zapisz later sends it through Convert.ToString, which
                        // turns DBNull or null into an empty string.
                        vrlParametr.vrcWartosc = vrlCzytnik["par_Wartosc"];
                        vrcParametry.Add(vrlParametr);
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca wczytany parametr o podanej nazwie albo null, gdy go nie ma.
        /// </summary>
        public Cl_Parametr Pobierz(string vrpNazwa)
        {
            // The search compares names with string equality, which is case-sensitive, and returns
            // the first match if names repeat.
            foreach (Cl_Parametr vrlParametr in vrcParametry)
                if (vrlParametr.Nazwa == vrpNazwa)
                    return vrlParametr;
            return null;
        }

        /// <summary>
        /// Zapisuje w bazie wartość tego parametru.
        /// </summary>
        public void Zapisz()
        {
            using (SqlConnection vrlPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand vrlPolecenie = Polecenie(vrlPolaczenie, "zzs_ParametrZapisz"))
            {
                vrlPolecenie.Parameters.Add("@nazwa", SqlDbType.VarChar, 50).Value = vrcNazwa;
                vrlPolecenie.Parameters.Add("@wartosc", SqlDbType.VarChar, 255).Value = Convert.ToString(vrcWartosc);
                vrlPolaczenie.Open();
                vrlPolecenie.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The returned command is owned and disposed by the caller, which adds any further
        /// parameters and opens the connection.
        /// </summary>
        private static SqlCommand Polecenie(SqlConnection vrpPolaczenie, string vrpProcedura)
        {
            SqlCommand vrlPolecenie = new SqlCommand(vrpProcedura, vrpPolaczenie);
            vrlPolecenie.CommandType = CommandType.StoredProcedure;
            vrlPolecenie.Parameters.Add("@programId", SqlDbType.Int).Value = Cl_Wspolna.vrsProgramId;
            return vrlPolecenie;
        }
    }
}
