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

    /// <summary>Each word with a capital first letter and the rest small: "tuition FEE" -> "Tuition Fee".</summary>
    public static string ToProperCase(string text)
    {
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
    }
}
