/*
 * Stores and restores the layout of one grid's main GridView as named variants in zzs_Wariant,
 * kept apart by module id and user id. Zaladuj must run first, because it attaches the grid that
 * Zastosuj and Zapisz cast to GridView, and then applies the user's default variant. A layout goes
 * through SaveLayoutToStream into a Base64 string in war_Uklad, and Zastosuj decodes it back into
 * RestoreLayoutFromStream. vrcWariantId and Nazwa track the variant in use and are kept in step by
 * Zastosuj, Zapisz and Usun. Each query opens its own connection through Zapytanie.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace elmeTia.Warianty
{
    /// <summary>
    /// Warianty układu siatki modułu (tabela zzs_Wariant z WariantyS.sql), osobne dla każdego
    /// użytkownika.
    /// </summary>
    public class Cl_Wariant
    {
        private int vrcModulId;
        private int vrcUzytkownikId;
        /// <summary>
        /// Compared in Usun to tell whether the deleted variant is the one shown.
        /// </summary>
        private int vrcWariantId = 0; // wariant w użyciu, 0 = układ z projektanta
        /// <summary>
        /// Stays null until Zaladuj, and Zastosuj and Zapisz dereference it.
        /// </summary>
        private GridControl vrcGrid = null;

        /// <summary>
        /// Nazwa wariantu w użyciu; pusta, gdy żaden nie został zastosowany.
        /// </summary>
        public string Nazwa { get; private set; }

        public Cl_Wariant(int vrpModulId, int vrpUzytkownikId)
        {
            vrcModulId = vrpModulId;
            vrcUzytkownikId = vrpUzytkownikId;
            Nazwa = "";
        }

        /// <summary>
        /// Podpina siatkę i stosuje domyślny wariant użytkownika, jeśli taki jest.
        /// </summary>
        public void Zaladuj(GridControl vrpGrid)
        {
            vrcGrid = vrpGrid;
            DataTable vrlTabela = Zapytanie("SELECT war_Id FROM zzs_Wariant WHERE war_ModulId = @modulId AND war_UzytkownikId = @uzytkownikId AND war_Domyslny = 1",
                new SqlParameter("@modulId", vrcModulId), new SqlParameter("@uzytkownikId", vrcUzytkownikId));
            // If several rows are marked default, the first one returned is applied; UstawDomyslny
            // keeps the mark on one row.
            if (vrlTabela.Rows.Count > 0)
                Zastosuj(Convert.ToInt32(vrlTabela.Rows[0]["war_Id"]));
        }

        /// <summary>
        /// Warianty modułu i użytkownika: war_Id, war_Nazwa, war_Domyslny.
        /// </summary>
        public DataTable Lista()
        {
            return Zapytanie("SELECT war_Id, war_Nazwa, war_Domyslny FROM zzs_Wariant WHERE war_ModulId = @modulId AND war_UzytkownikId = @uzytkownikId ORDER BY war_Nazwa",
                new SqlParameter("@modulId", vrcModulId), new SqlParameter("@uzytkownikId", vrcUzytkownikId));
        }

        public void Zastosuj(int vrpId)
        {
            DataTable vrlTabela = Zapytanie("SELECT war_Nazwa, war_Uklad FROM zzs_Wariant WHERE war_Id = @id", new SqlParameter("@id", vrpId));
            // An id with no row leaves the grid, the id and the name unchanged.
            if (vrlTabela.Rows.Count == 0) return;
            using (MemoryStream vrlStrumien = new MemoryStream(Convert.FromBase64String(vrlTabela.Rows[0]["war_Uklad"].ToString())))
            {
                ((GridView)vrcGrid.MainView).RestoreLayoutFromStream(vrlStrumien);
            }
            // The id and name change only after the layout has been restored, so a failed decode
            // or restore keeps the previous ones.
            vrcWariantId = vrpId;
            Nazwa = vrlTabela.Rows[0]["war_Nazwa"].ToString();
        }

        /// <summary>
        /// Zapisuje bieżący układ siatki pod nazwą; wariant o tej nazwie zostaje nadpisany.
        /// </summary>
        public void Zapisz(string vrpNazwa)
        {
            string vrlUklad;
            using (MemoryStream vrlStrumien = new MemoryStream())
            {
                ((GridView)vrcGrid.MainView).SaveLayoutToStream(vrlStrumien);
                vrlUklad = Convert.ToBase64String(vrlStrumien.ToArray());
            }
            // A match is looked up by name within this module and user, so saving under an
            // existing name overwrites its layout and leaves its war_Domyslny as it was.
            DataTable vrlTabela = Zapytanie("SELECT war_Id FROM zzs_Wariant WHERE war_ModulId = @modulId AND war_UzytkownikId = @uzytkownikId AND war_Nazwa = @nazwa",
                new SqlParameter("@modulId", vrcModulId), new SqlParameter("@uzytkownikId", vrcUzytkownikId), new SqlParameter("@nazwa", vrpNazwa));
            if (vrlTabela.Rows.Count > 0)
            {
                vrcWariantId = Convert.ToInt32(vrlTabela.Rows[0]["war_Id"]);
                Zapytanie("UPDATE zzs_Wariant SET war_Uklad = @uklad WHERE war_Id = @id",
                    new SqlParameter("@uklad", vrlUklad), new SqlParameter("@id", vrcWariantId));
            }
            else
            {
                // A new variant is never default; SCOPE_IDENTITY() comes back as a one-row,
                // one-column result holding the new war_Id.
                vrlTabela = Zapytanie("INSERT INTO zzs_Wariant (war_ModulId, war_UzytkownikId, war_Nazwa, war_Domyslny, war_Uklad) VALUES (@modulId, @uzytkownikId, @nazwa, 0, @uklad); SELECT SCOPE_IDENTITY()",
                    new SqlParameter("@modulId", vrcModulId), new SqlParameter("@uzytkownikId", vrcUzytkownikId), new SqlParameter("@nazwa", vrpNazwa), new SqlParameter("@uklad", vrlUklad));
                // SCOPE_IDENTITY() returns a decimal, so it is converted to int here.
                vrcWariantId = Convert.ToInt32(vrlTabela.Rows[0][0]);
            }
            Nazwa = vrpNazwa;
        }

        public void Usun(int vrpId)
        {
            // The row is deleted by war_Id alone, without a module or user condition.
            Zapytanie("DELETE FROM zzs_Wariant WHERE war_Id = @id", new SqlParameter("@id", vrpId));
            // Usunięty wariant w użyciu: siatka zostaje jak jest, ale bez nazwy wariantu.
            if (vrpId == vrcWariantId)
            {
                vrcWariantId = 0;
                Nazwa = "";
            }
        }

        /// <summary>
        /// Ustawia wariant jako jedyny domyślny w module dla użytkownika.
        /// </summary>
        public void UstawDomyslny(int vrpId)
        {
            // Clearing every flag of this module and user before setting one leaves exactly one
            // default when vrpId exists; for an unknown id none remains.
            Zapytanie("UPDATE zzs_Wariant SET war_Domyslny = 0 WHERE war_ModulId = @modulId AND war_UzytkownikId = @uzytkownikId",
                new SqlParameter("@modulId", vrcModulId), new SqlParameter("@uzytkownikId", vrcUzytkownikId));
            Zapytanie("UPDATE zzs_Wariant SET war_Domyslny = 1 WHERE war_Id = @id", new SqlParameter("@id", vrpId));
        }

        /// <summary>
        /// Serves both SELECT and data-changing statements; the adapter opens and closes the
        /// connection itself, and a statement with no result set leaves the returned table empty.
        /// </summary>
        private static DataTable Zapytanie(string vrpSql, params SqlParameter[] vrpParametry)
        {
            DataTable vrlTabela = new DataTable();
            using (SqlConnection cnn = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand cmd = new SqlCommand(vrpSql, cnn))
            {
                cmd.Parameters.AddRange(vrpParametry);
                new SqlDataAdapter(cmd).Fill(vrlTabela);
            }
            return vrlTabela;
        }
    }
}
