/*
 * Builds cumulative per-team home and away records from round 1 through a given round.
 * MotoreStatistico.Calcola walks rounds in ascending order, skips missing or invalid ones, creates
 * a StatisticaSquadra the first time a team id appears, and updates goals and win/draw/loss
 * counters for both sides of every match. Risultato is read from the home side's view: Vittoria is
 * a home win and Sconfitta an away win. StatisticaGiornata wraps the team dictionary and returns
 * null for teams never seen. StatisticaSquadra stores only raw counters; games played, totals and
 * points are derived from them on each read, so they cannot drift out of step.
 */
using System.Collections.Generic;
using CalcioWinner_DL;

namespace CalcioWinner_BL
{
    /// <summary>
    /// Only the home-side and away-side counters are written by Calcola; every other figure is
    /// computed from them.
    /// </summary>
    public class StatisticaSquadra
    {
        public int VinteCasa
        {
            get { return _vinteCasa; }
            set { _vinteCasa = value; }
        }

        public int PerseCasa
        {
            get { return _perseCasa; }
            set { _perseCasa = value; }
        }

        public int NulleCasa
        {
            get { return _nulleCasa; }
            set { _nulleCasa = value; }
        }

        public int VinteFuori
        {
            get { return _vinteFuori; }
            set { _vinteFuori = value; }
        }

        public int PerseFuori
        {
            get { return _perseFuori; }
            set { _perseFuori = value; }
        }

        public int NulleFuori
        {
            get { return _nulleFuori; }
            set { _nulleFuori = value; }
        }

        public int GolFattiCasa
        {
            get { return _golFattiCasa; }
            set { _golFattiCasa = value; }
        }

        public int GolFattiFuori
        {
            get { return _golFattiFuori; }
            set { _golFattiFuori = value; }
        }

        public int GolSubitiCasa
        {
            get { return _golSubitiCasa; }
            set { _golSubitiCasa = value; }
        }

        public int GolSubitiFuori
        {
            get { return _golSubitiFuori; }
            set { _golSubitiFuori = value; }
        }

        /// <summary>
        /// Zero for a team that has only played away, which is why CalcolaCromosomaIncontro checks
        /// it before dividing.
        /// </summary>
        public int GiocateCasa
        {
            get
            {
                return _vinteCasa + _nulleCasa + _perseCasa;
            }
        }

        public int GiocateFuori
        {
            get
            {
                return _vinteFuori + _nulleFuori + _perseFuori;
            }
        }

        public int Giocate
        {
            get
            {
                return _vinteCasa + _nulleCasa + _perseCasa + _vinteFuori + _nulleFuori + _perseFuori;
            }
        }

        public int GolFatti
        {
            get
            {
                return _golFattiCasa + _golFattiFuori;
            }
        }

        public int GolSubiti
        {
            get
            {
                return _golSubitiCasa + _golSubitiFuori;
            }
        }

        /// <summary>
        /// Three points per win, one per draw: 4 home wins and 2 home draws give 14.
        /// </summary>
        public int PuntiCasa
        {
            get
            {
                return _vinteCasa * 3 + _nulleCasa;
            }
        }

        public int PuntiFuori
        {
            get
            {
                return _vinteFuori * 3 + _nulleFuori;
            }
        }

        public int Punti
        {
            get
            {
                return PuntiCasa + PuntiFuori;
            }
        }

        public int Vinte
        {
            get
            {
                return _vinteCasa + _vinteFuori;
            }
        }

        public int Nulle
        {
            get
            {
                return _nulleCasa + _nulleFuori;
            }
        }

        public int Perse
        {
            get
            {
                return _perseCasa + _perseFuori;
            }
        }

        private int _vinteCasa = 0;
        private int _perseCasa = 0;
        private int _nulleCasa = 0;

        private int _vinteFuori = 0;
        private int _perseFuori = 0;
        private int _nulleFuori = 0;

        private int _golFattiCasa = 0;
        private int _golSubitiCasa = 0;

        private int _golFattiFuori = 0;
        private int _golSubitiFuori = 0;

        private int _puntiCasa = 0;
        private int _puntiFuori = 0;

        public StatisticaSquadra()
        { }
    }

    public class StatisticaGiornata
    {
        private Dictionary<int, StatisticaSquadra> _dati;

        public StatisticaGiornata()
        {
            _dati = new Dictionary<int, StatisticaSquadra>();
        }

        /// <summary>
        /// Returns null for a team id that has not appeared in any counted match.
        /// </summary>
        public StatisticaSquadra LeggiStatisticaSquadra(int idSquadra)
        {
            StatisticaSquadra Ret = null;

            _dati.TryGetValue(idSquadra, out Ret);

            return Ret;
        }

        /// <summary>
        /// Internal, so only code in this assembly such as Calcola fills the dictionary; outside
        /// callers read through LeggiStatisticaSquadra.
        /// </summary>
        internal Dictionary<int, StatisticaSquadra> Dati
        {
            get { return _dati; }
            set { _dati = value; }
        }
    }

    public class MotoreStatistico
    {
        /// <summary>
        /// giornata is an upper bound, inclusive; 0 or a negative value returns an empty result.
        /// </summary>
        public StatisticaGiornata Calcola(int giornata, Campionato campionato)
        {
            StatisticaGiornata MyStatisticaGiornata = new StatisticaGiornata();

            for (int g = 1; g <= giornata; g++)
            {
                GiornataCampionato MyGiornataCampionato = campionato.GetGiornata(g);

                // A missing or invalid round is skipped without stopping the loop, so later rounds
                // still count.
                if (MyGiornataCampionato != null && MyGiornataCampionato.Valida)
                {
                    List<IncontroCampionato> IncontriMyGiornataCampionato = MyGiornataCampionato.Incontri;
                    if (IncontriMyGiornataCampionato != null)
                    {
                        foreach (IncontroCampionato IncontroCampionato in IncontriMyGiornataCampionato)
                        {
                            StatisticaSquadra MyStatisticaSquadraCasa;
                            // Get-or-create: a team's record is added on its first match and then
                            // updated in place for later rounds.
                            MyStatisticaGiornata.Dati.TryGetValue(IncontroCampionato.IdSquadraCasa, out MyStatisticaSquadraCasa);
                            if (MyStatisticaSquadraCasa == null)
                            {
                                MyStatisticaSquadraCasa = new StatisticaSquadra();
                                MyStatisticaGiornata.Dati.Add(IncontroCampionato.IdSquadraCasa, MyStatisticaSquadraCasa);
                            }

                            StatisticaSquadra MyStatisticaSquadraOspite = null;
                            MyStatisticaGiornata.Dati.TryGetValue(IncontroCampionato.IdSquadraOspite, out MyStatisticaSquadraOspite);
                            if (MyStatisticaSquadraOspite == null)
                            {
                                MyStatisticaSquadraOspite = new StatisticaSquadra();
                                MyStatisticaGiornata.Dati.Add(IncontroCampionato.IdSquadraOspite, MyStatisticaSquadraOspite);
                            }

                            // Goals are added before the result switch, so they count even when
                            // Risultato matches none of the cases below.
                            MyStatisticaSquadraCasa.GolFattiCasa += IncontroCampionato.GolCasa;
                            MyStatisticaSquadraCasa.GolSubitiCasa += IncontroCampionato.GolOspite;

                            MyStatisticaSquadraOspite.GolFattiFuori += IncontroCampionato.GolOspite;
                            MyStatisticaSquadraOspite.GolSubitiFuori += IncontroCampionato.GolCasa;

                            // Every counted match updates exactly one counter on each side, which
                            // keeps GiocateCasa and GiocateFuori equal to the number of counted
                            // home and away matches.
                            switch (IncontroCampionato.Risultato)
                            {
                                case Risultato.Vittoria:
                                    MyStatisticaSquadraCasa.VinteCasa++;
                                    MyStatisticaSquadraOspite.PerseFuori++;
                                    break;
                                case Risultato.Nulla:
                                    MyStatisticaSquadraCasa.NulleCasa++;
                                    MyStatisticaSquadraOspite.NulleFuori++;
                                    break;
                                case Risultato.Sconfitta:
                                    MyStatisticaSquadraCasa.PerseCasa++;
                                    MyStatisticaSquadraOspite.VinteFuori++;
                                    break;
                            }
                        }
                    }
                }
            }

            return MyStatisticaGiornata;
        }
    }
}
