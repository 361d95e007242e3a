using System;
using System.Data;

namespace CyveZo
{
    /// <summary>
    /// Names the stored-procedure parameter (and its SQL type) that a property is saved through;
    /// the server reads it, the client only declares it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ObjectPropertyAttributes : Attribute
    {
        public ObjectPropertyAttributes(string _PropertyName) { PropertyName = _PropertyName; }
        public ObjectPropertyAttributes(string _PropertyName, SqlDbType _PropertyDbType)
        {
            PropertyName = _PropertyName;
            PropertyDbType = _PropertyDbType;
        }
        public readonly string PropertyName = string.Empty;
        public readonly SqlDbType PropertyDbType;
    }
}
