/*
 * Keeps a file of INI-style text lines plus a raw binary tail that follows a line of ten '#'
 * characters. load fills the line list and the byte array, and save writes the lines, the marker
 * and the tail back. The lookup methods return positions in that list, which get, put and delete
 * then use to read or change lines. Section names and keys are matched without regard to case,
 * after trimming.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;

namespace Fennetro
{   
    public class Ini {

        /// <summary>
        /// Stays null until load finds a marker line or setBytes is called; save, getBytes and
        /// getMD5 read it.
        /// </summary>
        byte[] bytearray = null;
        System.Collections.ArrayList lines = new System.Collections.ArrayList();

        public void load(string filename)
        {
            StreamReader r = new StreamReader(filename, Encoding.ASCII);
            try {
                r.BaseStream.Position = 0;
                bool binary = false;
                int length = 0;
                while (true)
                {
                    string l = r.ReadLine();
                    if (l == null) break;
                    // The tail's byte offset counts each line's length plus two line-break
                    // characters, which matches CR LF endings. The marker line is counted before
                    // the loop stops.
                    length += l.Length + 2;
                    if (l == "##########")
                    {
                        binary = true;
                        break;
                    }
                    lines.Add(l);
                }
                if (binary)
                {
                    Stream s = r.BaseStream;
                    // The position is set by hand because StreamReader reads ahead in blocks,
                    // which leaves the base stream past the text already consumed.
                    s.Position = length;
                    bytearray = new byte[s.Length - length];
                    s.Read(bytearray, 0, (int)s.Length - length);
                }
            }
            catch { }
            finally {
                try {
                    r.Close();
                }
                catch { }
            }
        }

        public void save(string filename)
        {
            StreamWriter w = new StreamWriter(filename, false, Encoding.ASCII);
            try {
                int c = lines.Count;
                for (int i = 0; i < c; i++) {
                    string l = (string)lines[i];
                    w.WriteLine(l);
                }
                // The marker is written even when the tail is empty, so load on the saved file
                // reads the tail starting after it.
                w.WriteLine("##########");
            }
            catch { }
            finally {
                try {
                    w.Close();
                }
                catch { }
            }
            FileStream fs = null;
            try {
                // The tail is added through a second stream in append mode after the writer is
                // closed, so it starts right after the marker line.
                fs = new FileStream(filename, FileMode.Append);
                fs.Write(bytearray, 0, bytearray.Length);
                fs.Close();
                fs = null;
            }
            catch { }
			finally {
				try {
					if (fs != null) fs.Close();
				}
				catch { }
            }
        }

        public int indexOfSection(string section)
        {
            int c = lines.Count;
            // For example, "Main" becomes "[Main]" and matches a line such as "  [main] ". The
            // first match wins.
            section = '[' + section + ']';
            for (int i = 0; i < c; i++)
            {
                string l = (string)lines[i];
                l = l.Trim();
                l = l.ToUpper();
                if (l.CompareTo(section.ToUpper()) == 0)
                    return i;
            }
            return -1;
        }

        public int indexOfSectionEnd(string section)
        {
            int index = indexOfSection(section);
            if (index < 0)
                return -1;

            int c = lines.Count;
            for (int i = index + 1; i < c; i++)
            {
                string l = ((string)lines[i]).Trim();
                if (l.StartsWith("["))
                    return i;
            }
            // A section with no later header runs to the end of the list, so Count serves put as
            // the insertion point.
            return c;
        }

        public int indexOfString(string key)
        {
            int c = lines.Count;
            for (int i = 0; i < c; i++)
            {
                string l = ((string)lines[i]).Trim();
                // Unlike indexOfKey, this is case-sensitive, ignores sections and accepts any line
                // that begins with the key.
                if (l.StartsWith(key))
                    return i;
            }
            return -1;
        }

        public int indexOfKey(string section, string key)
        {
            int index = indexOfSection(section);
            if (index < 0)
                return -1;

            int c = lines.Count;
            for (int i = index + 1; i < c; i++)
            {
                string l = ((string)lines[i]).Trim();
                if (l.StartsWith("["))
                    return -1;
                // The key is everything before the first '=', or the whole line when there is
                // none. Spaces before '=' are kept, so "Port = 3" has the key "PORT " and does not
                // match "Port".
                int f = l.IndexOf('=');
                if (f < 0)
                    f = l.Length;
                string k = l.Substring(0, f);
                k = k.ToUpper();
                if (k.CompareTo(key.ToUpper()) == 0)
                    return i;
            }
            return -1;
        }
        public string delete(string section, string key, string name)
        {
            int index = indexOfKey(section, key);
            if (index < 0)
                return null;
            string l = (string)lines[index];
            // This check runs on the untrimmed line and is case-sensitive. So "port=A", found by a
            // lookup for key "Port", is not removed for name "A", and null is returned.
            if (!l.StartsWith(key + '=' + name))
                return null;
            lines.RemoveAt(index);
            return l;
        }

        /// <summary>
        /// Cuts the line, trimmed as indexOfKey compares it, by the caller's key length; for
        /// example, "Port=COM3" with key "Port" gives "COM3", and a line "Port" gives "".
        /// Returns null if the section or the key is absent.
        /// </summary>
        public string get(string section, string key)
        {
            int index = indexOfKey(section, key);
            if (index < 0)
                return null;
            string l = ((string)lines[index]).Trim();
            return l.Substring(Math.Min(key.Length + 1, l.Length));
        }

        /// <summary>
        /// Returns the whole old line, such as "Port=COM3", when the key already existed, and null
        /// otherwise.
        /// </summary>
        public string put(string section, string key, string val)
        {
            string last = null;
            int index = indexOfKey(section, key);
            if (index > 0)
            {
                last = (string)lines[index];
                lines[index] = key + '=' + val;
            }
            else
            {
                int i = indexOfSectionEnd(section);
                // A new key goes at the end of its section, just before the next header. If the
                // section is absent, the index is -1 and ArrayList.Insert throws.
                lines.Insert(i, key + '=' + val);
            }
            return last;
        }

        public void addString(string s)
        {
            lines.Add(s);
        }

        /// <summary>
        /// Copies keep the caller's array and the stored tail apart.
        /// </summary>
        public byte[] getBytes()
        {
            return (byte[])bytearray.Clone();
        }

        public void setBytes(byte[] _bytes)
        {
            bytearray = (byte[])_bytes.Clone();
        }


        /// <summary>
        /// Hashes the text lines, then the binary tail. Lines starting with VALUE (any case) are
        /// left out, so those entries can change without changing the checksum. The result is 32
        /// lowercase hex characters.
        /// </summary>
        public string getMD5()
        {

            byte[] ba = null;
            string s = "";
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i] != null)
                {
                    string s1 = lines[i].ToString();
                    if (!s1.ToUpper().StartsWith("VALUE"))
                        s += s1;
                }
            }
            ASCIIEncoding ae = new ASCIIEncoding();
            ba = ae.GetBytes(s);

            // The text bytes come first and the tail follows, so a change in either part changes
            // the hash.
            int uLength = bytearray.Length;
            byte[] tmpByteArray = new byte[ba.Length + uLength];


            ba.CopyTo(tmpByteArray, 0);

            for (int i = 0; i < uLength; i++)
            {
                tmpByteArray[ba.Length + i] = bytearray[i];
            }

            MD5CryptoServiceProvider md5CryptoService = new MD5CryptoServiceProvider();
            return BitConverter.ToString(md5CryptoService.ComputeHash(tmpByteArray)).Replace("-", "").ToLower();

        }
    }
}
