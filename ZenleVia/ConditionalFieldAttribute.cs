using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// Shows a field in the inspector only while another field has the given value; the drawer belongs to the editor.
    /// </summary>
    public class ConditionalFieldAttribute : PropertyAttribute
    {
        public enum DisablingType
        {
            DontDraw,
        }

        public readonly string FieldToCheck;
        public readonly object CompareValue;
        public readonly DisablingType Disabling;

        public ConditionalFieldAttribute(string fieldToCheck, object compareValue, DisablingType disablingType)
        {
            FieldToCheck = fieldToCheck;
            CompareValue = compareValue;
            Disabling = disablingType;
        }
    }
}
