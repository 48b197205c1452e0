/*
 * Declares the enumerations used by the ORM layer and its models: a country list whose members
 * each carry display texts, a database value and a visibility flag as MSUtilities attributes, a
 * pair of logical connectors, and a set of operator kinds. None of these types holds logic of its
 * own.
 */
using MSUtilities;

namespace JALVIVEX
{
    /// <summary>
    /// The underlying integers follow declaration order and do not match the DBValue strings, so
    /// stored values must be mapped through DBValue rather than by casting. Inserting or reordering
    /// members shifts every later integer while the strings stay fixed.
    /// </summary>
    public enum Nazione
    {
        /// <summary>
        /// NonDefinito has underlying value 0 but DBValue "-1". Each member from Argentina to
        /// Giappone stores its own integer minus one, so Argentina (1) maps to "0".
        /// </summary>
        [Description("Indefinito"), ShortDescription("Indef."), DBValue("-1"), Visible(true)]
        NonDefinito,

        [Description("Argentina"), ShortDescription("Argentina"), DBValue("0"), Visible(true)]
        Argentina,

        [Description("Australia"), ShortDescription("Australia"), DBValue("1"), Visible(true)]
        Australia,

        [Description("Austria"), ShortDescription("Austria"), DBValue("2"), Visible(true)]
        Austria,

        [Description("Belgio"), ShortDescription("Belgio"), DBValue("3"), Visible(true)]
        Belgio,

        [Description("Brasile"), ShortDescription("Brasile"), DBValue("4"), Visible(true)]
        Brasile,

        [Description("Cecoslovacchia"), ShortDescription("Cecoslovacchia"), DBValue("5"), Visible(true)]
        Cecoslovacchia,

        [Description("Danimarca"), ShortDescription("Danimarca"), DBValue("6"), Visible(true)]
        Danimarca,

        [Description("Francia"), ShortDescription("Francia"), DBValue("7"), Visible(true)]
        Francia,

        [Description("Germania"), ShortDescription("Germania"), DBValue("8"), Visible(true)]
        Germania,

        [Description("Giappone"), ShortDescription("Giappone"), DBValue("9"), Visible(true)]
        Giappone,

        /// <summary>
        /// Italia breaks the sequence: its underlying value is 11 but its DBValue is "22". From
        /// Messico onwards the stored value is the integer minus two, so Messico (12) maps to "10"
        /// and Scozia (23) maps to "21".
        /// </summary>
        [Description("Italia"), ShortDescription("Italia"), DBValue("22"), Visible(true)]
        Italia,

        [Description("Messico"), ShortDescription("Messico"), DBValue("10"), Visible(true)]
        Messico,

        [Description("Norvegia"), ShortDescription("Norvegia"), DBValue("11"), Visible(true)]
        Norvegia,

        [Description("Olanda"), ShortDescription("Olanda"), DBValue("12"), Visible(true)]
        Olanda,

        [Description("Regno Unito"), ShortDescription("Regno Unito"), DBValue("13"), Visible(true)]
        Regno_Unito,

        [Description("Spagna"), ShortDescription("Spagna"), DBValue("14"), Visible(true)]
        Spagna,

        [Description("Svezia"), ShortDescription("Svezia"), DBValue("15"), Visible(true)]
        Svezia,

        [Description("Svizzera"), ShortDescription("Svizzera"), DBValue("16"), Visible(true)]
        Svizzera,

        [Description("Slovenia"), ShortDescription("Slovenia"), DBValue("17"), Visible(true)]
        Slovenia,

        [Description("Sud Africa"), ShortDescription("Sud Africa"), DBValue("18"), Visible(true)]
        Sud_Africa,

        [Description("U.S.A."), ShortDescription("U.S.A."), DBValue("19"), Visible(true)]
        USA,

        [Description("Irlanda"), ShortDescription("Irlanda"), DBValue("20"), Visible(true)]
        Irlanda,

        [Description("Scozia"), ShortDescription("Scozia"), DBValue("21"), Visible(true)]
        Scozia,
    }

    public enum ORMCriteriLogici
    {
        AND,
        OR,
    }

    public enum ORMTipoOperatore
    {
        EQUAL,
        NOTEQUAL,
        LESS,
        LESSEQUAL,
        MORE,
        MOREEQUAL,
        CONTAINS,
        LIKE,
        OPEN,
        CLOSE,
        IN,
    }

}
