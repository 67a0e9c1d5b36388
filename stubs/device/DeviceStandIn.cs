// Stand-in for the hand-held measuring device (hardware). It speaks the program's serial protocol
// on its standard input and output, which socat joins to a pseudo-terminal, with the values and
// stored measurements of a data file (device.txt beside it unless another is named). Every frame
// it receives, and what it answers, goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

class DeviceStandIn
{
    class Value
    {
        public char Format;
        public byte Perm;
        public byte[] Data;
        public string[] Names;
    }

    static readonly Dictionary<byte, Value> values = new Dictionary<byte, Value>();
    static readonly List<string[]> records = new List<string[]>();
    static TimeSpan clockOffset;
    static Stream output;

    static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.txt"));
        Stream input = Console.OpenStandardInput();
        output = Console.OpenStandardOutput();
        List<byte> frame = null;
        int b;
        while ((b = input.ReadByte()) >= 0)
        {
            if (b == 0xA8)
            {
                // The same flag opens and closes a frame.
                if (frame != null && frame.Count > 0) { Handle(frame.ToArray()); frame = null; }
                else frame = new List<byte>();
            }
            else if (frame != null)
            {
                if (b == 0xA9) b = input.ReadByte() | 0x20;
                frame.Add((byte)b);
            }
        }
    }

    /// <summary>
    /// Lines "id format permission value", see device.txt. Lines "record date|time|value|extra
    /// fields..." are the stored measurements, oldest first.
    /// </summary>
    static void Load(string file)
    {
        foreach (string line in File.ReadAllLines(file, Encoding.UTF8).Select(l => l.Trim()))
        {
            if (line == "" || line.StartsWith("#")) continue;
            string[] part = line.Split(new[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (part[0] == "record")
            {
                records.Add(line.Substring(6).Trim().Split('|'));
                continue;
            }
            Value v = new Value { Format = part[1][0], Perm = byte.Parse(part[2]) };
            string text = part.Length > 3 ? part[3] : "";
            if (v.Format == 'L') v.Names = text.Split('|');
            else if (v.Format == 'T' && text != "now")
                clockOffset = DateTime.ParseExact(text, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture) - DateTime.Now;
            else if ("SW123D".IndexOf(v.Format) >= 0) v.Data = Encode(v.Format, text);
            values[byte.Parse(part[0])] = v;
        }
    }

    static byte[] Encode(char format, string text)
    {
        switch (format)
        {
            case 'S': return Encoding.ASCII.GetBytes(text);
            case 'W': return Encoding.Unicode.GetBytes(text);
            case 'D':
                DateTime d = DateTime.ParseExact(text, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                return new[] { (byte)d.Day, (byte)d.Month, (byte)(d.Year - 2000) };
            default:
                int n = int.Parse(text);
                return new[] { (byte)n, (byte)(n >> 8), (byte)(n >> 16) }.Take(format - '0').ToArray();
        }
    }

    static int Number(byte[] data)
    {
        int n = 0;
        for (int i = data.Length - 1; i >= 0; i--) n = n * 256 + data[i];
        return n;
    }

    static void Handle(byte[] frame)
    {
        Log("received", frame);
        byte[] content = frame.Take(frame.Length - 2).ToArray();
        if (frame.Length < 3 || !Checksum(content).SequenceEqual(frame.Skip(frame.Length - 2)))
        {
            Console.Error.WriteLine("checksum wrong, no answer");
            return;
        }
        byte id = content[0];
        byte[] payload = content.Skip(1).ToArray();
        List<byte> answer = Frame(new byte[] { 0, id });
        byte[] reply = Reply(id, payload);
        if (reply != null) answer.AddRange(Frame(new byte[] { 0, id }.Concat(reply).ToArray()));
        output.Write(answer.ToArray(), 0, answer.Count);
        output.Flush();
    }

    /// <summary>
    /// The data frame's content after "00 id" (permission and payload), or null where the
    /// acknowledgement is all: plain commands, values the data file does not hold, unknown names.
    /// A set with the write permission (0x10) stores the value; the answer is what is held now.
    /// </summary>
    static byte[] Reply(byte id, byte[] payload)
    {
        Value v;
        if (!values.TryGetValue(id, out v)) return null;
        bool set = payload.Length > 0 && (v.Perm & 0x10) != 0;
        switch (v.Format)
        {
            case 'L':
                int index = payload.Length > 0 ? payload[0] : 0;
                if (index < 1 || index > v.Names.Length) return null;
                return Answer(v.Perm, Encoding.Unicode.GetBytes(v.Names[index - 1]));
            case 'R':
                return Answer(v.Perm, Encoding.Unicode.GetBytes(RecordText(id, payload)));
            case 'T':
                if (set) clockOffset = new DateTime(payload[2] + 2000, payload[1], payload[0], payload[3], payload[4], payload[5]) - DateTime.Now;
                DateTime t = DateTime.Now + clockOffset;
                return Answer(v.Perm, new[] { (byte)t.Day, (byte)t.Month, (byte)(t.Year - 2000), (byte)t.Hour, (byte)t.Minute, (byte)t.Second });
            case 'C':
                // A set to n keeps the oldest n measurements: 0 deletes them all.
                int keep = Number(payload);
                if (set && keep < records.Count) records.RemoveRange(keep, records.Count - keep);
                return Answer(v.Perm, new[] { (byte)records.Count, (byte)(records.Count >> 8) });
        }
        if (set)
        {
            // An empty text comes as a single 00 byte.
            v.Data = (v.Format == 'S' || v.Format == 'W') && payload.Length == 1 && payload[0] == 0 ? new byte[0] : payload;
        }
        return Answer(v.Perm, v.Data);
    }

    /// <summary>
    /// Field of a stored measurement: 89 date, 90 time, 51 both, 48 value, 49 extra field n
    /// (third payload byte). The device answers "error" for one it does not hold.
    /// </summary>
    static string RecordText(byte id, byte[] payload)
    {
        int nr = payload.Length > 1 ? payload[0] + payload[1] * 256 : 0;
        if (nr < 1 || nr > records.Count) return "error";
        string[] r = records[nr - 1];
        int field = id == 89 ? 0 : id == 90 ? 1 : id == 48 ? 2 : id == 49 && payload.Length > 2 ? payload[2] + 2 : -1;
        if (id == 51) return r[0] + " " + r[1];
        return field >= 0 && field < r.Length ? r[field] : "error";
    }

    static byte[] Answer(byte perm, byte[] data)
    {
        return new[] { perm }.Concat(data).ToArray();
    }

    static byte[] Checksum(byte[] content)
    {
        byte high = 0, low = 0;
        foreach (byte m in content)
        {
            int t = high * 256 + low + m;
            low = (byte)t;
            high = (byte)((byte)(t >> 8) + (byte)(low ^ m));
        }
        return new[] { high, low };
    }

    /// <summary>Flag, content and checksum stuffed (A8 as A9 88, A9 as A9 89), flag.</summary>
    static List<byte> Frame(byte[] content)
    {
        List<byte> frame = new List<byte> { 0xA8 };
        foreach (byte c in content.Concat(Checksum(content)))
        {
            if (c == 0xA8 || c == 0xA9) frame.AddRange(new[] { (byte)0xA9, (byte)(c - 0x20) });
            else frame.Add(c);
        }
        frame.Add(0xA8);
        Log("sent", frame.ToArray());
        return frame;
    }

    static void Log(string what, byte[] bytes)
    {
        Console.Error.WriteLine(what + " " + BitConverter.ToString(bytes).Replace("-", " "));
    }
}
