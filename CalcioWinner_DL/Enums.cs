using MSUtilities;

namespace CalcioWinner_DL
{
    /// <summary>
    /// The leagues shown in the league combo; DBValue is the code stored in Campionato.Lega.
    /// </summary>
    public enum Lega
    {
        [Description("Serie A"), ShortDescription("A"), DBValue("A"), Visible(true)]
        SerieA,

        [Description("Serie B"), ShortDescription("B"), DBValue("B"), Visible(true)]
        SerieB,
    }

    /// <summary>
    /// A match's result from the home side's point of view. Description is the sign shown.
    /// </summary>
    public enum Risultato
    {
        /// <summary>
        /// The default value: a match not yet played.
        /// </summary>
        [Description("-"), ShortDescription("-"), DBValue("-1"), Visible(true)]
        NonDefinito,

        [Description("1"), ShortDescription("1"), DBValue("1"), Visible(true)]
        Vittoria,

        [Description("X"), ShortDescription("X"), DBValue("X"), Visible(true)]
        Nulla,

        [Description("2"), ShortDescription("2"), DBValue("2"), Visible(true)]
        Sconfitta,
    }
}
