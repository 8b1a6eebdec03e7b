namespace torneTec.Common.MessageHandler.Storage {
    using System;
    using System.Collections.Generic;

    public static class MessageDataFactory {
        #region Methods

        /// <summary>
        /// Creates a new IMessageDataStorage.
        /// </summary>
        /// <param name="messageCode"></param>
        /// <param name="parameter"></param>
        /// <param name="moduleName"></param>
        /// <param name="productname"></param>
        /// <param name="parent"></param>
        /// <param name="createStub"></param>
        /// <param name="sibling"></param>
        /// <returns></returns>
        public static IMessageDataStorage Create( MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname, IProxyMessageInfo parent, bool createStub, bool sibling ) {
            // Forwards with no data tag.
            return Create(messageCode, parameter, moduleName, productname, parent, createStub, sibling, null);
        }

        /// <summary>
        /// Creates a new IMessageDataStorage.
        /// </summary>
        /// <param name="messageCode"></param>
        /// <param name="parameter"></param>
        /// <param name="moduleName"></param>
        /// <param name="productname"></param>
        /// <param name="parent"></param>
        /// <param name="createStub"></param>
        /// <param name="sibling"></param>
        /// <param name="dataTag"></param>
        /// <returns></returns>
        public static IMessageDataStorage Create( MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname, IProxyMessageInfo parent, bool createStub, bool sibling, IMessageDataTag dataTag) {
            // The data part is built first and then wrapped together with parent, stub and sibling
            // flags into the storage object.
            IMessageDataInternal data = CreateData( messageCode, parameter, moduleName, productname, dataTag);
            return new MessageDataStorage( data, parent, createStub, sibling );
        }

        /// <summary>
        /// OLE automation compatible variant of Create().
        /// </summary>
        /// <param name="messageCode"></param>
        /// <param name="parameter"></param>
        /// <param name="moduleName"></param>
        /// <param name="productname"></param>
        /// <param name="threadId"></param>
        /// <param name="timeStamp"></param>
        /// <param name="stackId"></param>
        /// <param name="processId"></param>
        /// <param name="parent"></param>
        /// <param name="createStub"></param>
        /// <param name="sibling"></param>
        /// <returns></returns>
        public static IMessageDataStorage Create( MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname, int threadId, DateTime timeStamp, int stackId, int processId, IProxyMessageInfo parent, bool createStub, bool sibling ) {
            // Thread id, timestamp, stack id and process id come from the caller here instead of
            // being set by MessageData. This overload cannot carry a data tag.
            IMessageDataInternal data = new MessageData( messageCode, parameter, moduleName, productname, threadId, timeStamp, stackId, processId );
            return new MessageDataStorage( data, parent, createStub, sibling );
        }

        /// <summary>
        /// Creates a new IMessageDataStorage.
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="language"></param>
        /// <param name="productName"></param>
        /// <returns></returns>
        public static IRawMessageDataStorage CreateRaw( string messageText, System.Globalization.CultureInfo language, string productName ) {
            // Raw messages use message code 0, no parameters, an empty module name and no tag. The
            // text itself is stored by RawMessageDataStorage.
            IMessageDataInternal data = CreateData( new MessageInfoCode(0), null, String.Empty, productName, null );
            return new RawMessageDataStorage( messageText, data, language );
        }

        /// <summary>
        /// Creates a virtual (empty) message.
        /// </summary>
        /// <remarks>
        /// A virtual message will be set if no parent message could be found and the child message should be chained.
        /// </remarks>
        /// <returns></returns>
        public static IMessageDataStorage CreateVirtual() {
            // A virtual message has code 0, no parameters, empty names and no parent. createStub
            // is true and sibling is false, so it can serve as a chain anchor.
            return Create( new MessageInfoCode(0), null, String.Empty, String.Empty, null, true, false, null );
        }

        /// <summary>
        /// Creates a new IMessageDataInternal.
        /// </summary>
        /// <param name="messageCode"></param>
        /// <param name="parameter"></param>
        /// <param name="moduleName"></param>
        /// <param name="productname"></param>
        /// <returns></returns>
        public static IMessageDataInternal CreateData( MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname ) {
            return CreateData(messageCode, parameter, moduleName, productname, null);
        }

        /// <summary>
        /// OLE automation compatible variant of CreateData().
        /// </summary>
        /// <param name="messageCode"></param>
        /// <param name="parameter"></param>
        /// <param name="moduleName"></param>
        /// <param name="productname"></param>
        /// <param name="threadId"></param>
        /// <param name="timeStamp"></param>
        /// <param name="stackId"></param>
        /// <returns></returns>
        public static IMessageDataInternal CreateData( MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname, int threadId, DateTime timeStamp, int stackId ) {
            return new MessageData( messageCode, parameter, moduleName, productname, threadId, timeStamp, stackId );
        }

        /// <summary>
        /// Creates a new IMessageDataInternal.
        /// </summary>
        /// <param name="messageCode"></param>
        /// <param name="parameter"></param>
        /// <param name="moduleName"></param>
        /// <param name="productname"></param>
        /// <param name="dataTag"></param>
        /// <returns></returns>
        public static IMessageDataInternal CreateData( MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname, IMessageDataTag dataTag) {
            // The tag is set through the object initializer, after the constructor has run.
            return new MessageData( messageCode, parameter, moduleName, productname ) { Tag = dataTag };
        }
        #endregion
    }
}
