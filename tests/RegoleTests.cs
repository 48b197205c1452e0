/*
 * Checks the statistics, genetics and prediction rules against one small in-memory championship,
 * which the first three tests share. In that fixture the third round is never counted as played,
 * because one of its matches has no score. The statistics test works out team totals from the
 * played rounds. The genetics tests turn earlier rounds into chromosome strings and group played
 * matches by string. The last two tests check how lists of results become rounded percentages and
 * how those percentages pick a tip.
 */
using System.Collections.Generic;
using System.Linq;
using CalcioWinner_BL;
using CalcioWinner_DL;
using Xunit;

namespace Tests
{
    public class RegoleTests
    {
        // Round 1 and 2 played; round 3 has a match still to play, so it is not valid.
        private readonly Campionato _campionato = Dati.InMemoria(
            Dati.Incontro(1, 1, 2, 2, 1), Dati.Incontro(1, 3, 4, 0, 0),
            Dati.Incontro(2, 2, 3, 0, 2), Dati.Incontro(2, 4, 1, 1, 1),
            Dati.Incontro(3, 1, 3, 5, 0), Dati.Incontro(3, 2, 4, null, null));

        /// <summary>
        /// Joins results with commas through each value's ToString, so the enum names give strings
        /// such as Vittoria,Nulla.
        /// </summary>
        private static string Elenco(IEnumerable<Risultato> risultati)
        {
            return string.Join(",", risultati);
        }

        [Fact]
        public void MotoreStatisticoTalliesValidRoundsUpToTheOneAsked()
        {
            // Asking for round 3 counts only rounds 1 and 2, since round 3 is not fully played. By
            // the asserts, the Incontro arguments read as round, home, away, home goals and away
            // goals.
            StatisticaGiornata tutte = new MotoreStatistico().Calcola(3, _campionato);

            StatisticaSquadra prima = tutte.LeggiStatisticaSquadra(1);
            Assert.Equal(1, prima.VinteCasa);
            Assert.Equal(1, prima.NulleFuori);
            Assert.Equal(2, prima.Giocate);
            // Team 1 beat team 2 2-1 at home and drew 1-1 away to team 4: one win and one draw
            // give 4 points.
            Assert.Equal(4, prima.Punti);
            Assert.Equal(2, prima.GolFattiCasa);
            Assert.Equal(1, prima.GolSubitiCasa);
            Assert.Equal(1, prima.GolFattiFuori);
            Assert.Equal(1, prima.GolSubitiFuori);

            StatisticaSquadra seconda = tutte.LeggiStatisticaSquadra(2);
            Assert.Equal(1, seconda.PerseFuori);
            Assert.Equal(1, seconda.PerseCasa);
            // Team 2 conceded 2 goals in each of its two games, so 4 in all.
            Assert.Equal(4, seconda.GolSubiti);

            StatisticaSquadra terza = tutte.LeggiStatisticaSquadra(3);
            Assert.Equal(1, terza.NulleCasa);
            Assert.Equal(1, terza.VinteFuori);
            Assert.Equal(2, terza.GolFattiFuori);

            // A limit of 1 keeps only round 1, one match for team 1; a limit of 0 keeps nothing,
            // and the team then reads as null.
            Assert.Equal(1, new MotoreStatistico().Calcola(1, _campionato).LeggiStatisticaSquadra(1).Giocate);
            Assert.Null(new MotoreStatistico().Calcola(0, _campionato).LeggiStatisticaSquadra(1));
        }

        [Fact]
        public void CromosomaIncontroUsesEarlierRoundsAndFallsBackToFiftyFifty()
        {
            CalcioGenetica genetica = new CalcioGenetica();

            // The first round 3 match, team 1 against team 3, takes its genes from rounds 1 and 2
            // and its result from the 5-0 score, a home win.
            CromosomaIncontro terzaGiornata = genetica.CalcolaCromosomaIncontro(_campionato, _campionato.GetGiornata(3).Incontri[0]);
            Assert.Equal("CAAC", terzaGiornata.Cromosoma);
            Assert.Equal(Risultato.Vittoria, terzaGiornata.Risultato);

            // No home game for the home side nor away game for the guests: 50 for the win shares, 0 for the loss shares.
            Assert.Equal("BBAA", genetica.CalcolaCromosomaIncontro(_campionato, _campionato.GetGiornata(2).Incontri[0]).Cromosoma);
            // No earlier match at all.
            Assert.Equal("BBBB", genetica.CalcolaCromosomaIncontro(_campionato, _campionato.GetGiornata(1).Incontri[0]).Cromosoma);

            // These asserts pin the band edges: 33 maps to A, 34 and 66 to B, 67 to C, and 101
            // gives no left gene.
            Assert.Equal("AB", new GeneIncontro(33, 34).Gene);
            Assert.Equal("BC", new GeneIncontro(66, 67).Gene);
            Assert.Null(new GeneIncontro(101, 0).Sinistra);
        }

        [Fact]
        public void PatrimonioGeneticoSamplesValidRoundsGroupedByPattern()
        {
            CalcioGenetica genetica = new CalcioGenetica();

            // -1 takes every valid round, so round 3 is left out of both the per-round map and the
            // sampling.
            PatrimonioGeneticoCampionato tutte = genetica.CalcolaPatrimonioGeneticoCampionato(_campionato, -1);
            Assert.Equal(new[] { 1, 2 }, tutte.Patrimonio.Keys);
            Assert.Equal(2, tutte.GetPatrimonioGiornata(1).Cromosomi.Count);
            Assert.Null(tutte.GetPatrimonioGiornata(3));
            // Neither round 1 match has an earlier match, so both are BBBB, with a 2-1 home win
            // and a 0-0 draw; both round 2 matches give BBAA, with a 0-2 home loss and a 1-1 draw.
            Assert.Equal(new[] { "BBBB", "BBAA" }, tutte.Campionamento.Keys);
            Assert.Equal("Vittoria,Nulla", Elenco(tutte.Campionamento["BBBB"].Dati));
            Assert.Equal("Sconfitta,Nulla", Elenco(tutte.Campionamento["BBAA"].Dati));

            // A round number keeps only that round.
            PatrimonioGeneticoCampionato seconda = genetica.CalcolaPatrimonioGeneticoCampionato(_campionato, 2);
            Assert.Equal(new[] { 2 }, seconda.Patrimonio.Keys);
            Assert.Equal(new[] { "BBAA" }, seconda.Campionamento.Keys);

            // Round 3 is not valid, so nothing is sampled.
            Assert.Empty(genetica.CalcolaPatrimonioGeneticoCampionato(_campionato, 3).Patrimonio);
        }

        [Fact]
        public void OttieniPronosticoGivesRoundedSharesWithTheAwayShareAsRemainder()
        {
            DatoCampionamento tre = new DatoCampionamento();
            tre.Dati.AddRange(new[] { Risultato.Vittoria, Risultato.Nulla, Risultato.Sconfitta });
            Pronostico terzi = tre.OttieniPronostico();
            // Each result is one third, 33.33, which rounds to 33 for home and draw; away is the
            // remainder, 100-33-33 = 34, so the three shares total 100.
            Assert.Equal(new[] { 33, 33, 34 }, new[] { terzi.Prob1, terzi.ProbX, terzi.Prob2 });

            DatoCampionamento due = new DatoCampionamento();
            due.Dati.AddRange(new[] { Risultato.Vittoria, Risultato.Vittoria, Risultato.Nulla });
            Pronostico pronostico = due.OttieniPronostico();
            // Two wins of three, 66.67, round to 67, and one draw gives 33; away is the remainder,
            // 100-67-33 = 0.
            Assert.Equal(new[] { 67, 33, 0 }, new[] { pronostico.Prob1, pronostico.ProbX, pronostico.Prob2 });
        }

        [Fact]
        public void PronosticoPicksAndBreaksTies()
        {
            Pronostico netto = new Pronostico { Prob1 = 50, ProbX = 30, Prob2 = 20 };
            Assert.Equal("1", netto.Fissa);
            Assert.Equal("1X", netto.Doppia);
            Assert.Equal(50, netto.CoefficienteFissa);
            // In these asserts the double coefficient equals the gap between the two highest
            // shares: 50-30 = 20, 60-30 = 30 and 40-40 = 0.
            Assert.Equal(20, netto.CoefficienteDoppia);
            Assert.Equal(60, netto.CoefficienteTripla);

            Pronostico ospite = new Pronostico { Prob1 = 10, ProbX = 30, Prob2 = 60 };
            Assert.Equal("2", ospite.Fissa);
            Assert.Equal("X2", ospite.Doppia);
            Assert.Equal(30, ospite.CoefficienteDoppia);

            Pronostico pari = new Pronostico { Prob1 = 40, ProbX = 40, Prob2 = 20 };
            // A tie between home and draw picks 1, and a tie between draw and away picks X.
            Assert.Equal("1", pari.Fissa);
            Assert.Equal(0, pari.CoefficienteDoppia);
            Assert.Equal("X", new Pronostico { Prob1 = 20, ProbX = 40, Prob2 = 40 }.Fissa);
            // With away on top, a tie for second between home and draw gives X2; a tie for first
            // between home and away gives 12.
            Assert.Equal("X2", new Pronostico { Prob1 = 30, ProbX = 30, Prob2 = 40 }.Doppia);
            Assert.Equal("12", new Pronostico { Prob1 = 40, ProbX = 20, Prob2 = 40 }.Doppia);
        }
    }
}
