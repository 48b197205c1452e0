/*
 * Lets the user pick a league, a season and a matchday, lists that matchday's matches with their
 * actual sign, and fills a forecast column and a top-four grid. Choosing a league fills the season
 * combo and selects its first entry. That loads the season, resets the matchday spinner and calls
 * AggiornaDati, which rebuilds the match grid and then runs CalcolaPronostico. Each grid row's Tag
 * holds its IncontroCampionato, and the forecast step finds rows through it, so the grid must be
 * filled before forecasts are computed. Changing the matchday repeats both steps; changing doubles
 * or triples reruns only the forecast.
 */
using CalcioWinner_BL;
using CalcioWinner_DL;
using MSUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CalcioWinner
{
    public partial class FormPronostico : Form
    {
        /// <summary>
        /// Seasons last loaded for the chosen league, replaced on every league change and used as
        /// the season combo's items.
        /// </summary>
        private List<object> _campionatiPerLega = new List<object>();
        private List<object> _incontriPerCampionato = new List<object>();
        /// <summary>
        /// Season currently shown; while it is null, the grid fill and the forecast both do
        /// nothing.
        /// </summary>
        private Campionato _campionatoSelezionato = null;

        public FormPronostico()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it configures the grids, spinner and combo
            // that InitializeComponent creates.
            PrepareForm();
        }

        #region allarmi generali
        private void FormPronostico_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape closes it even while a child control has
            // focus.
            if (e.KeyCode == Keys.Escape)
                CloseForm();
        }
        #endregion

        #region macro
        private void PrepareForm()
        {
            // Matchday numbers start at 1 and are passed straight to GetGiornata.
            numericUpDownGiornata.Minimum = 1;

            Statiche.SetGridStyle(dataGridViewGiornata);
            // Column positions matter: CalcolaPronostico reads the actual sign from cell 1 and
            // writes the pick into cell 2.
            dataGridViewGiornata.Columns.Add("Squadre", "Squadre");
            dataGridViewGiornata.Columns[0].Width = 150;
            dataGridViewGiornata.Columns.Add("Segno", "Segno");
            dataGridViewGiornata.Columns[1].Width = 40;
            dataGridViewGiornata.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewGiornata.Columns.Add("Pronostico", "Pronostico");
            dataGridViewGiornata.Columns[2].Width = 80;
            dataGridViewGiornata.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            // The top-four grid has only two columns: the team pair and the pick shown for it.
            Statiche.SetGridStyle(dataGridViewTop4);
            dataGridViewTop4.Columns.Add("Squadre", "Squadre");
            dataGridViewTop4.Columns[0].Width = 150;
            dataGridViewTop4.Columns.Add("Pronostico", "Pronostico");
            dataGridViewTop4.Columns[1].Width = 80;
            dataGridViewTop4.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //popolamento combo
            Others.LoadComboFromEnum(typeof(Lega), comboBoxLega, null);
        }

        private void CloseForm()
        {
            Close();
        }
        #endregion

        #region eventi

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        private void comboBoxLega_SelectedIndexChanged(object sender, EventArgs e)
        {
            CaricaCampionatiPerLega();
        }

        #endregion

        #region eventi mio

        private void CaricaCampionatiPerLega()
        {
            // The selected item is a StringValuePair whose Value is cast back to Lega, which
            // relies on the combo having been filled from that enum.
            _campionatiPerLega = Statiche.dlMgr.CaricaCampionatiLega((Lega)((StringValuePair)comboBoxLega.SelectedItem).Value);

            // Clearing the items fires the season SelectedIndexChanged with no selection. That
            // handler ignores it, so with no seasons for the league _campionatoSelezionato is left
            // as it was.
            comboBoxStagioni.Items.Clear();

            foreach (var campionato in _campionatiPerLega)
            {
                comboBoxStagioni.Items.Add(campionato);
            }
            // Selecting index 0 fires comboBoxStagioni_SelectedIndexChanged, which loads and shows
            // the first season.
            if (comboBoxStagioni.Items.Count > 0)
                comboBoxStagioni.SelectedIndex = 0;
        }

        private void comboBoxStagioni_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxStagioni.SelectedItem != null)
            {
                _campionatoSelezionato = (Campionato)comboBoxStagioni.SelectedItem;
                // The season must be loaded before its Giornate count is read for the spinner's
                // Maximum.
                Statiche.dlMgr.CaricaCampionato(_campionatoSelezionato);
                
                numericUpDownGiornata.Maximum = _campionatoSelezionato.Giornate.Count;
                // Maximum is set before Value. If the value was already 1, no ValueChanged fires,
                // so AggiornaDati is called explicitly below.
                numericUpDownGiornata.Value = 1;

                AggiornaDati();
            }
        }

        private void VisualizzaGiornataCampionato()
        {
            // Rows are cleared even with no season, so an old matchday never stays visible.
            dataGridViewGiornata.Rows.Clear();

            if (_campionatoSelezionato != null)
            {
                GiornataCampionato giornata = _campionatoSelezionato.GetGiornata((int)numericUpDownGiornata.Value);
                foreach (IncontroCampionato incontro in giornata.Incontri)
                {
                    string segno = "";
                    // Only a valid matchday shows real signs; "-" marks the rest, and the hit
                    // count skips such rows.
                    if (giornata.Valida)
                        segno = EnumUtils.GetDescription(incontro.Risultato);
                    else
                        segno = "-";
                    // The pick column starts as "-", and that text stays for any match that gets
                    // no forecast.
                    int i = dataGridViewGiornata.Rows.Add(new[] { _campionatoSelezionato.GetSquadra(incontro.IdSquadraCasa).Nome + " - " + _campionatoSelezionato.GetSquadra(incontro.IdSquadraOspite).Nome, segno, "-" });
                    // The Tag keeps the match object so CalcolaPronostico can find this row again
                    // by reference after sorting.
                    dataGridViewGiornata.Rows[i].Tag = incontro;
                }

                // Sorting by team names is safe for later lookups because rows are matched through
                // Tag, not position.
                dataGridViewGiornata.Sort(dataGridViewGiornata.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }
        }

        private void numericUpDownGiornata_ValueChanged(object sender, EventArgs e)
        {
            AggiornaDati();
        }

        private void AggiornaDati()
        {
            // Order matters: the forecast reads the rows this call has just built.
            VisualizzaGiornataCampionato();
            CalcolaPronostico();
        }

        /// <summary>
        /// Rebuilds the forecast column and the top four for the shown matchday. Reruns on every
        /// change of league, season, matchday, doubles or triples, and reloads every other season of
        /// the league each time.
        /// </summary>
        private void CalcolaPronostico()
        {
            if (_campionatoSelezionato == null)
                return;

            // Doubles plus triples may total at most 10; for example 6 + 5 = 11 disables both
            // grids, shows the message and leaves the pick cells unchanged.
            if ((int)numericUpDownDoppie.Value + (int)numericUpDownTriple.Value > 10)
            {
                Statiche.DisableGrid(dataGridViewGiornata);
                Statiche.DisableGrid(dataGridViewTop4);

                MessageBox.Show("La somma delle doppie con le triple deve essere al massimo di 10", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Applies the PrepareForm style again, after any DisableGrid call from an earlier
            // rejected count.
            Statiche.SetGridStyle(dataGridViewGiornata);
            Statiche.SetGridStyle(dataGridViewTop4);

            CalcioGenetica calcioGenetica = new CalcioGenetica();

            //calcolo patrimonio genetico campionato medio
            Dictionary<string, DatoCampionamento> campionamentoMedio = new Dictionary<string, DatoCampionamento>();

            // Samples are pooled across every other season of the chosen league, so the selected
            // season's own results never feed its forecasts. Lists from the same key are
            // concatenated, not averaged.
            List<object> campionati = Statiche.dlMgr.CaricaCampionatiLega((Lega)((StringValuePair)comboBoxLega.SelectedItem).Value);

            foreach (Campionato camp in campionati)
            {
                if (camp.ID == _campionatoSelezionato.ID)
                    continue;
                // Each other season is loaded before its samples are computed; -1 is passed
                // through unchanged.
                Statiche.dlMgr.CaricaCampionato(camp);

                PatrimonioGeneticoCampionato patrimonioGeneticoCampionato = calcioGenetica.CalcolaPatrimonioGeneticoCampionato(camp, -1);

                foreach (String chiave in patrimonioGeneticoCampionato.Campionamento.Keys)
                {
                    DatoCampionamento valoreMedio = null;
                    DatoCampionamento valoreCampioneGenetico = null;
                    // The key comes from this same dictionary's Keys, so the lookup always finds a
                    // value.
                    patrimonioGeneticoCampionato.Campionamento.TryGetValue(chiave, out valoreCampioneGenetico);
                    campionamentoMedio.TryGetValue(chiave, out valoreMedio);

                    // The first season that has a key creates its pooled entry. If season A has 3
                    // samples under a key and season B has 2, the pooled entry ends with 5.
                    if (valoreMedio == null)
                    {
                        valoreMedio = new DatoCampionamento();
                        campionamentoMedio.Add(chiave, valoreMedio);
                    }

                    valoreMedio.Dati.AddRange(valoreCampioneGenetico.Dati);
                }
            }

            // pronostici collects every pick actually written. mapPron holds the candidates still
            // unassigned and shrinks as triples and doubles take matches.
            Dictionary<IncontroCampionato, Pronostico> pronostici = new Dictionary<IncontroCampionato, Pronostico>();
            Dictionary<IncontroCampionato, Pronostico> mapPron = new Dictionary<IncontroCampionato, Pronostico>();

            //calcolo pronostici
            foreach (DataGridViewRow row in dataGridViewGiornata.Rows)
            {
                IncontroCampionato incontro = (IncontroCampionato)row.Tag;

                // The pattern comes from the selected season, but it is looked up in samples
                // pooled from the other seasons.
                CromosomaIncontro cromosoma = calcioGenetica.CalcolaCromosomaIncontro(_campionatoSelezionato, incontro);
                // A match with no pattern, or with a pattern never seen in the other seasons, gets no
                // forecast and keeps "-" in the forecast column.
                if (cromosoma != null)
                {
                    DatoCampionamento datoCampionamento;
                    campionamentoMedio.TryGetValue(cromosoma.Cromosoma, out datoCampionamento);

                    if (datoCampionamento != null)
                    {
                        Pronostico pronostico = datoCampionamento.OttieniPronostico();
                        mapPron.Add(incontro, pronostico);
                    }
                }
            }

            //calcolo 1x2
            List<KeyValuePair<IncontroCampionato, Pronostico>> tripla = mapPron.ToList();

            // Define the comparison for sorting by pronostico coefficent.
            tripla.Sort((pair1, pair2) =>
            {
                // Negating CompareTo sorts by triple coefficient from highest to lowest.
                return -pair1.Value.CoefficienteTripla.CompareTo(pair2.Value.CoefficienteTripla);
            }
            );

            #region TRIPLA
            // k is 1-based and stops at whichever is smaller, the triple count or the candidate
            // count; 3 triples with 2 candidates marks 2 rows.
            for (int k = 1; k <= (int)numericUpDownTriple.Value && k <= tripla.Count; k++)
            {
                Pronostico pronostico = tripla[k - 1].Value;
                IncontroCampionato incontro = tripla[k - 1].Key;

                foreach (DataGridViewRow row in dataGridViewGiornata.Rows)
                {
                    if (row.Tag == incontro)
                    {
                        row.Cells[2].Value = "1X2";
                        pronostici.Add(incontro, pronostico);
                        // Removing the match keeps it out of the double and fixed passes; the loop
                        // walks the separate tripla list, so removal does not disturb it.
                        mapPron.Remove(incontro);
                    }

                }
            }
            #endregion

            //calcolo doppie
            List<KeyValuePair<IncontroCampionato, Pronostico>> doppia = mapPron.ToList();
            
            // Define the comparison for sorting by pronostico coefficent.
            doppia.Sort((pair1, pair2) =>
            {
                // Sorted by double coefficient, highest first.
                return -pair1.Value.CoefficienteDoppia.CompareTo(pair2.Value.CoefficienteDoppia);
            }
            );

            #region DOPPIA
            for (int k = 1; k <= (int)numericUpDownDoppie.Value && k <= doppia.Count; k++)
            {
                Pronostico pronostico = doppia[k - 1].Value;
                IncontroCampionato incontro = doppia[k - 1].Key;

                foreach (DataGridViewRow row in dataGridViewGiornata.Rows)
                {
                    if (row.Tag == incontro)
                    {
                        // The cell shows the two-sign text from Doppia.
                        row.Cells[2].Value = pronostico.Doppia;
                        pronostici.Add(incontro, pronostico);
                        mapPron.Remove(incontro);
                    }

                }
            }
            #endregion


            #region NO SCELTA
            //no scelta
            foreach (IncontroCampionato incontro in mapPron.Keys)
            {
                Pronostico pronostico;
                mapPron.TryGetValue(incontro, out pronostico);

                foreach (DataGridViewRow row in dataGridViewGiornata.Rows)
                {
                    if (row.Tag == incontro)
                    {
                        row.Cells[2].Value = pronostico.Fissa;
                        pronostici.Add(incontro, pronostico);
                    }
                }
            }
            #endregion

            #region RISULTATI INDOVINATI
            //calcolo risultati indovinati
            int risInd = 0;
            foreach (DataGridViewRow row in dataGridViewGiornata.Rows)
            {
                // A row counts as a hit when the pick text contains the actual sign, so a triple
                // always hits and a double "1X" hits on "1" or "X". A match with no sign ("-") has
                // no result to hit.
                if (row.Cells[1].Value.ToString() != "-" && row.Cells[2].Value.ToString().Contains(row.Cells[1].Value.ToString()))
                    risInd++;
            }
            labelRisInd.Text = risInd.ToString();
            #endregion

            #region top4
            // The top four are drawn from all matches that got a pick of any kind, ranked by the
            // fixed coefficient from highest to lowest.
            List<KeyValuePair<IncontroCampionato, Pronostico>> top4 = pronostici.ToList();

            // Define the comparison for sorting by pronostico coefficent.
            top4.Sort((pair1, pair2) =>
            {
                return -pair1.Value.CoefficienteFissa.CompareTo(pair2.Value.CoefficienteFissa);
            }
            );

            dataGridViewTop4.Rows.Clear();
            // Shows at most four rows, and fewer when fewer matches have a pick.
            for (int i = 0; i < 4 && i < top4.Count; i++)
            {
                Pronostico pronostico = top4[i].Value;
                IncontroCampionato incontro = top4[i].Key;

                string risultato = "";
                // Even positions show the fixed pick and odd ones the double, so ranks 1 and 3 get
                // Fissa and ranks 2 and 4 get Doppia.
                if (i % 2 == 0)
                {
                    risultato = pronostico.Fissa;
                }
                else
                    risultato = pronostico.Doppia;

                int e = dataGridViewTop4.Rows.Add(new[] { _campionatoSelezionato.GetSquadra(incontro.IdSquadraCasa).Nome + " - " + _campionatoSelezionato.GetSquadra(incontro.IdSquadraOspite).Nome, risultato });
                dataGridViewTop4.Rows[e].Tag = incontro;
            }
            #endregion
        }

        private void numericUpDownDoppie_ValueChanged(object sender, EventArgs e)
        {
            // Reruns the forecast on the rows already shown, without rebuilding the matchday grid.
            CalcolaPronostico();
        }

        private void numericUpDownTriple_ValueChanged(object sender, EventArgs e)
        {
            CalcolaPronostico();
        }
        #endregion
    }
}
