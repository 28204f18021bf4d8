/*
 * Collects messages raised while reading, writing and validating XML configs and reports the most
 * severe type among them. ConfigManager keeps one static instance and adds an Error message
 * whenever copying, reading, writing or schema validation fails, so messages from every
 * ConfigManager accumulate in the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyvirex.Configuration
{
    /// <summary>
    /// Stores information about getting data from xml
    /// </summary>
    public class XmlValidationData
    {
        public List<XmlValidationMessage> XmlValidationMessages { get; private set; }

        /// <summary>
        /// True once Add has run at least once, since the list is created lazily there and stays
        /// null until then.
        /// </summary>
        public bool HasData
        {
            get
            {
                return XmlValidationMessages != null;
            }
        }

        public bool ContainsError
        {
            get
            {
                return DataType == XmlValidationMessage.MessageType.Error;
            }
        }

        public bool ContainsWarning
        {
            get
            {
                return DataType == XmlValidationMessage.MessageType.Warning;
            }
        }

        /// <summary>
        /// Severity wins over count: any Error gives Error, otherwise any Warning gives Warning,
        /// otherwise Info, including when nothing was added. Example: one Warning and one Error
        /// give Error, so ContainsError is true and ContainsWarning is false.
        /// </summary>
        public XmlValidationMessage.MessageType DataType
        {
            get
            {
                if (XmlValidationMessages == null)
                {
                    return XmlValidationMessage.MessageType.Info;
                }

                if(XmlValidationMessages.Exists(message=>message.Type==XmlValidationMessage.MessageType.Error))
                {
                    return XmlValidationMessage.MessageType.Error;
                }

                if (XmlValidationMessages.Exists(message => message.Type == XmlValidationMessage.MessageType.Warning))
                {
                    return XmlValidationMessage.MessageType.Warning;
                }

                return XmlValidationMessage.MessageType.Info;
            }
        }

        /// <summary>
        /// Добавляет сообщение 
        /// </summary>
        /// <value>Значение.</value>
        public void Add(XmlValidationMessage.MessageType messageType, string value)
        {
            // Lazy creation keeps HasData false and DataType at Info until the first message
            // arrives.
            if (XmlValidationMessages == null)
            {
                XmlValidationMessages = new List<XmlValidationMessage>();
            }

            XmlValidationMessages.Add(new XmlValidationMessage(messageType, value));
        }
    }

    public class XmlValidationMessage
    {
        /// <summary>
        /// Создаёт сообщение 
        /// </summary>
        /// <value>Значение.</value>
        public XmlValidationMessage(MessageType type, string message)
        {
            Type = type;
            Message = message;
        }

        public MessageType Type { get; set; }

        public string Message { get; private set; }

        public enum MessageType
        { 
            Info,   
            Warning,
            Error
        }
    }
}
