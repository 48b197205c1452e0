/*
 * Holds the output of CalcolaPatrimonioGeneticoCampionato: chromosomes per round number, and
 * results grouped by chromosome string.
 */
using System;
using System.Collections.Generic;

namespace CalcioWinner_BL
{
    public class PatrimonioGeneticoCampionato
    {
        private Dictionary<Int32, PatrimonioGeneticoGiornata> _patrimonio;

        public PatrimonioGeneticoCampionato()
        {
            _patrimonio = new Dictionary<Int32, PatrimonioGeneticoGiornata>();
            _campionamento = new Dictionary<String, DatoCampionamento>();
        }

        /// <summary>
        /// Returns null for a round that was invalid, not requested, or absent.
        /// </summary>
        public PatrimonioGeneticoGiornata GetPatrimonioGiornata(Int32 giornata)
        {
            PatrimonioGeneticoGiornata Ret = null;

            _patrimonio.TryGetValue(giornata, out Ret);

            return Ret;
        }


        public Dictionary<Int32, PatrimonioGeneticoGiornata> Patrimonio
        {
            get { return _patrimonio; }
            set { _patrimonio = value; }
        }

        /// <summary>
        /// Keyed by CromosomaIncontro.Cromosoma, for example "BBBB"; each value pools the results
        /// of every match with that code.
        /// </summary>
        private Dictionary<String,DatoCampionamento> _campionamento;
        public Dictionary<String,DatoCampionamento> Campionamento
        {
            get { return _campionamento; }
            set { _campionamento = value; }
        }
    }   
}
