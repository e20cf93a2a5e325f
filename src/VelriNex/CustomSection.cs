using System.Collections.Generic;
using System.IO;

namespace VelriNex
{
    /// <summary>
    /// The program's settings in its ini file, one "Key=Value" line each. Language is written
    /// back as soon as it is set, so the choice holds for the next start.
    /// </summary>
    public class CustomSection
    {
        private string iniFile;
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public CustomSection(string iniFile)
        {
            this.iniFile = iniFile;
            if (File.Exists(iniFile))
            {
                foreach (string line in File.ReadAllLines(iniFile))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                        values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
        }

        private string get(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : null;
        }

        public string Language
        {
            get { return get("Language"); }
            set
            {
                values["Language"] = value;
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> v in values)
                    lines.Add(v.Key + "=" + v.Value);
                File.WriteAllLines(iniFile, lines.ToArray());
            }
        }

        public string ProdUrl
        {
            get { return get("ProdUrl"); }
        }

        public string FriendlyUrl
        {
            get { return get("FriendlyUrl"); }
        }
    }
}
