// Stand-in for the maker's query conditions (VNDBUtils): "field equals value" terms joined by AND.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VNDBUtils
{
    public partial class ConditionExpression
    {
        public int FieldID { get; set; }
        public string FieldName { get; set; }
        public string Value { get; set; }
    }

    public partial class ConditionExpressionCollection : List<ConditionExpression>
    {
        public void AndEquals(Field field, object value)
        {
            Add(new ConditionExpression { FieldID = field.ID, FieldName = field.Name, Value = MqCenCore.FieldValueCollection.ToText(value) });
        }

        public string Print() { return string.Join(" AND ", this.Select(c => c.FieldName + " = '" + c.Value + "'")); }
    }
}
