using System;
using System.Text;

namespace AmountInWords
{
    /// <summary>An amount in words, Indian style: "Rupees One Lakh Twenty Thousand and Fifty Paise Only".</summary>
    public class AmountInWords
    {
        static readonly string[] Ones = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        static readonly string[] Tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        public string ConvertIntoWords(decimal amount)
        {
            amount = Math.Round(Math.Abs(amount), 2);
            long rupees = (long)Math.Floor(amount);
            int paise = (int)((amount - rupees) * 100);
            StringBuilder sb = new StringBuilder("Rupees ");
            sb.Append(rupees == 0 ? "Zero" : Words(rupees));
            if (paise > 0)
                sb.Append(" and " + Words(paise) + " Paise");
            sb.Append(" Only");
            return sb.ToString();
        }

        // A number above zero: crores, lakhs, thousands, hundreds and the rest.
        static string Words(long n)
        {
            StringBuilder sb = new StringBuilder();
            if (n >= 10000000)
            {
                sb.Append(Words(n / 10000000) + " Crore ");
                n %= 10000000;
            }
            long[] units = { 100000, 1000, 100 };
            string[] names = { "Lakh", "Thousand", "Hundred" };
            for (int i = 0; i < units.Length; i++)
            {
                if (n >= units[i])
                {
                    sb.Append(Words(n / units[i]) + " " + names[i] + " ");
                    n %= units[i];
                }
            }
            if (n >= 20)
                sb.Append(Tens[n / 10] + " " + Ones[n % 10]);
            else
                sb.Append(Ones[n]);
            return sb.ToString().Trim();
        }
    }
}
