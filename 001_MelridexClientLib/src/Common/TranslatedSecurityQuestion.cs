/*
 * Pairs a security question's byte ID with its display text; ToString returns only the text, so
 * anything that shows the value through ToString displays the question.
 */
namespace Melridex.ClientLib.Common {
    public struct TranslatedSecurityQuestion {
        private byte id;
        private string question;

        public byte Id {
            get { return id; }
            set { id = value; }
        }

        public string Question {
            get { return question; }
            set { question = value; }
        }

        public TranslatedSecurityQuestion(byte id, string question) {
            this.id = id;
            this.question = question;
        }

        public override string ToString() {
            return question;
        }
    }
}
