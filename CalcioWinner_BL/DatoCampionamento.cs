/*
 * Collects the results observed for one chromosome code and turns their frequencies into 1/X/2
 * percentages.
 */
using System;
using System.Collections.Generic;
using CalcioWinner_DL;

namespace CalcioWinner_BL
{
    public class DatoCampionamento
    {
        private List<Risultato> _dati;
        public List<Risultato> Dati
        {
            get { return _dati; }
            set { _dati = value; }
        }

        public DatoCampionamento()
        {
            _dati = new List<Risultato>();
        }

        /// <summary>
        /// Prob1 and ProbX are rounded to whole percentages and Prob2 takes the remainder, so the
        /// three always sum to 100. Example: 3 wins, 2 draws, 2 losses out of 7 gives 43, 29 and
        /// 28. An empty list throws DivideByZeroException from the decimal division.
        /// </summary>
        public Pronostico OttieniPronostico()
        {
            Pronostico Ret = new Pronostico();

            Int32 Freq1 = 0;
            Int32 FreqX = 0;
            Int32 Freq2 = 0;

            foreach (Risultato Risultato in _dati)
            {
                switch (Risultato)
                {
                    case Risultato.Vittoria:
                        Freq1++;
                        break;
                    case Risultato.Nulla:
                        FreqX++;
                        break;
                    case Risultato.Sconfitta:
                        Freq2++;
                        break;
                }
            }

            // Convert.ToInt16 rounds to nearest, with halves going to the even number, rather than
            // truncating.
            Int32 Prob1 = Convert.ToInt16((decimal)Freq1 / _dati.Count * 100);
            Ret.Prob1 = Prob1;

            Int32 ProbX = Convert.ToInt16((decimal)FreqX / _dati.Count * 100);
            Ret.ProbX = ProbX;

            Int32 Prob2 = 100 - Prob1 - ProbX;
            Ret.Prob2 = Prob2;

            return Ret;
        }
    }
}
