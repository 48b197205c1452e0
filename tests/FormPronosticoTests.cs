/*
 * Drives the forecast window through its private controls on a fixed set of seasons. It checks the
 * rows, signs, forecasts and hit counts shown as the league, season, round and numbers of doubles
 * and triples change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalcioWinner;
using CalcioWinner_DL;
using MSCommonClasses;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The forecast window on the test database, as Program.Main joins it. Needs a display (Xvfb).
    /// </summary>
    public class FormPronosticoTests : IDisposable
    {
        private readonly FormPronostico _form;

        public FormPronosticoTests()
        {
            // The form works against the shared Statiche.dlMgr, so the test sets and opens it as
            // Program.Main does.
            Statiche.dlMgr = new DLManager(TestDatabase.ConnectionString, DatabaseType.MOD_MYSQL);
            Statiche.dlMgr.OpenConnection();
            Dati.Svuota(Statiche.dlMgr);
            // Team indexes used below: Roma 0, Lazio 1, Milan 2, Inter 3, Bari 4, Lecce 5.
            List<Squadra> squadre = Dati.Squadre(Statiche.dlMgr, "Roma", "Lazio", "Milan", "Inter", "Bari", "Lecce");
            // Serie A 2020/2021: round 1 is Lazio - Roma 1-1 and Inter - Milan 0-2; round 2 is
            // unplayed.
            Dati.Scrivi(Statiche.dlMgr, Lega.SerieA, "2020/2021", squadre,
                Dati.Incontro(1, 1, 0, 1, 1), Dati.Incontro(1, 3, 2, 0, 2),
                Dati.Incontro(2, 0, 3, null, null), Dati.Incontro(2, 2, 1, null, null));
            Dati.Scrivi(Statiche.dlMgr, Lega.SerieB, "2020/2021", squadre, Dati.Incontro(1, 4, 5, 1, 0));
            // Serie A 2019/2020: round 1 is Roma - Lazio 2-0 and Milan - Inter 1-1; round 2 is
            // Lazio - Milan 0-1 and Inter - Roma 2-2.
            Dati.Scrivi(Statiche.dlMgr, Lega.SerieA, "2019/2020", squadre,
                Dati.Incontro(1, 0, 1, 2, 0), Dati.Incontro(1, 2, 3, 1, 1),
                Dati.Incontro(2, 1, 2, 0, 1), Dati.Incontro(2, 3, 0, 2, 2));

            _form = new FormPronostico();
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
            Statiche.dlMgr.CloseConnection();
        }

        /// <summary>
        /// Reads a private field of the form by its name, so renaming a control breaks these tests
        /// only when they run.
        /// </summary>
        private T Campo<T>(string nome)
        {
            return (T)typeof(FormPronostico).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        /// <summary>
        /// Returns each row as the texts of its cells: match, actual sign, forecast.
        /// </summary>
        private List<string[]> Righe(string griglia)
        {
            return Campo<DataGridView>(griglia).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToList();
        }

        [Fact]
        public void ForecastsTheChosenLeaguesRounds()
        {
            ComboBox leghe = Campo<ComboBox>("comboBoxLega");
            ComboBox stagioni = Campo<ComboBox>("comboBoxStagioni");
            Assert.Equal(new[] { "Serie A", "Serie B" }, leghe.Items.Cast<object>().Select(i => i.ToString()));

            // Choosing Serie A lists its seasons sorted, and the test expects the first,
            // 2019/2020, to be shown at round 1.
            leghe.SelectedIndex = 0;
            Assert.Equal(new[] { "2019/2020", "2020/2021" }, stagioni.Items.Cast<object>().Select(i => i.ToString()));
            List<string[]> giornata = Righe("dataGridViewGiornata");
            Assert.Equal(new[] { "Milan - Inter", "Roma - Lazio" }, giornata.Select(r => r[0]));
            Assert.Equal(new[] { "X", "1" }, giornata.Select(r => r[1]));
            // 2019/2020 draws only on the other season: round 1 of 2020/2021, pattern BBBB, ended X and 2: 0/50/50.
            Assert.Equal(new[] { "X", "X" }, giornata.Select(r => r[2]));
            // One hit: Milan - Inter was forecast X and ended X.
            Assert.Equal("1", Campo<Label>("labelRisInd").Text);
            List<string[]> top4 = Righe("dataGridViewTop4");
            // Only the names are sorted, so the test leaves the row order of top4 free while
            // fixing the order of its signs.
            Assert.Equal(new[] { "Milan - Inter", "Roma - Lazio" }, top4.Select(r => r[0]).OrderBy(s => s));
            Assert.Equal(new[] { "X", "X2" }, top4.Select(r => r[1]));

            // Round 2's pattern BBAA is seen only in 2019/2020 itself, so it is not forecast.
            Campo<NumericUpDown>("numericUpDownGiornata").Value = 2;
            giornata = Righe("dataGridViewGiornata");
            Assert.Equal(new[] { "Inter - Roma", "Lazio - Milan" }, giornata.Select(r => r[0]));
            Assert.Equal(new[] { "X", "2" }, giornata.Select(r => r[1]));
            Assert.Equal(new[] { "-", "-" }, giornata.Select(r => r[2]));
            Assert.Equal("0", Campo<Label>("labelRisInd").Text);

            // 2020/2021 draws on 2019/2020, whose round 1 ended 1 and X: 50/50/0.
            stagioni.SelectedIndex = 1;
            giornata = Righe("dataGridViewGiornata");
            Assert.Equal(new[] { "2", "X" }, giornata.Select(r => r[1]));
            Assert.Equal(new[] { "1", "1" }, giornata.Select(r => r[2]));
            Assert.Equal("0", Campo<Label>("labelRisInd").Text);
            // With two doubles each forecast gets two signs; Lazio - Roma ended X, which falls
            // inside 1X and gives the single hit.
            Campo<NumericUpDown>("numericUpDownDoppie").Value = 2;
            Assert.Equal(new[] { "1X", "1X" }, Righe("dataGridViewGiornata").Select(r => r[2]));
            Assert.Equal("1", Campo<Label>("labelRisInd").Text);

            // The round still to play shows no signs but is forecast.
            Campo<NumericUpDown>("numericUpDownDoppie").Value = 1;
            Campo<NumericUpDown>("numericUpDownTriple").Value = 1;
            Campo<NumericUpDown>("numericUpDownGiornata").Value = 2;
            giornata = Righe("dataGridViewGiornata");
            Assert.Equal(new[] { "Milan - Lazio", "Roma - Inter" }, giornata.Select(r => r[0]));
            Assert.Equal(new[] { "-", "-" }, giornata.Select(r => r[1]));
            Assert.Equal(new[] { "1X2", "X2" }, giornata.Select(r => r[2]).OrderBy(s => s));

            // Switching league reloads the season list, so only Serie B's season and its one match
            // remain.
            leghe.SelectedIndex = 1;
            Assert.Equal(new[] { "2020/2021" }, stagioni.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(new[] { "Bari - Lecce" }, Righe("dataGridViewGiornata").Select(r => r[0]));

            Campo<ToolStripButton>("toolStripButton2").PerformClick();
            // toolStripButton2 closes the window, and closing a form shown with Show disposes it.
            Assert.True(_form.IsDisposed);
        }
    }
}
