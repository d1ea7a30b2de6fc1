// Stand-in for the Lorvator host: one participant of a class, with named properties.
using System.Collections.Generic;

namespace Lorvator.Data
{
    public class Participant
    {
        private Dictionary<string, string> properties = new Dictionary<string, string>();

        public Participant(string studentID, int participantID, string firstName, string lastName)
        {
            StudentID = studentID;
            ParticipantID = participantID;
            FirstName = firstName;
            LastName = lastName;
        }

        public string StudentID { get; }
        public int ParticipantID { get; }
        public string FirstName { get; }
        public string LastName { get; }

        public void SetProperty(string name, string value)
        {
            properties[name] = value;
        }

        public string GetProperty(string name)
        {
            string value;
            return properties.TryGetValue(name, out value) ? value : null;
        }
    }
}
