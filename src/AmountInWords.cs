/*
 * Spells a decimal amount in Indian words by splitting it into rupees and paise, then naming the
 * rupees through a recursive split into crores, lakhs, thousands and hundreds.
 */
using System;

namespace AmountInWords
{
    /// <summary>An amount in words, Indian style (thousand, lakh, crore), with its paise.</summary>
    public class AmountInWords
    {
        static readonly string[] Ones = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        static readonly string[] Tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        /// <summary>For example 150050.5 gives "Rupees One Lakh Fifty Thousand Fifty and Fifty Paise Only".</summary>
        public string ConvertIntoWords(decimal amount)
        {
            // The sign is dropped and the amount rounded to two places with the default to-even
            // rounding, so -12.345 is spelled as 12.34.
            amount = Math.Round(Math.Abs(amount), 2);
            long rupees = (long)Math.Floor(amount);
            int paise = (int)((amount - rupees) * 100);
            string words = "Rupees " + (rupees == 0 ? "Zero" : Words(rupees));
            if (paise > 0)
                words += " and " + Words(paise) + " Paise";
            return words + " Only";
        }

        static string Words(long n)
        {
            // Each level names the quotient and recurses on the remainder; Words(0) gives an empty
            // string, so Join never passes zero on.
            if (n >= 10000000)
                return Join(Words(n / 10000000) + " Crore", n % 10000000);
            if (n >= 100000)
                return Join(Words(n / 100000) + " Lakh", n % 100000);
            if (n >= 1000)
                return Join(Words(n / 1000) + " Thousand", n % 1000);
            if (n >= 100)
                return Join(Ones[n / 100] + " Hundred", n % 100);
            if (n >= 20)
                return Join(Tens[n / 10], n % 10);
            // Below twenty the Ones table gives the word directly.
            return Ones[n];
        }

        static string Join(string head, long rest)
        {
            return rest == 0 ? head : head + " " + Words(rest);
        }
    }
}
