/*
 * Fills numbered placeholders such as %1 or %12 in a message text with parameter values,
 * formatting each value for a given culture. The method copies the parameters into a list, finds
 * placeholders with a precompiled pattern and builds each replacement in a callback. If any
 * placeholder points past the end of the list, the whole result becomes a fixed error sentence
 * instead of a partly filled text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

#pragma warning disable 1587,1591,1572,1573

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    ///  This class is helper class for XML- and BinaryMessage
    /// </summary>
    public static class MessageHelper
    {
        /// <summary>
        /// Matches % and a number with no leading zero; digits are taken greedily, so "%12" means
        /// parameter 12, not parameter 1 followed by "2".
        /// </summary>
        private static readonly Regex paramPattern = new Regex("%[1-9][0-9]*", RegexOptions.Compiled);

        private static string NotEnoughParameter = "There are not enough parameter items available for message text replacement.";

        ///<summary>Returns the result of the replacement of parameter placeholders with the parameters of a collection.</summary>
        /// <param name="unformattedMessageText">Unformatted message string</param>
        /// <param name="parameter">Collection of parameter</param>
        /// <param name="language">Language of the message.</param>
        /// <param name="preserveLinkParameter">WIll treat link parameter in a special way</param>
        /// <returns>Message text with replaced parameter placeholders</returns>
        public static string ReplaceParameterPlaceholder(string unformattedMessageText, IEnumerable<IParameterListItem> parameter, CultureInfo language, bool preserveLinkParameter)
        {
            string retVal;

            List<IParameterListItem> parameters;

            if (parameter == null)
            {
                parameters = new List<IParameterListItem>();
            }
            else
            {
                // A list allows access by placeholder number; a null collection becomes an empty
                // list, so any placeholder then gives the error text.
                parameters = new List<IParameterListItem>(parameter);
            }

            if (language == null)
            {
                // A null language falls back to the calling thread's culture.
                language = System.Threading.Thread.CurrentThread.CurrentCulture;
            }

            try
            {
                retVal = paramPattern.Replace(unformattedMessageText, delegate(Match m)
                    {
                        int parameterNumber = int.Parse(m.Value.Remove(0, 1));
                        if (parameterNumber < 1)
                        {
                            return NotEnoughParameter;
                        }

                        // Placeholders are 1-based, so %1 reads index 0; an index past the end
                        // throws ArgumentOutOfRangeException, which the ArgumentException catch
                        // below handles.
                        IParameterListItem parameterItem = parameters[parameterNumber - 1];
                        string propertyValue;
                        if (preserveLinkParameter && parameterItem.ParameterType == ParameterType.Link)
                        {
                            // Link parameters keep their number and value between ¡ marks, e.g. %2
                            // with value "x" becomes "¡2:x¡".
                            propertyValue = string.Format(language, "¡{0}:{1}¡", parameterNumber, parameterItem.Value);
                        }
                        else
                        {
                            if (parameterItem.Value is IFormattable)
                            {
                                // IFormattable values such as numbers and dates are formatted with
                                // the language; null values become empty text.
                                propertyValue = ((IFormattable)parameterItem.Value).ToString(null, language);
                            }
                            else if (parameterItem.Value != null)
                            {
                                propertyValue = parameterItem.Value.ToString();
                            }
                            else
                            {
                                propertyValue = string.Empty;
                            }
                        }

                        return propertyValue;
                    });
            }
            catch (ArgumentException)
            {
                // Replaces the whole text, not just the failing placeholder: "%1 of %2" with one
                // parameter returns only the error sentence.
                retVal = NotEnoughParameter;
            }

            return retVal;
        }
    }
}
