// Stand-in for the Lorvator host: its language table, which the plug-in takes and never calls into.
namespace Lorvator.Languages
{
    public class ReadCsv
    {
    }
}
