/*
 * Turns league matches into four-letter codes built from each side's record in earlier rounds,
 * then groups actual results by code. CalcolaCromosomaIncontro asks MotoreStatistico for
 * cumulative statistics up to the round before the match, so a match's own result never feeds its
 * code. From the home side's home record and the away side's away record it builds two genes: home
 * wins against away losses, and home losses against away wins. CalcolaPatrimonioGeneticoCampionato
 * runs this for every match of each valid round, or of one round, and appends each result to the
 * bucket for its code. Each match recomputes statistics from round 1, so work grows with the round
 * number.
 */
using CalcioWinner_DL;

namespace CalcioWinner_BL
{
    public class CalcioGenetica
    {
        public CalcioGenetica()
        { }

        /// <summary>
        /// Only rounds strictly before incontro.NumeroGiornata count, so the code reflects what was
        /// known before kick-off.
        /// </summary>
        public CromosomaIncontro CalcolaCromosomaIncontro(Campionato campionato, IncontroCampionato incontro)
        {
            CromosomaIncontro MyCromosomaIncontro = new CromosomaIncontro();

            StatisticaGiornata MyStatisticaGiornata;
            StatisticaSquadra MyStatisticaSquadraCasa;
            StatisticaSquadra MyStatisticaSquadraOspite;
            MotoreStatistico MyMotoreStatistico = new MotoreStatistico();

            // For round 1 this passes 0, the statistics loop runs no rounds, both lookups below
            // return null, and the match gets the neutral code "BBBB".
            MyStatisticaGiornata = MyMotoreStatistico.Calcola(incontro.NumeroGiornata - 1, campionato);

            MyStatisticaSquadraCasa = MyStatisticaGiornata.LeggiStatisticaSquadra(incontro.IdSquadraCasa);
            MyStatisticaSquadraOspite = MyStatisticaGiornata.LeggiStatisticaSquadra(incontro.IdSquadraOspite);

            // The result is copied whatever the statistics hold, so even a neutral code
            // contributes an outcome to the sampling.
            MyCromosomaIncontro.Risultato = incontro.Risultato;

            // A team with no earlier valid match has no entry, and then both genes fall back to
            // 50/50 instead of mixing real and default rates.
            if (MyStatisticaSquadraCasa != null && MyStatisticaSquadraOspite != null)
            {
                int PercentualeCasa;
                int PercentualeOspite;

                // Integer percentages truncate: 3 home wins in 4 home games gives 75, letter "C";
                // 2 in 3 gives 66, letter "B". No home games defaults to 50, letter "B".
                if (MyStatisticaSquadraCasa.GiocateCasa == 0)
                    PercentualeCasa = 50;
                else
                    PercentualeCasa = MyStatisticaSquadraCasa.VinteCasa * 100 / MyStatisticaSquadraCasa.GiocateCasa;

                if (MyStatisticaSquadraOspite.GiocateFuori == 0)
                    PercentualeOspite = 50;
                else
                    PercentualeOspite = MyStatisticaSquadraOspite.PerseFuori * 100 / MyStatisticaSquadraOspite.GiocateFuori;

                MyCromosomaIncontro.VinteCasa_PerseFuori = new GeneIncontro(PercentualeCasa, PercentualeOspite);

                // Here the no-games default is 0, letter "A", unlike the 50 used for the first
                // gene, so a team with no home games reads as never losing at home.
                if (MyStatisticaSquadraCasa.GiocateCasa == 0)
                    PercentualeCasa = 0;
                else
                    PercentualeCasa = MyStatisticaSquadraCasa.PerseCasa * 100 / MyStatisticaSquadraCasa.GiocateCasa;

                if (MyStatisticaSquadraOspite.GiocateFuori == 0)
                    PercentualeOspite = 0;
                else
                    PercentualeOspite = MyStatisticaSquadraOspite.VinteFuori * 100 / MyStatisticaSquadraOspite.GiocateFuori;

                MyCromosomaIncontro.PerseCasa_VinteFuori = new GeneIncontro(PercentualeCasa, PercentualeOspite);
            }
            else
            {
                MyCromosomaIncontro.VinteCasa_PerseFuori = new GeneIncontro(50, 50);
                MyCromosomaIncontro.PerseCasa_VinteFuori = new GeneIncontro(50, 50);
            }

            return MyCromosomaIncontro;
        }

        /// <summary>
        /// giornataDaPrevedere of -1 takes every round; any other value keeps only the round whose
        /// Numero matches.
        /// </summary>
        public PatrimonioGeneticoCampionato CalcolaPatrimonioGeneticoCampionato(Campionato campionato, int giornataDaPrevedere)
        {
            PatrimonioGeneticoCampionato MyPatrimonioGeneticoCampionato = new PatrimonioGeneticoCampionato();

            foreach (GiornataCampionato Giornata in campionato.Giornate.Values)
            {
                if (giornataDaPrevedere == -1 || Giornata.Numero == giornataDaPrevedere)
                {
                    PatrimonioGeneticoGiornata MyPatrimonioGeneticoGiornata = new PatrimonioGeneticoGiornata();

                    // Invalid rounds get no entry in Patrimonio, so GetPatrimonioGiornata returns
                    // null for them.
                    if (Giornata.Valida)
                    {
                        MyPatrimonioGeneticoCampionato.Patrimonio.Add(Giornata.Numero, MyPatrimonioGeneticoGiornata);

                        foreach (IncontroCampionato IncontroCampionato in Giornata.Incontri)
                        {
                            CromosomaIncontro MyCromosomaIncontro = CalcolaCromosomaIncontro(campionato, IncontroCampionato);

                            if (MyCromosomaIncontro != null)
                            {
                                MyPatrimonioGeneticoGiornata.Cromosomi.Add(MyCromosomaIncontro);

                                DatoCampionamento MyDatoCampionamento = null;

                                // Matches from different rounds and teams that share the same code
                                // string share one DatoCampionamento.
                                MyPatrimonioGeneticoCampionato.Campionamento.TryGetValue(MyCromosomaIncontro.Cromosoma, out MyDatoCampionamento);

                                if (MyDatoCampionamento == null)
                                {
                                    MyDatoCampionamento = new DatoCampionamento();
                                    MyPatrimonioGeneticoCampionato.Campionamento.Add(MyCromosomaIncontro.Cromosoma, MyDatoCampionamento);
                                }

                                // Results accumulate across all selected rounds, so the bucket for
                                // a code grows with every match that produced it.
                                MyDatoCampionamento.Dati.Add(MyCromosomaIncontro.Risultato);
                            }
                        }
                    }
                }
            }
            return MyPatrimonioGeneticoCampionato;
        }
    }
}
