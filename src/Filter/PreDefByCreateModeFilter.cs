using System;
using System.Globalization;


namespace torneTec.Common.MessageHandler.Filter
{
    /// <summary>
    /// Filter for message list, to filter the messages which mest the message level filter
    /// </summary>
    [Serializable]
    public sealed class PreDefByCreateModeFilter : IFilterRule
    {
        private MessageCreateMode filterCreateMode;

        /// <summary>
        /// Initializes a new instance of the PreDefByCreateModeFilter class.
        /// </summary>
        public PreDefByCreateModeFilter(MessageCreateMode filterCreateMode)
        {
            this.filterCreateMode = filterCreateMode;
        }

        /// <summary>
        /// Checks the message level by set filter
        /// </summary>
        /// <param name="language">The language setting of the current user</param>
        /// <param name="message">The message to check</param>
        /// <returns>True, if message has the min {Error} or passed the filter.</returns>
        public bool ExecuteFilter(CultureInfo language, IMessage message)
        {
            // Verbose passes every message before severity is examined.
            if (this.filterCreateMode == MessageCreateMode.Verbose)
            {
                return true;
            }

            bool filterPass = false;
            // Modes are cumulative: Error passes only errors, ErrorWarning adds warnings,
            // ErrorWarningMessage adds info and questions.
            switch (message.Data.MessageCode.Severity)
            {
            case Severity.Error:
            case Severity.SevereError:
            case Severity.SystemError:
                filterPass = (this.filterCreateMode == MessageCreateMode.ErrorWarningMessage) || (this.filterCreateMode == MessageCreateMode.ErrorWarning) || (this.filterCreateMode == MessageCreateMode.Error);
                break;
            case Severity.Warning:
                filterPass = (this.filterCreateMode == MessageCreateMode.ErrorWarningMessage) || (this.filterCreateMode == MessageCreateMode.ErrorWarning);
                break;
            case Severity.Info:
            case Severity.Question:
                filterPass = (this.filterCreateMode == MessageCreateMode.ErrorWarningMessage);
                break;
            // Any other severity fails under every mode except Verbose.
            default:
                break;
            }

            return filterPass;
        }
    }
}
