/*
 * Supplies the message and converter that the tests run against. Create wraps the given
 * parameters, builds a code and passes them to MessageDataFactory.Create. The result is held as
 * the storage, and Data, Id and IsVirtual are read from that storage. The template is the help
 * file, and it is also the text pattern that the message's parameters are filled into. The
 * reference count is a plain counter that the transfer-object tests read to see what weight an
 * assembler applied.
 */
namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using torneTec.Common.MessageHandler.Storage;

    /// <summary>
    /// The message service's part in the tests: a message over a <see cref="MessageDataStorage"/>
    /// whose text is a template filled from the message's parameters.
    /// </summary>
    internal sealed class TestMessage : IMessage, IMessageRefCount
    {
        /// <summary>
        /// Source of Data, Id and IsVirtual, and the only state the message does not hold itself.
        /// </summary>
        private readonly IMessageDataStorage storage;
        private readonly string template;
        private readonly List<IMessage> children = new List<IMessage>();

        public TestMessage(IMessageDataStorage storage, string template)
        {
            this.storage = storage;
            this.template = template;
        }

        /// <summary>
        /// Builds a message of module 5, sub module 2, code 7, product "Product" and module "Module".
        /// </summary>
        public static TestMessage Create(Severity severity, string template, IMessageDataTag tag, params object[] parameters)
        {
            var items = new List<IParameterListItem>();
            foreach (object parameter in parameters)
            {
                // An item that is already an IParameterListItem is used unchanged, so a test can
                // pass one that carries a link. Any other value is wrapped.
                items.Add(parameter as IParameterListItem ?? new ParameterListItem(parameter));
            }

            // By the summary above, 7 is the code, 5 the module and 2 the sub module.
            var code = new MessageInfoCode(DllSelection.CommonDll, severity, DialogFormat.OkCancel, 7, 5, 2);
            return new TestMessage(MessageDataFactory.Create(code, items, "Module", "Product", null, false, false, tag), template);
        }

        /// <summary>
        /// The accessors discard every handler, so subscribers are never called.
        /// </summary>
        public event EventHandler<MessageEventArgs> NewSubMessage { add { } remove { } }

        public IMessage Parent { get; set; }

        public IList<IMessage> Children
        {
            get { return this.children; }
        }

        public IMessageData Data
        {
            get { return this.storage.Data; }
        }

        public Guid Id
        {
            get { return this.storage.Id; }
        }

        public DialogResultCode DefaultButton { get; set; }

        public bool IsVirtual
        {
            get { return this.storage.IsVirtual; }
        }

        /// <summary>
        /// Starts at 0 and changes only through ApplyRefWeight and ReleaseRefWeight.
        /// </summary>
        public int CurrentRefCount { get; private set; }

        public string GetHelpFile(CultureInfo language)
        {
            return this.template;
        }

        public string GetMessageText(CultureInfo language)
        {
            return this.GetMessageText(language, false);
        }

        public string GetMessageText(CultureInfo language, bool preserveLinkParameter)
        {
            // The parameters are substituted on every call, so a parameter changed after creation
            // shows up in later text.
            return MessageHelper.ReplaceParameterPlaceholder(this.template, this.Data.Parameter, language, preserveLinkParameter);
        }

        public void AddChildMessage(IMessage message)
        {
            this.children.Add(message);
        }

        public void RemoveChildMessage(IMessage message)
        {
            this.children.Remove(message);
        }

        public void ApplyRefWeight()
        {
            // With no weight given, the count rises by 1.
            this.ApplyRefWeight(1);
        }

        public void ApplyRefWeight(int addRefWeight)
        {
            this.CurrentRefCount += addRefWeight;
        }

        public int ReleaseRefWeight(int refWeight)
        {
            this.CurrentRefCount -= refWeight;
            // Returns the count left after subtracting.
            return this.CurrentRefCount;
        }
    }

    /// <summary>
    /// The caller's converter for query results: turns a message into its text.
    /// </summary>
    internal sealed class TextConverter : IMessageConverter
    {
        public T Convert<T>(IMessage message) where T : class
        {
            // With no language given, the text is built with the invariant culture.
            return this.Convert<T>(message, CultureInfo.InvariantCulture);
        }

        public T Convert<T>(IMessage message, CultureInfo language) where T : class
        {
            // Only a string target gets a value, and any other T gives null through the as cast.
            return message.GetMessageText(language) as T;
        }
    }
}
