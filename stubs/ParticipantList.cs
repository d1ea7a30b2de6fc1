// Stand-in for the Lorvator host: a class's participants, its questions and named properties.
using System.Collections.Generic;
using System.Linq;

namespace Lorvator.Data
{
    public class ParticipantList
    {
        private Dictionary<string, string> properties = new Dictionary<string, string>();

        public List<Participant> Participants { get; } = new List<Participant>();
        public List<Question> Questions { get; } = new List<Question>();
        public List<Question> SpontaneousQuestions { get; } = new List<Question>();

        public void SetProperty(string name, string value)
        {
            properties[name] = value;
        }

        /// <summary>
        /// Returns null for a name that was never set.
        /// </summary>
        public string GetProperty(string name)
        {
            string value;
            return properties.TryGetValue(name, out value) ? value : null;
        }

        public Participant CreateParticipant(string studentID, int participantID, string firstName, string lastName)
        {
            Participant participant = new Participant(studentID, participantID, firstName, lastName);
            Participants.Add(participant);
            return participant;
        }

        /// <summary>
        /// Sums the points the participant scored over both lists of questions.
        /// </summary>
        public int GetTotalScore(List<Question> questions, List<Question> spontaneousQuestions, int participantID)
        {
            int total = 0, points;
            foreach (Question question in questions.Concat(spontaneousQuestions))
                if (question.Points.TryGetValue(participantID, out points))
                    total += points;
            return total;
        }
    }
}
