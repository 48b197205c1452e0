/*
 * Holds a catalog record (id, catalog code and description) built on ORMObject. The constructor
 * and Initialize both reset the fields through SetZeroState, and Validate checks that the
 * description is filled in.
 */
using System;
using MSUtilities;
using MSCommonClasses;

namespace JALVIVEX
{
    public class Catalogo : ORMObject
    {

        #region attributi

        private int _id;
        private int _codCat;
        private string _descrizione;

        #endregion


        #region proprietà

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }


        public int CodiceCatalogo
        {
            get { return _codCat; }
            set { _codCat = value; }
        }


        public string Descrizione
        {
            get { return _descrizione; }
            set { _descrizione = value; }
        }

        #endregion

        #region costruttori e metodi
        public Catalogo()
        {
            SetZeroState();
        }

        private void SetZeroState()
        {
            _id = 0;
            _codCat = 0;
            _descrizione = "";
        }



        public override void Initialize()
        {
            // The base reset runs first, and then the local fields go back to zero and an empty
            // string.
            base.Initialize();
            SetZeroState();
        }


        /// <summary>
        /// Gathers missing field names one per line and throws a single Exception whose message
        /// opens with "Dati mancanti:". Only an empty description counts as missing; otherwise the
        /// method returns without effect.
        /// </summary>
        public void Validate()
        {
            string errore = "";
            if (_descrizione.Length == 0)
                errore += "Descrizione" + System.Environment.NewLine;


            if (errore.Length > 0)
            {
                throw new Exception("Dati mancanti: " + System.Environment.NewLine + errore);
            }

        }
        #endregion

    }

}
