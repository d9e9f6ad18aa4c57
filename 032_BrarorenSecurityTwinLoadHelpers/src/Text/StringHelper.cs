using System.Globalization;
using System.Text;

namespace Braroren.Security.TwinLoad.Helpers.Text
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Characters Windows refuses in a file name, besides the control characters.
        /// </summary>
        private const string WINDOWS_FORBIDDEN_CHARACTERS = "\\/:*?\"<>|";

        /// <summary>
        /// Removes from a text the characters that Windows refuses in a file name, so that the
        /// text can be used as one. Null gives null.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The text without those characters.</returns>
        public static string CleanWindowsForbiddenCharacters(string text)
        {
            if (text == null)
            {
                return null;
            }

            var result = new StringBuilder(text.Length);
            foreach (char character in text)
            {
                if (character >= ' ' && WINDOWS_FORBIDDEN_CHARACTERS.IndexOf(character) < 0)
                {
                    result.Append(character);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Puts the first letter of a text in upper case (current culture). Null or empty is
        /// returned as is.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The text with an upper case first letter.</returns>
        public static string ToUpperFirst(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return char.ToUpper(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }
    }
}
