/*
 * Checks DLManager against the test database. A league's seasons must come back filtered and
 * sorted, with Lega stored as its code, and filling a season twice must give its rounds, results
 * and teams only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalcioWinner_DL;
using MSCommonClasses;
using Xunit;

namespace Tests
{
    public class DatiTests : IDisposable
    {
        private readonly DLManager _manager;
        private readonly List<Squadra> _squadre;

        public DatiTests()
        {
            // xUnit builds a new instance for each test, so every test starts from empty tables
            // and the teams Roma, Lazio, Milan and Inter at indexes 0 to 3.
            _manager = new DLManager(TestDatabase.ConnectionString, DatabaseType.MOD_MYSQL);
            _manager.OpenConnection();
            Dati.Svuota(_manager);
            _squadre = Dati.Squadre(_manager, "Roma", "Lazio", "Milan", "Inter");
        }

        public void Dispose()
        {
            _manager.CloseConnection();
        }

        [Fact]
        public void CaricaCampionatiLegaGivesOnlyThatLeagueBySeason()
        {
            // Written out of season order, so the assertion checks the sort by Stagione rather
            // than the order of insertion.
            Dati.Scrivi(_manager, Lega.SerieA, "2021/2022", _squadre);
            Dati.Scrivi(_manager, Lega.SerieB, "2020/2021", _squadre);
            Dati.Scrivi(_manager, Lega.SerieA, "2020/2021", _squadre);

            List<Campionato> serieA = _manager.CaricaCampionatiLega(Lega.SerieA).Cast<Campionato>().ToList();
            Assert.Equal(new[] { "2020/2021", "2021/2022" }, serieA.Select(c => c.ToString()));
            Assert.All(serieA, c => Assert.Equal(Lega.SerieA, c.Lega));
            Assert.Equal(Lega.SerieB, ((Campionato)_manager.CaricaCampionatiLega(Lega.SerieB).Single()).Lega);

            // Reading the column raw shows what was stored: the DBValue codes of Lega, in
            // insertion order.
            IDataReader reader = _manager.LoadFromSqlFlat("SELECT Lega FROM Campionato ORDER BY ID");
            List<string> codici = new List<string>();
            while (reader.Read())
                codici.Add(reader.GetString(0));
            reader.Close();
            Assert.Equal(new[] { "A", "B", "A" }, codici);
        }

        [Fact]
        public void CaricaCampionatoFillsRoundsAndTeamsOnceAgainOnReload()
        {
            // Round 1 ends 2-1 (1) and 0-0 (X); round 2 has one unplayed match, which makes that
            // round not Valida.
            Campionato scritto = Dati.Scrivi(_manager, Lega.SerieA, "2020/2021", _squadre,
                Dati.Incontro(1, 0, 1, 2, 1), Dati.Incontro(1, 2, 3, 0, 0),
                Dati.Incontro(2, 1, 2, 1, 3), Dati.Incontro(2, 3, 0, null, null));
            Dati.Scrivi(_manager, Lega.SerieA, "2021/2022", _squadre, Dati.Incontro(1, 3, 2, 1, 0));

            // Index 0 is 2020/2021, the earlier season, since the list is sorted by Stagione.
            Campionato campionato = (Campionato)_manager.CaricaCampionatiLega(Lega.SerieA)[0];
            _manager.CaricaCampionato(campionato);
            _manager.CaricaCampionato(campionato);

            Assert.Equal(scritto.ID, campionato.ID);
            Assert.Equal(new[] { 1, 2 }, campionato.Giornate.Keys);
            GiornataCampionato prima = campionato.GetGiornata(1);
            Assert.True(prima.Valida);
            Assert.Equal(Risultato.Vittoria, prima.Incontri[0].Risultato);
            Assert.Equal(Risultato.Nulla, prima.Incontri[1].Risultato);
            Assert.Equal(2, prima.Incontri[0].GolCasa);
            Assert.False(campionato.GetGiornata(2).Valida);
            Assert.Equal(2, campionato.GetGiornata(2).Incontri.Count);
            Assert.Null(campionato.GetGiornata(3));
            // The second match of round 1 is Milan - Inter, teams 2 and 3, so its away side is
            // Inter.
            Assert.Equal("Inter", campionato.GetSquadra(prima.Incontri[1].IdSquadraOspite).Nome);
            Assert.Equal("Roma", campionato.GetSquadra(_squadre[0].ID).Nome);
        }
    }
}
