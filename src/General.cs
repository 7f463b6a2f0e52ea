using System;
using System.Globalization;

/// <summary>Helpers the pages share.</summary>
public class General
{
    /// <summary>Turns a date typed as dd/MM/yyyy into yyyy-MM-dd; "" stays "".</summary>
    public static string DateConversion(string date)
    {
        if (date == "")
            return "";
        return DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
    }

    /// <summary>The time in India now (UTC + 5:30).</summary>
    public static DateTime ConvertUTCTimeToIndianTime()
    {
        return DateTime.UtcNow.AddHours(5).AddMinutes(30);
    }

    /// <summary>Each word with a capital first letter and the rest small: "tuition FEE" -> "Tuition Fee".</summary>
    public static string ToProperCase(string text)
    {
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
    }
}
