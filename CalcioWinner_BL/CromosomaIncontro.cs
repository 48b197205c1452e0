/*
 * Encodes percentages as letters: GeneIncontro maps two values to A (up to 33), B (up to 66) or C
 * (up to 100), and CromosomaIncontro joins its two genes into a four-letter string used as a
 * grouping key.
 */
using System;
using CalcioWinner_DL;

namespace CalcioWinner_BL
{
    public class GeneIncontro
    {
        private String _sinistra;
        public String Sinistra
        {
            get { return _sinistra; }
            set { _sinistra = value; }
        }

        private String _destra;
        public String Destra
        {
            get { return _destra; }
            set { _destra = value; }
        }

        public String Gene
        {
            get
            {
                return _sinistra + _destra;
            }
        }

        /// <summary>
        /// Both bands are inclusive at the top: 33 gives "A", 34 gives "B", 67 gives "C". A value
        /// above 100 matches no branch and leaves that letter null, so Gene then holds only the
        /// other letter.
        /// </summary>
        public GeneIncontro(Decimal pSinistra, Decimal pDestra)
        {
            if (pSinistra <= 33)
                _sinistra = "A";
            else
                if (pSinistra <= 66)
                    _sinistra = "B";
                else
                    if (pSinistra <= 100)
                        _sinistra = "C";

            if (pDestra <= 33)
                _destra = "A";
            else
                if (pDestra <= 66)
                    _destra = "B";
                else
                    if (pDestra <= 100)
                        _destra = "C";
        }
    }

    public class CromosomaIncontro
    {
        private GeneIncontro _vinteCasa_perseFuori;
        public GeneIncontro VinteCasa_PerseFuori
        {
            get { return _vinteCasa_perseFuori; }
            set { _vinteCasa_perseFuori = value; }
        }

        private GeneIncontro _perseCasa_vinteFuori;
        public GeneIncontro PerseCasa_VinteFuori
        {
            get { return _perseCasa_vinteFuori; }
            set { _perseCasa_vinteFuori = value; }
        }

        private Risultato _risultato;
        public Risultato Risultato
        {
            get { return _risultato; }
            set { _risultato = value; }
        }

        /// <summary>
        /// Both genes must be set before this is read. Example: genes "CA" and "BA" give "CABA".
        /// </summary>
        public String Cromosoma
        {
            get
            {
                String Ret = "";

                Ret += _vinteCasa_perseFuori.Gene;
                Ret += _perseCasa_vinteFuori.Gene;

                return Ret;
            }
        }

        public CromosomaIncontro()
        { }
    }
}
