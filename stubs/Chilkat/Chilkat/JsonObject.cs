// Stand-in for the Chilkat library's JsonObject, over Newtonsoft.Json. Paths name members,
// nested members separated by DelimiterChar.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Chilkat
{
    public class JsonObject
    {
        JObject _root = new JObject();

        public bool EmitCompact { get; set; } = true;
        public string DelimiterChar { get; set; } = ".";
        public int Size => _root.Count;

        public bool Load(string json)
        {
            try { _root = JObject.Parse(json); return true; }
            catch (Exception ex) when (ex is JsonException || ex is ArgumentNullException) { return false; }
        }

        public bool LoadFile(string path) { return File.Exists(path) && Load(File.ReadAllText(path)); }

        public string Emit() { return _root.ToString(EmitCompact ? Formatting.None : Formatting.Indented); }

        public bool EmitSb(StringBuilder sb) { sb.Append(Emit()); return true; }

        public bool WriteFile(string path) { return FileAccess.Write(path, Emit(), "utf-8", false); }

        public void Clear() { _root.RemoveAll(); }

        /// <summary>Adds a string member at index (-1: at the end).</summary>
        public bool AddStringAt(int index, string name, string value)
        {
            if (index < 0 || index >= _root.Count) _root.Add(name, value);
            else _root.Properties().ElementAt(index).AddBeforeSelf(new JProperty(name, value));
            return true;
        }

        /// <summary>The value at the path as text, or null when there is none.</summary>
        public string StringOf(string path)
        {
            JToken value = Parent(path, false, out string name)?[name];
            return value == null ? null : value.Type == JTokenType.String ? (string)value : value.ToString(Formatting.None);
        }

        /// <summary>Sets the string at the path, adding it and the objects above it when missing.</summary>
        public bool UpdateString(string path, string value)
        {
            Parent(path, true, out string name)[name] = value;
            return true;
        }

        JObject Parent(string path, bool create, out string name)
        {
            string[] parts = path.Split(DelimiterChar[0]);
            JObject obj = _root;
            for (int i = 0; i < parts.Length - 1 && obj != null; i++)
            {
                JObject next = obj[parts[i]] as JObject;
                if (next == null && create) obj[parts[i]] = next = new JObject();
                obj = next;
            }
            name = parts[parts.Length - 1];
            return obj;
        }
    }
}
