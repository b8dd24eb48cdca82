/*
 * Carries one validation or processing message with a severity level. The message-only constructor
 * makes it critical; the parameterless one leaves the message null and the level at errInfo, the
 * enum's zero value.
 */
namespace AlneNor
{
    public class Error
    {
        public enum errLevel { errInfo, errWarning, errCritical };

        private string m_smessage;
        private errLevel m_level;

        public Error()
        {
        }
        public Error(string message)
        {
            m_smessage = message;
            m_level = errLevel.errCritical;
        }

        public Error(string message, errLevel lvl)
        {
            m_smessage = message;
            m_level = lvl;
        }

        public string Message { get { return this.m_smessage; } set { this.m_smessage = value; } }
        public errLevel Level { get { return this.m_level; } set { this.m_level = value;  } }
    }
}
