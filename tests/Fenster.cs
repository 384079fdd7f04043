using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace GardeLio.Tests
{
    // Bedient die Fenster, die während a aufgehen: jede Meldung (MessageBox) wird mit "Ja"
    // geschlossen und ihr Text in lMeldungen gesammelt, jedes andere neue Fenster geht einmal an bediene.
    internal static class Fenster
    {
        static readonly Type tMeldung = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        internal static void Mit(List<string> lMeldungen, Action a, Action<Form> bediene)
        {
            List<Form> lBedient = new List<Form>();
            foreach (Form f in Application.OpenForms)
                lBedient.Add(f);
            EventHandler h = delegate
            {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form f = Application.OpenForms[i];
                    if (!f.Visible || lBedient.Contains(f))
                        continue;
                    lBedient.Add(f);
                    if (f.GetType() == tMeldung)
                    {
                        lMeldungen.Add((string)tMeldung.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = DialogResult.Yes;
                    }
                    else
                        bediene(f);
                    return;
                }
            };
            // Application.Idle für Fenster, die ein bedientes Fenster öffnet, der Timer für Meldungen,
            // die während DoEvents aufgehen (dort kommt kein Idle)
            Application.Idle += h;
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += h;
            t.Start();
            try
            {
                a();
            }
            finally
            {
                Application.Idle -= h;
                t.Dispose();
            }
        }

        internal static void Setze(Form f, string sName, string sText)
        {
            f.Controls.Find(sName, true)[0].Text = sText;
        }

        internal static void Klicke(Form f, string sName)
        {
            ((Button)f.Controls.Find(sName, true)[0]).PerformClick();
        }
    }
}
