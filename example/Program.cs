namespace torneTec.Common.MessageHandler.Example
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using torneTec.Common.MessageHandler.Filter;
    using torneTec.Common.MessageHandler.Storage;

    /// <summary>
    /// The message service's part: a message over its data whose text is a template.
    /// </summary>
    internal sealed class ExampleMessage : IMessage, IMessageRefCount
    {
        private readonly IMessageDataStorage storage;
        private readonly string template;
        private readonly List<IMessage> children = new List<IMessage>();

        public ExampleMessage(IMessageDataStorage storage, string template)
        {
            this.storage = storage;
            this.template = template;
        }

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
            this.ApplyRefWeight(1);
        }

        public void ApplyRefWeight(int addRefWeight)
        {
            this.CurrentRefCount += addRefWeight;
        }

        public int ReleaseRefWeight(int refWeight)
        {
            this.CurrentRefCount -= refWeight;
            return this.CurrentRefCount;
        }
    }

    /// <summary>
    /// Builds three messages, filters them and prints the texts of those that pass.
    /// </summary>
    internal static class Program
    {
        private static ExampleMessage Create(Severity severity, int mainModuleNumber, int messageCode, string template, params object[] parameters)
        {
            var items = new List<IParameterListItem>();
            foreach (object parameter in parameters)
            {
                items.Add(new ParameterListItem(parameter));
            }

            var code = new MessageInfoCode(DllSelection.CommonDll, severity, DialogFormat.OK, messageCode, mainModuleNumber, 1);
            return new ExampleMessage(MessageDataFactory.Create(code, items, "Example", "ExampleProduct", null, false, false), template);
        }

        private static void Main()
        {
            CultureInfo language = new CultureInfo("en-US");
            var messages = new[]
            {
                Create(Severity.Info, 3, 10, "Job %1 started at %2.", "backup", new DateTime(2026, 12, 14, 9, 30, 0)),
                Create(Severity.Warning, 4, 20, "Disk %1 is %2 percent full.", "C:", 91.5),
                Create(Severity.Error, 5, 30, "File %1 could not be read (%2 bytes).", "data.bin", 1024),
            };

            var filter = new MultiFilterRule(
                MultiFilterRuleOperator.And,
                CustomMessageFilterFactory.CreateCustomFilter(MessageFilterProperty.Severity, Severity.Warning, MessageFilterOperator.GreaterOrEqual),
                new PreDefProductNameFilter("ExampleProduct"));

            var passed = new List<IMessage>();
            foreach (ExampleMessage message in messages)
            {
                bool pass = filter.ExecuteFilter(language, message);
                Console.WriteLine("{0} {1}: {2}", message.Data.MessageCode, message.Data.MessageCode.Severity, pass ? "passed" : "filtered out");
                if (pass)
                {
                    passed.Add(message);
                }
            }

            foreach (IMessage message in passed)
            {
                Console.WriteLine(MessageDTOAssembler.CreateMessageInfo(message, language).GetMessageText(false));
            }
        }
    }
}
