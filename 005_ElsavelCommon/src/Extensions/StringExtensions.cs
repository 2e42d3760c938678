using System;

namespace Elsavel.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// This only runs when called with the ignoreCase argument or as a static call, because
        /// text.Replace(a, b) binds to the instance method on string. Null or empty text returns an
        /// empty string, never null.
        /// </summary>
        public static string Replace(this string text, string oldValue, string newValue, bool ignoreCase = true) 
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(oldValue)) return text;
            if (newValue == null) newValue = string.Empty;

            if (!ignoreCase) return text.Replace(oldValue, newValue);

            int startIndex = 0;
            int count = 0;
            int occurrenceIndex = 0;

            // Matches are found on upper-cased copies, but characters are copied from the original
            // text. The indices therefore assume that ToUpper keeps the length of the string.
            string upperText = text.ToUpper();
            string upperOldValue = oldValue.ToUpper();

            // Allocate for the worst case, where the whole text consists of occurrences of the replaced value.
            int growth = text.Length / oldValue.Length * (newValue.Length - oldValue.Length);
            var result = new char[text.Length + Math.Max(0, growth)];

            while ((occurrenceIndex = upperText.IndexOf(upperOldValue, startIndex)) != -1)
            {
                for (int i = startIndex; i < occurrenceIndex; ++i) result[count++] = text[i];
                for (int i = 0; i < newValue.Length; ++i) result[count++] = newValue[i];
                // The search continues after the replaced match, so matches never overlap and
                // replacement text is never searched again.
                startIndex = occurrenceIndex + oldValue.Length;
            }

            // No match returns the original instance.
            if (startIndex == 0) return text;

            for (int i = startIndex; i < text.Length; ++i)
            {
                result[count++] = text[i];
            }
            return new string(result, 0, count);
        }

        /// <summary>
        /// Checks if the specified value is numeric
        /// </summary>
        /// <param name="s">The value checked</param>
        /// <returns>True if the specified string contains a value that is numeric, false otherwise</returns>
        public static bool IsNumeric(this string s)
        {
            // Null and empty strings return true. char.IsNumber also accepts Unicode digits and
            // numeric symbols such as fractions, but rejects signs and decimal points.
            int i = s?.Length ?? 0;

            while (--i >= 0)
            {
                if (!char.IsNumber(s[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if the specified string is a character string, that is, it contains only alphabetic characters.
        /// </summary>
        /// <param name="s">The value checked</param>
        /// <returns>True if the specified string contains a value that is a character string, false otherwise</returns>
        public static bool IsCharacterString(this string s)
        {
            // Null and empty strings return true. Any digit, space or punctuation returns false.
            int i = s?.Length ?? 0;

            while (--i >= 0)
            {
                if (!char.IsLetter(s[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Truncates a string safely by using an ellipsis ("...").
        /// </summary>
        /// <param name="s">The string to truncate</param>
        /// <param name="length">The length to truncate up to</param>
        /// <param name="ellipsis">The ending to add to truncated string. This is treated as a single charecter, 
        /// due to this method subtracting three characters when adding the count</param>
        /// <returns>The truncated string</returns>
        public static string Truncate(string s, int length, bool ellipsis)
        {
            // This is a plain static method, not an extension. A null s with a positive length
            // returns null.
            if (length <= 0)
            {
                return string.Empty;
            }
            int len = s?.Length ?? 0;
            if (len <= length)
            {
                return s;
            }
            if (!ellipsis)
            {
                return s.Substring(0, length);
            }
            else
            {
                // The "..." counts toward the length. Example: "abcdefghij" with length 8 gives
                // "abcde...". With a length of 3 or less, the result is just "...".
                return Truncate(s, length - 3, false) + "...";
            }
        }
    }
}
