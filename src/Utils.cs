using System.Globalization;

public static class Utils
{
    /// <summary>
    /// Groups the digits by thousands for labels, e.g. 1500 reads "1,500". Such text is for
    /// showing only: SeatView.Chips parses its label back, so chip totals are never formatted.
    /// </summary>
    public static string GetFormattedNumber(ulong n)
    {
        return n.ToString("#,0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Moves value a tenth of the way from min to max, up or down, stopping at either end.
    /// </summary>
    public static ulong StepBetween(ulong value, ulong min, ulong max, bool up)
    {
        ulong step = max - min < 10 ? 1 : (max - min) / 10;
        if (up)
        {
            return max - value > step ? value + step : max;
        }
        return value - min > step ? value - step : min;
    }
}
