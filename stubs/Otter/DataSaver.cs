using System.Collections.Generic;
using System.IO;

// Stand-in for the Otter engine (headless, see README.md): a session's saved strings, kept in
// "<session name>.sav" in the working directory, one "key=value" a line.
namespace Otter
{
    public class DataSaver
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        string defaultFile;

        public DataSaver(string defaultFile)
        {
            this.defaultFile = defaultFile;
        }

        string FileName(string filename)
        {
            return filename == "" ? defaultFile : filename;
        }

        /// <summary>
        /// Replaces the data with the file's, or empties it when there is no file.
        /// </summary>
        public void Import(string filename = "", bool verify = false)
        {
            data.Clear();
            if (!File.Exists(FileName(filename)))
            {
                return;
            }
            foreach (var line in File.ReadAllLines(FileName(filename)))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    data[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }

        public void Export(string filename = "")
        {
            var lines = new List<string>();
            foreach (var entry in data)
            {
                lines.Add(entry.Key + "=" + entry.Value);
            }
            File.WriteAllLines(FileName(filename), lines);
        }

        /// <summary>
        /// Fails when the key is missing.
        /// </summary>
        public string GetString(string key)
        {
            return data[key];
        }

        public string GetStringOrDefault(string key)
        {
            return data.TryGetValue(key, out var value) ? value : "";
        }

        public void SetData(string key, object value)
        {
            data[key] = value.ToString();
        }
    }
}
