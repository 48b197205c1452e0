using System;

namespace JALVIVEX
{
    /// <summary>
    /// definisce l'attributo da inserire nel modello dati.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DbPropertyAttribute : System.Attribute
    {
        /// <summary>
        /// Name of the column this property maps to; it starts as an empty string until the
        /// constructor sets it.
        /// </summary>
        private string _field = "";
        /// <summary>
        /// il suo nome sul database. Deve coincidere con uno tra i campi del modello dati.
        /// </summary>
        public virtual string DbField { get { return _field; } }

        /// <summary>
        /// GetTableKeyInfo picks the first property in reflection order where this flag is true, so
        /// only one property per class should be marked.
        /// </summary>
        private bool _isPrimaryKey = false;
        /// <summary>
        /// modifica il comportamento del discovery ORM: ulteriori info nella docs.
        /// </summary>
        public virtual bool IsPrimaryKey { get { return _isPrimaryKey; } set { _isPrimaryKey = value; } }

        /// <summary>
        /// Defaults to true, so a field is written unless ToWrite is set to false.
        /// </summary>
        private bool _toWrite = true;
        /// <summary>
        /// The field name is read-only after construction; there is no setter.
        /// </summary>
        public DbPropertyAttribute(string Field)
        {
            this._field = Field;
        }

        /// <summary>
        /// indica in fase di write se scrivere un certo campo sul database
        /// </summary>
        public virtual bool ToWrite { get { return this._toWrite; }set { this._toWrite = value; } }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool _isCrypted = false;
        /// <summary>
        /// for future usage !!
        /// </summary>
        public virtual bool IsCrypted { get { return _isCrypted; } set { this._isCrypted = value; } }
    }

    /// <summary>
    /// definisce gli attributi necessari a popolare un oggetto da una sorgente dati esterna.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DbClassAttribute : System.Attribute
    {
        /// <summary>
        /// la tabella bersaglio dell'oggetto dati.
        /// </summary>
        public readonly string Table;
        /// <summary>
        /// Table is readonly and set only here. ORMCache.GetTableName reads it through any
        /// DbClassAttribute, including subclasses.
        /// </summary>
        public DbClassAttribute(string Table)
        {
            this.Table = Table;
        }
    }

    /// <summary>
    /// Because it derives from DbClassAttribute, ORMCache also accepts this attribute as the table
    /// name source. With AllowMultiple false, a class carries only one attribute of this kind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DbTrackingClassAttribute : DbClassAttribute
    {
        /// <summary>
        /// The table name is passed straight to DbClassAttribute.Table.
        /// </summary>
        public DbTrackingClassAttribute(string Tabella)
            : base(Tabella) { }
    }

    /// <summary>
    /// definisce l'attributo da inserire nelle versioni traccia del modello dati.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DbTrackingPropertyAttribute : DbPropertyAttribute
    {
        /// <summary>
        /// It derives from DbPropertyAttribute, so IsPrimaryKey and ToWrite behave the same and key
        /// discovery also sees it.
        /// </summary>
        public DbTrackingPropertyAttribute(string Field)
            : base(Field)
        { }
    }

    /// <summary>
    /// definisce il comportamento del campo per quanto riguarda gli indici.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DbIndexAttribute : System.Attribute
    {
        /// <summary>
        /// An empty value falls under the rule in the summary below. The constructor overwrites
        /// this default.
        /// </summary>
        private string _indexName = "";
        /// <summary>
        /// il nome dell'indice al quale appartiene il campo. Se vuoto il campo verrà creato con indice per SECONDA chiave primaria del sistema.
        /// </summary>
        public virtual string IndexName { get { return _indexName; } set { _indexName = value; } }

        /// <summary>
        /// Defaults to 0, so fields that set no order all share position 0 within the index.
        /// </summary>
        private int _indexKeyOrder = 0;
        /// <summary>
        /// l'ordine del campo rispetto all'indice. (usato per la generazione delle query).
        /// </summary>
        public virtual int IndexKeyOrder { get { return _indexKeyOrder; } set { _indexKeyOrder = value; } }

        /// <summary>
        /// The index name is set here and can still be changed through the setter.
        /// </summary>
        public DbIndexAttribute(string IndexName)
        {
            this._indexName = IndexName;
        }

    }

    /// <summary>
    /// definisce l'attributo da inserire nel modello dati.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DbQueryAttribute : System.Attribute
    {
        /// <summary>
        /// An empty string means no custom query is set.
        /// </summary>
        private string _query = "";
        /// <summary>
        /// Se questa proprietà e valorizzata il sistema DOVRA' necessariamente usare questa query per effettuare la Select o la SP a seconda dei casi. In caso di Query vi debbono necessariamente essere #questa è pericolosa#  se vi sono parametri vanno usati i nomi dei campi del database.
        /// <para>Esempi: PerLavori: "SELECT Distinct(tt.IdCommessa)  FROM  publicRead.TempoTrasferta tt  WHERE (tt.UsoEffettivo = 1) AND (tt.idTipoTrasferta = 1) AND (@DtTrasferta >= tt.DataLavoroDa) AND (@DtTrasferta <= tt.DataLavoroA) AND (@idCommessa = tt.IdCommessa)"</para>
        /// </summary>
        public virtual string Query { get { return _query; } set { this._query = value; } }

        /// <summary>
        /// Defaults to false, so the text is treated as a SELECT unless this flag is set.
        /// </summary>
        private bool _isStoredProcedure = false;
        /// <summary>
        /// se vero il comando sarà renderizzato come chiamata a SP, in caso contrario lo stesso sarà tradotto in una query SELECT.
        /// </summary>
        public virtual bool IsStoredProcedure { get { return _isStoredProcedure; } set { this._isStoredProcedure = value; } }

        /// <summary>
        /// The text is stored exactly as given; nothing here checks or changes it.
        /// </summary>
        public DbQueryAttribute(string Query)
        {
            this._query = Query;
        }

    }


    /// <summary>
    /// definisce un attributo che va applicato alle proprietà relative al db che non si vogliono riempire in automatico.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class IgnoreDbPropertyAttribute : System.Attribute
    {
        /// <summary>
        /// Override con marcatore.
        /// </summary>
        /// <returns></returns>
        public override string  ToString()
        {
            // A fixed marker string, the same for every instance.
            return "Ignored dbProoperty";
        }
    }
}
