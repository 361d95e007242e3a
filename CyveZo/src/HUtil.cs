using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Newtonsoft.Json;

namespace CyveZo
{
    /// <summary>
    /// The DataTable helpers of TelmeVel.GeneralClasses.HUtil that the types here use; this
    /// assembly cannot reference TelmeVel, which references it. Internal, so that it never clashes
    /// with TelmeVel's HUtil in files that import both namespaces.
    /// </summary>
    internal class HUtil
    {
        public DataTable JSONToDataTableWithJSONNet(string JSONString)
        {
            return (DataTable)JsonConvert.DeserializeObject(JSONString, typeof(DataTable));
        }

        public string DataTableToJSONWithJSONNet(DataTable table)
        {
            return JsonConvert.SerializeObject(table);
        }

        public DataTable ToDataTable<T>(List<T> l_oItems)
        {
            DataTable oReturn = new DataTable(typeof(T).Name);
            PropertyInfo[] a_oProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo oProperty in a_oProperties)
            {
                oReturn.Columns.Add(oProperty.Name, BaseType(oProperty.PropertyType));
            }
            foreach (var oItem in l_oItems)
            {
                object[] a_oValues = new object[a_oProperties.Length];
                for (int i = 0; i < a_oProperties.Length; i++)
                {
                    a_oValues[i] = a_oProperties[i].GetValue(oItem, null);
                }
                oReturn.Rows.Add(a_oValues);
            }
            return oReturn;
        }

        private Type BaseType(Type oType)
        {
            if (oType != null && oType.IsValueType && oType.IsGenericType && oType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return Nullable.GetUnderlyingType(oType);
            }
            return oType;
        }
    }
}
