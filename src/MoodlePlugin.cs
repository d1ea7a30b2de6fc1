/*
 * Reads a roster text file into a ParticipantList and writes it back out with one extra score
 * column. Import turns tabs into commas, saves the header on the list and each raw row on its
 * participant, and uses the third field as the student ID. Export needs those saved properties: it
 * refuses a list without the header and adds each participant's total score to the row saved for
 * it. Both directions report success or failure through message boxes and trace output and do not
 * throw.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using Lorvator.Data;
using Lorvator.Logging;
using Lorvator.Data.Plugins;
using Lorvator.Languages;


namespace Lorvator.Plugin.Moodle
{
    public class MoodlePlugin : ILorvatorDataPlugin
    {
        /// <summary>
        /// Set at the start of every Import(filename) call, before any reading, so it holds the
        /// last file tried even when that import failed.
        /// </summary>
        private string selectedFilename = null;


        #region ILorvatorDataPlugin Members

        /// <summary>
        /// The plugin's text is fixed, so the language CSV and the Language setter are taken and
        /// ignored.
        /// </summary>
        public void SetLanguageCSV(ReadCsv csvLang)
        {
        }

        public string Language
        {
            set
            {
            }
        }

        public string Name
        {
            get
            {
                return "Moodle";
            }
        }

        public string Text
        {
            get
            {
                return Name;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public string SelectedFile
        {
            get
            {
                return selectedFilename;
            }
        }

        /// <summary>
        /// A cancelled dialog returns null, the same value a failed import returns.
        /// </summary>
        public ParticipantList Import()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "TXT Files (*.TXT)|*.TXT||";
                ofd.DefaultExt = "TXT";
                if (DialogResult.Cancel == ofd.ShowDialog())
                    return null;
                return Import(ofd.FileName);
            }
        }

        public ParticipantList Import(string filename)
        {
            ParticipantList results = new ParticipantList();
            selectedFilename = filename;

            Trace.WriteLine("********** Importing from Moodle **********");
            StreamReader txtStream = null;
            string line;
            try
            {
                txtStream = new StreamReader(filename);                   //Import moodle class list
                // Counts non-empty data rows from 1. It is the participant number passed to
                // CreateParticipant and, for a row with a blank ID, also the ID itself.
                int pid = 1;
                // On an empty file ReadLine returns null and the Replace below throws, which the
                // catch turns into a null result.
                line = txtStream.ReadLine();

                // The header is stored after tabs become commas but before quotes are removed, so
                // Export writes it back with its quotes.
                line = line.Replace("\t", ",");
                results.SetProperty("MoodleHeader", line);      //Save the file header

                line = line.Replace("\"", ""); //Get rid of quotation marks in strign so its more readable by the computer
                string[] header = line.Split(',');

                while ((line = txtStream.ReadLine()) != null)
                {
                    
                    if (!line.Equals(""))
                    {

                        
                        line = line.Replace("\t", ",");
                        // The row with its quotes kept, which Export later writes back in front of
                        // the score.
                        String savedLine = line;

                        line = line.Replace("\"", ""); //Get rid of quotation marks in strign so its more readable by the computer

                        // Splitting does not look at quotes. A row with fewer than three fields
                        // throws here, and that ends the whole import.
                        string[] fields = line.Split(',');
                        // Example: if the third non-empty row has an ID of " ", it gets ID "3",
                        // the same as its participant number.
                        if (fields[2] == "" || fields[2] == " ")
                        {
                            fields[2] = pid.ToString();
                            Trace.WriteLine(fields[0] + " " + fields[1] + " did not have a student ID, and was assigned " + fields[2] + ".");
                        }
                        Participant participant = results.CreateParticipant(fields[2], pid++, fields[0], fields[1]);
                        participant.SetProperty("MoodleLine", savedLine);

                    }

                }

                // found is -1 when the path has no backslash, and Substring(0) then shows the
                // whole name.
                int found = filename.LastIndexOf('\\');
                MessageBox.Show("Successfully imported " + filename.Substring(found + 1));
                Trace.WriteLine("********** Moodle import was successful **********");
            }
            catch (Exception ex)
            {
                int found = filename.LastIndexOf('\\');
                // Any failure throws away the partly filled list, so callers get null and never a
                // partial roster.
                results = null;
                Trace.WriteLine("********** Moodle Plugin could not import " + filename.Substring(found + 1) + ". **********");
                Trace.WriteLine(ex.ToString());
                MessageBox.Show(
                   "There was an error importing " + filename.Substring(found + 1),
                   "Server Error",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (txtStream != null)
                    txtStream.Close();
            }

            return results;
        }

        public void Export(ParticipantList results)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "TXT Files (*.TXT)|*.TXT||";
                sfd.DefaultExt = "TXT";
                if (DialogResult.Cancel == sfd.ShowDialog())
                    return;
                Export(results, sfd.FileName);
            }
        }

        public void Export(ParticipantList results, string filename)
        {
            // The header saved by Import marks a list as read by this plugin. Without it there are
            // no saved rows to extend, so nothing is written.
            string line = results.GetProperty("MoodleHeader");
            if (line == null)
            {
                MessageBox.Show("This results file was not created with a Moodle participant list and cannot be exoprted.");
                return;
            }
            Trace.WriteLine("********** Exporting to Moodle **********");

            
            List<Question> questions = results.Questions;
            List<Question> spontaneousQuestions = results.SpontaneousQuestions;
            String assignmentName = "Score";
            int found = filename.LastIndexOf('\\');
            try
            {
                // The output is the saved header plus one more column name, then each saved row
                // followed by ",score".
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    sw.Write(line);
                    line = line.Replace("\"", ""); //Get rid of quotation marks in strign so its more readable by the computer
                    
                    // The dialog runs modally before the setting is read, so any value it stores
                    // is used here. A null or empty name gives the column title Untitled.
                    using (NameEntry nextName = new NameEntry())
                        nextName.ShowDialog();
                    assignmentName = Properties.Settings.Default.assignmentName; //Acquire name of export line
                        if (assignmentName == null || assignmentName == ""){
                            sw.Write(",Untitled");
                        }
                        else {
                        sw.Write("," + assignmentName);
                        }

                    sw.Write(Environment.NewLine);
                    
                    // Rows are written in the order of results.Participants. If a participant has
                    // no saved row and GetProperty yields null, Write outputs nothing for it,
                    // which leaves only the comma and score.
                    foreach (Participant participant in results.Participants)
                    {
                        sw.Write(participant.GetProperty("MoodleLine"));
                        // The total counts both the regular and the spontaneous questions for this
                        // participant's ID.
                        int score = results.GetTotalScore(questions, spontaneousQuestions, participant.ParticipantID);

                        sw.Write(",");                     //Write in csv format
                        sw.Write(score);

                        sw.Write(Environment.NewLine);
                    }
                    
                    MessageBox.Show("Successfully exported " + filename.Substring(found + 1));
                    Trace.WriteLine("********** Moodle export was successful **********");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("********** Moodle Plugin could not export " + filename.Substring(found + 1) + ". **********");
                Trace.WriteLine(ex.ToString());
                MessageBox.Show(
                    "There was an error exporting " + filename.Substring(found + 1),
                    "Server Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Both directions are always offered, and Export itself rejects lists that lack the
        /// header.
        /// </summary>
        public bool CanExport
        {
            get
            {
                return true;
            }
        }

        public bool CanImport
        {
            get
            {
                return true;
            }
        }

        #endregion
    }
}
