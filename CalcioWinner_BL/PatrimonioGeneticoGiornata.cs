/*
 * Holds the chromosomes of one round's matches, in the order of that round's match list.
 */
using System.Collections.Generic;

namespace CalcioWinner_BL
{
    public class PatrimonioGeneticoGiornata
    {
        private List<CromosomaIncontro> _cromosomi;

        public PatrimonioGeneticoGiornata()
        {
            _cromosomi = new List<CromosomaIncontro>();
        }

        public List<CromosomaIncontro> Cromosomi
        {
            get { return _cromosomi; }
            set { _cromosomi = value; }
        }
    }
}
