// Stand-in for the Lorvator host: the interface through which the host calls a data plug-in.
using Lorvator.Languages;

namespace Lorvator.Data.Plugins
{
    public interface ILorvatorDataPlugin
    {
        void SetLanguageCSV(ReadCsv csvLang);
        string Language { set; }
        string Name { get; }
        string Text { get; }
        string SelectedFile { get; }
        ParticipantList Import();
        ParticipantList Import(string filename);
        void Export(ParticipantList results);
        void Export(ParticipantList results, string filename);
        bool CanExport { get; }
        bool CanImport { get; }
    }
}
