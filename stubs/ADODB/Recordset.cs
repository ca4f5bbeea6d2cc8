// Stand-in for ADODB (the ADO COM interop library): an in-memory Recordset with named fields,
// filled by AddNew / Fields[name].Value / Update and walked by MoveFirst / MoveNext / EOF.
using System;
using System.Collections.Generic;

namespace ADODB
{
    public partial class Recordset
    {
        readonly List<object[]> _rows = new List<object[]>();
        int _position;
        object[] _editing;

        public Recordset() { Fields = new Fields(this); }

        public Fields Fields { get; }
        public bool EOF => _editing == null && _position >= _rows.Count;
        public bool BOF => _position < 0 || _rows.Count == 0;
        public int RecordCount => _rows.Count;

        public void AddNew() { _editing = new object[Fields.Count]; }

        public void Update()
        {
            if (_editing == null) return;
            _rows.Add(_editing);
            _position = _rows.Count - 1;
            _editing = null;
        }

        public void MoveFirst() { _position = 0; }
        /// <summary>
        /// ADO raises an error when MoveNext is called while EOF is already true; this stub just
        /// advances the position past the end.
        /// </summary>
        public void MoveNext() { _position++; }
        /// <summary>
        /// Close here empties the rows and leaves the recordset usable, whereas ADO closes it so
        /// that later reads raise an error.
        /// </summary>
        public void Close() { _rows.Clear(); _position = 0; }

        internal object Get(int index)
        {
            if (_editing != null) return _editing[index];
            if (_position < 0 || _position >= _rows.Count) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
            object[] row = _rows[_position];
            return index < row.Length ? row[index] : DBNull.Value;
        }

        internal void Set(int index, object value)
        {
            object[] row = _editing ?? (_position >= 0 && _position < _rows.Count ? _rows[_position] : throw new InvalidOperationException("No current record."));
            row[index] = value;
        }
    }

    public partial class Fields : IEnumerable<Field>
    {
        readonly Recordset _rs;
        readonly List<Field> _list = new List<Field>();

        internal Fields(Recordset rs) { _rs = rs; }

        public int Count => _list.Count;

        public void Append(string name) { _list.Add(new Field(_rs, name, _list.Count)); }

        /// <summary>A field by name (case-insensitive, as ADO) or by ordinal.</summary>
        public Field this[object index]
        {
            get
            {
                if (index is int i) return _list[i];
                Field f = _list.Find(x => string.Equals(x.Name, Convert.ToString(index), StringComparison.OrdinalIgnoreCase));
                if (f == null) throw new IndexOutOfRangeException("Item cannot be found in the collection corresponding to the requested name or ordinal: " + index);
                return f;
            }
        }

        public IEnumerator<Field> GetEnumerator() { return _list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class Field
    {
        readonly Recordset _rs;
        readonly int _index;

        internal Field(Recordset rs, string name, int index) { _rs = rs; Name = name; _index = index; }

        public string Name { get; }
        public object Value { get => _rs.Get(_index) ?? DBNull.Value; set => _rs.Set(_index, value); }
    }
}
