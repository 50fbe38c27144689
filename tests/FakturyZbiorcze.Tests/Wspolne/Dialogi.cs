using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace FakturyZbiorcze.Tests
{
    /// <summary>
    /// Odpowiada na okna modalne tak, jak zrobiłby to użytkownik: zegar w wątku okien oddaje
    /// każde widoczne okno modalne obsłudze, która zwraca true, gdy je obsłużyła.
    /// </summary>
    public static class Dialogi
    {
        public static List<string> Komunikaty = new List<string>();

        public static IDisposable Odpowiadaj(Func<Form, bool> vrpObsluga)
        {
            System.Windows.Forms.Timer vrlZegar = new System.Windows.Forms.Timer();
            vrlZegar.Interval = 50;
            vrlZegar.Tick += delegate
            {
                foreach (Form vrlOkno in Application.OpenForms.Cast<Form>().ToList())
                    if (vrlOkno.Visible && vrlOkno.Modal && !vrlOkno.IsDisposed)
                        vrpObsluga(vrlOkno);
            };
            vrlZegar.Start();
            return vrlZegar;
        }

        /// <summary>
        /// Odpowiada na komunikaty (XtraMessageBox) przyciskiem o danym wyniku i zapamiętuje ich treść;
        /// etykieta niższa niż jej tekst zapisuje się jako "(ucięty)".
        /// </summary>
        public static IDisposable Komunikat(DialogResult vrpOdpowiedz)
        {
            return Odpowiadaj(vrlOkno =>
            {
                Button vrlPrzycisk = Przyciski(vrlOkno).FirstOrDefault(p => p.DialogResult == vrpOdpowiedz)
                    ?? Przyciski(vrlOkno).FirstOrDefault(p => p.DialogResult != DialogResult.None);
                if (!(vrlOkno is DevExpress.XtraEditors.XtraMessageBoxForm) || vrlPrzycisk == null)
                    return false;
                Komunikaty.Add(string.Join(" ", vrlOkno.Controls.Cast<Control>().OfType<Label>()
                    .Select(l => l.Height < l.GetPreferredSize(new System.Drawing.Size(l.Width, 0)).Height ? "(ucięty)" : l.Text)));
                vrlPrzycisk.PerformClick();
                return true;
            });
        }

        public static T Kontrolka<T>(Control vrpOkno, string vrpNazwa) where T : Control
        {
            return (T)vrpOkno.Controls.Find(vrpNazwa, true).Single();
        }

        /// <summary>Pole (także prywatne, także klasy bazowej) obiektu, np. składnik paska albo nawigacji.</summary>
        public static T Pole<T>(object vrpObiekt, string vrpNazwa)
        {
            for (Type vrlTyp = vrpObiekt.GetType(); vrlTyp != null; vrlTyp = vrlTyp.BaseType)
            {
                FieldInfo vrlPole = vrlTyp.GetField(vrpNazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (vrlPole != null)
                    return (T)vrlPole.GetValue(vrpObiekt);
            }
            throw new MissingFieldException(vrpNazwa);
        }

        public static IEnumerable<Button> Przyciski(Control vrpRodzic)
        {
            foreach (Control vrlKontrolka in vrpRodzic.Controls)
            {
                if (vrlKontrolka is Button)
                    yield return (Button)vrlKontrolka;
                foreach (Button vrlPrzycisk in Przyciski(vrlKontrolka))
                    yield return vrlPrzycisk;
            }
        }

        /// <summary>
        /// Przetwarza komunikaty okien, aż warunek będzie spełniony (najwyżej 30 s).
        /// </summary>
        public static void Czekaj(Func<bool> vrpWarunek)
        {
            DateTime vrlKoniec = DateTime.Now.AddSeconds(30);
            while (!vrpWarunek())
            {
                if (DateTime.Now > vrlKoniec)
                    throw new TimeoutException("Warunek nie został spełniony w czasie.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
