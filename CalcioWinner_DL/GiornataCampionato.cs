using System.Collections.Generic;

namespace CalcioWinner_DL
{
    /// <summary>
    /// One round of a season, with its matches in the order they were loaded.
    /// </summary>
    public class GiornataCampionato
    {
        private int _numero;
        public int Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        private List<IncontroCampionato> _incontri = new List<IncontroCampionato>();
        public List<IncontroCampionato> Incontri
        {
            get { return _incontri; }
            set { _incontri = value; }
        }

        /// <summary>
        /// True when every match of the round has a result, so a round still to be played is not
        /// valid.
        /// </summary>
        public bool Valida
        {
            get { return _incontri.TrueForAll(i => i.Risultato != Risultato.NonDefinito); }
        }
    }
}
