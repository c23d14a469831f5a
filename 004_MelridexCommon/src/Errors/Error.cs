/*
 * Serializable error record with a level, a code string and a text string. Each starts from a
 * non-null default.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Errors
{
    [DataContract]
    public sealed class Error
    {
        /// <summary>
        /// The default level is ErrorLevel.Unknown.
        /// </summary>
        private ErrorLevel errorLevel = ErrorLevel.Unknown;
        private string code = string.Empty;
        private string text = string.Empty;

        [DataMember]
        public ErrorLevel ErrorLevel
        {
            get { return errorLevel; }
            set { errorLevel = value; }
        }
        [DataMember]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        [DataMember]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The string argument goes into Code, not Text, so Text stays empty after this
        /// constructor.
        /// </summary>
        public Error(string errorString, ErrorLevel errorLevel)
        {
            this.errorLevel = errorLevel;
            this.code = errorString;
        }

        public Error()
        {

        }
    }
}
