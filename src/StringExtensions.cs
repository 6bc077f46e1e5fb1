/*
 * String extension helpers: one masks listed abusive words, and the other appends an English
 * ordinal suffix to a numeric string.
 */
using System.Linq;
using System.Text.RegularExpressions;

public static class StringExtensions
{
    private static string[] abusiveWords = {
        "fuck", "cunt", "dick", "bitch", "slut", "fucker", "ass"
	};

	public static string ReplaceAbusiveWords(this string text)
	{
		string replacedText = text;

        // Builds one alternation with word boundaries around each listed word and replaces each
        // whole-word match with four asterisks. Matching is case-sensitive, and a null text
        // throws.
        replacedText = Regex.Replace(replacedText, @"\b" + string.Join(@"\b|\b", abusiveWords) + @"\b", "****");	

		return replacedText;
	}

    public static string AddPositionSubscript(this string position)
    {
        long positionValue;
        if (long.TryParse(position, out positionValue))
        {
            string positionSubscript = position;
            long decimalPlace = positionValue % 10;
            long teensPlace = positionValue % 100;
            // Examples: 1 gives 1st, 22 gives 22nd, 13 gives 13th and 112 gives 112th. Negative
            // numbers get th, because C# remainders keep the sign.
            if (decimalPlace >= 1 && decimalPlace <= 3 && (teensPlace < 11 || teensPlace > 13))
            {
                switch (decimalPlace - 1)
                {
                    case 0:
                        positionSubscript += "st";
                        break;
                    case 1:
                        positionSubscript += "nd";
                        break;
                    case 2:
                        positionSubscript += "rd";
                        break;
                }
            }
            else
            {
                positionSubscript += "th";
            }
            return positionSubscript;
        }
        // Non-numeric input is returned unchanged.
        return position;
    }
}
