// Stand-in for the Lorvator host: a question and the points each participant scored on it.
using System.Collections.Generic;

namespace Lorvator.Data
{
    public class Question
    {
        /// <summary>
        /// Points scored, by ParticipantID.
        /// </summary>
        public Dictionary<int, int> Points { get; } = new Dictionary<int, int>();
    }
}
