/*
 * Holds a fixed map from question numbers 1 to 7 to question key strings. The map is built once in
 * the static constructor and handed out by GetSecurityQuestions.
 */
using System.Collections.Generic;

namespace Melridex.Common
{
    public static class SecurityQuestion
    {
        private static readonly Dictionary<byte, string> questions;

        static SecurityQuestion()
        {
            questions = new Dictionary<byte, string>();
            questions.Add(1, "SECURE_QUESTION_MOTHERNAME");
            questions.Add(2, "SECURE_QUESTION_ANIMAL");
            questions.Add(3, "SECURE_QUESTION_BIRTH");
            questions.Add(4, "SECURE_QUESTION_BOOK");
            questions.Add(5, "SECURE_QUESTION_FOOD");
            questions.Add(6, "SECURE_QUESTION_SCHOOL");
            questions.Add(7, "SECURE_QUESTION_TOWN");
        }


        /// <summary>
        /// Returns the shared dictionary itself, so any caller that changes it changes it for every
        /// later caller.
        /// </summary>
        public static Dictionary<byte, string> GetSecurityQuestions()
        {
            return questions;
        }
    }
}
