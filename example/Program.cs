using System;
using System.Windows.Forms;
using Lorvator.Data;
using Lorvator.Data.Plugins;
using Lorvator.Plugin.Moodle;

namespace Example
{
    /// <summary>
    /// Plays the Lorvator host's part: loads the Moodle plug-in, imports a class list, gives
    /// points and exports the scores. With the argument "testhook" it opens MoodleTestHook.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "testhook")
            {
                Application.Run(new MoodleTestHook());
                return;
            }
            ILorvatorDataPlugin plugin = new MoodlePlugin();
            Console.WriteLine(plugin.Text);
            if (!plugin.CanImport)
                return;
            ParticipantList list = plugin.Import();
            if (list == null)
                return;
            Question question = new Question();
            Question spontaneous = new Question();
            foreach (Participant participant in list.Participants)
            {
                question.Points[participant.ParticipantID] = participant.ParticipantID;
                spontaneous.Points[participant.ParticipantID] = 1;
            }
            list.Questions.Add(question);
            list.SpontaneousQuestions.Add(spontaneous);
            if (plugin.CanExport)
                plugin.Export(list);
        }
    }
}
