using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Okienko "Trwa ładowanie danych..." pokazywane modalnie na czas wczytywania; po Close
    /// można je pokazać ponownie.
    /// </summary>
    public partial class Frm_Ladowanie : Form
    {
        public Frm_Ladowanie()
        {
            InitializeComponent();
        }
    }
}
