using System.Text.RegularExpressions;

namespace RaldaRa
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Puts a space before each capital that follows a lower-case letter or digit, so "StepLine" becomes
        /// "Step Line".
        /// </summary>
        public static string SplitCamelCase(this string text)
        {
            return Regex.Replace(text, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }
}
