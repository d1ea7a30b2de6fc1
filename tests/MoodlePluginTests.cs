/*
 * Tests that drive MoodlePlugin through its host interface on files in a temporary directory made
 * for each test. Answering runs each call while a timer answers its modal dialogs and records each
 * one in answered as "TypeName:Caption". The tests then check which dialogs appeared, such as
 * captions ending in "Server Error", as well as what Import built or what Export wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorvator.Data;
using Lorvator.Data.Plugins;
using Lorvator.Plugin.Moodle;
using Xunit;

namespace Lorvator.Plugin.Moodle.Tests
{
    /// <summary>
    /// One class, so that the tests and their modal dialogs never run in parallel.
    /// </summary>
    public class MoodlePluginTests : IDisposable
    {
        /// <summary>
        /// Tab-separated, with a quoted header, a blank line and an empty ID number for Alan. The
        /// import test expects the blank line to be skipped, so Alan is participant 2, and his
        /// missing ID to become "2".
        /// </summary>
        private const string ClassList =
            "\"First name\"\t\"Surname\"\t\"ID number\"\t\"Email\"\n" +
            "Ada\tLovelace\t1001\tada@example.org\n" +
            "\n" +
            "Alan\tTuring\t\talan@example.org\n";

        /// <summary>
        /// xUnit builds the class once per test, so each test gets its own empty directory; the
        /// last export test counts its files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly ILorvatorDataPlugin plugin = new MoodlePlugin();
        /// <summary>
        /// This list collects entries across every Answering call in a test until it is cleared.
        /// </summary>
        private readonly List<string> answered = new List<string>();

        public MoodlePluginTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string WriteFile(string text)
        {
            // A GUID name keeps repeated writes in one test from overwriting each other.
            string path = Path.Combine(dir, Guid.NewGuid() + ".txt");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Runs call while a timer answers each modal form it opens: NameEntry gets the name typed
        /// in and OK pressed, any other form is closed. The forms' types and captions are kept.
        /// </summary>
        private T Answering<T>(Func<T> call, string name = "")
        {
            // This Windows Forms timer ticks on the UI thread. ShowDialog pumps messages while
            // call waits in it, so ticks reach each open dialog. The using block stops the timer
            // once call returns.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the forms first, because closing one changes OpenForms during
                    // the loop. Only modal forms are touched.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        answered.Add(form.GetType().Name + ":" + form.Text);
                        if (form is NameEntry)
                        {
                            // Clicking AcceptButton runs the OK handler, which stores the typed
                            // name.
                            form.Controls.OfType<TextBox>().Single().Text = name;
                            ((Button)form.AcceptButton).PerformClick();
                        }
                        else
                            form.Close();
                    }
                };
                timer.Start();
                return call();
            }
        }

        private void Answering(Action call, string name = "")
        {
            // Wraps the action as a function so that one timer routine serves both forms.
            Answering(() => { call(); return 0; }, name);
        }

        private ParticipantList ImportClassList()
        {
            return Answering(() => plugin.Import(WriteFile(ClassList)));
        }

        [Fact]
        public void ImportReadsTheClassList()
        {
            string path = WriteFile(ClassList);
            ParticipantList list = Answering(() => plugin.Import(path));

            Assert.Equal(path, plugin.SelectedFile);
            Assert.Equal("Moodle", plugin.Text);
            // The tabs become commas, and the quotes are kept.
            Assert.Equal("\"First name\",\"Surname\",\"ID number\",\"Email\"", list.GetProperty("MoodleHeader"));
            Assert.Equal(new[] { "Ada Lovelace 1001 1", "Alan Turing 2 2" },
                list.Participants.Select(p => p.FirstName + " " + p.LastName + " " + p.StudentID + " " + p.ParticipantID));
            // The stored line keeps the ID field empty even though StudentID became "2".
            Assert.Equal("Alan,Turing,,alan@example.org", list.Participants[1].GetProperty("MoodleLine"));
            Assert.DoesNotContain(answered, a => a.EndsWith("Server Error"));
        }

        [Fact]
        public void ImportOfAnEmptyFileOrAShortLineGivesNull()
        {
            Assert.Null(Answering(() => plugin.Import(WriteFile(""))));
            // The header has three columns but the data line has two. Each failed import raises
            // one error dialog.
            Assert.Null(Answering(() => plugin.Import(WriteFile("a,b,c\nAda,Lovelace\n"))));
            Assert.Equal(2, answered.Count(a => a.EndsWith("Server Error")));
        }

        [Fact]
        public void CancellingTheFilePickerGivesNull()
        {
            // With no file name a picker opens; the timer closes it, which counts as cancelling
            // it.
            Assert.Null(Answering(() => plugin.Import()));
            Assert.Null(plugin.SelectedFile);
        }

        [Fact]
        public void ExportWritesTheNamedScoreColumn()
        {
            ParticipantList list = ImportClassList();
            Question question = new Question();
            Question spontaneous = new Question();
            // Ada (1) scores 3; Alan (2) scores 5 + 1 = 6 over both lists, as written below.
            question.Points[1] = 3;
            question.Points[2] = 5;
            spontaneous.Points[2] = 1;
            list.Questions.Add(question);
            list.SpontaneousQuestions.Add(spontaneous);
            string path = Path.Combine(dir, "out.txt");
            // The typed name becomes the last, unquoted header column.
            Answering(() => plugin.Export(list, path), "Quiz 1");

            Assert.Equal("\"First name\",\"Surname\",\"ID number\",\"Email\",Quiz 1" + Environment.NewLine +
                "Ada,Lovelace,1001,ada@example.org,3" + Environment.NewLine +
                "Alan,Turing,,alan@example.org,6" + Environment.NewLine, File.ReadAllText(path));
        }

        [Fact]
        public void ExportOfAnEmptyNameWritesUntitled()
        {
            ParticipantList list = ImportClassList();
            string path = Path.Combine(dir, "out.txt");
            Answering(() => plugin.Export(list, path));

            Assert.StartsWith("\"First name\",\"Surname\",\"ID number\",\"Email\",Untitled" + Environment.NewLine,
                File.ReadAllText(path));
        }

        [Fact]
        public void ExportRefusesAListImportDidNotBuild()
        {
            // This list lacks the header and line properties that Import sets.
            ParticipantList list = new ParticipantList();
            list.CreateParticipant("1001", 1, "Ada", "Lovelace");
            string path = Path.Combine(dir, "out.txt");
            Answering(() => plugin.Export(list, path));
            ParticipantList imported = ImportClassList();
            // The directory does not exist. With the list above, this gives one error dialog in
            // all, and neither call asks for a name.
            Answering(() => plugin.Export(imported, Path.Combine(dir, "missing", "out.txt")));

            Assert.False(File.Exists(path));
            Assert.Single(answered, a => a.EndsWith("Server Error"));
            Assert.DoesNotContain(answered, a => a.StartsWith("NameEntry"));
        }

        [Fact]
        public void CancellingTheSaveDialogWritesNothing()
        {
            ParticipantList list = ImportClassList();
            // Clearing the list drops the dialogs raised by the import.
            answered.Clear();
            // The save dialog is closed unanswered, so only the imported class list stays in the
            // directory.
            Answering(() => plugin.Export(list));

            Assert.DoesNotContain(answered, a => a.StartsWith("NameEntry"));
            Assert.Single(Directory.GetFiles(dir));
        }

        [Fact]
        public void TestHookLogsEachLogin()
        {
            using (MoodleTestHook hook = new MoodleTestHook())
            {
                // Shown without being modal, so no dialog answering is involved.
                hook.Show();
                Button test = (Button)hook.Controls["testButton"];
                test.PerformClick();
                test.PerformClick();
                // Each click adds one "Logged in = ERROR" line.
                Assert.Equal(2, hook.Controls["results"].Text.Split('\n').Count(l => l.Trim() == "Logged in = ERROR"));
                ((Button)hook.Controls["exitButton"]).PerformClick();
                Assert.True(hook.IsDisposed);
            }
        }
    }
}
