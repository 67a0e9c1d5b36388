// Stand-in for the report programs Fennetro_Report_Viewer.exe and Fennetro_Report_Editor.exe
// (outside programs; build.sh puts this one beside the program under both names). It shows what it
// was handed on its standard output and ends: its arguments, then the label and value lines and
// the measurement rows of the data file, which is the first argument or, without one, the
// Report_Daten.dat beside it.
using System;
using System.IO;
using System.Linq;
using System.Text;

class ReportStandIn
{
    static void Main(string[] args)
    {
        Console.WriteLine(Path.GetFileName(Environment.GetCommandLineArgs()[0]) + " " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
        string data = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report_Daten.dat");
        Console.WriteLine("data file: " + data);
        bool rows = false;
        foreach (string line in File.ReadAllLines(data, Encoding.UTF8))
        {
            // label and value lines, then "#####..." and the rows, one tab-separated cell each
            if (line.StartsWith("#####")) rows = true;
            else if (rows) Console.WriteLine("row: " + string.Join(" | ", line.TrimEnd('\t', ' ').Split('\t')));
            else if (line.StartsWith("Label_") || line.StartsWith("Value_")) Console.WriteLine(line);
        }
        Console.WriteLine("end of report");
    }
}
