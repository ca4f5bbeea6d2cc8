// Stand-in for the Chilkat library's StringBuilder object: text that JsonObject.EmitSb fills and
// WriteFile saves.
namespace Chilkat
{
    public class StringBuilder
    {
        readonly System.Text.StringBuilder _text = new System.Text.StringBuilder();

        internal void Append(string value) { _text.Append(value); }

        public bool WriteFile(string path, string charset, bool emitBom) { return FileAccess.Write(path, _text.ToString(), charset, emitBom); }
    }
}
