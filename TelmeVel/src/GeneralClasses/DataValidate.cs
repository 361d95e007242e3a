/*
 * Marker attribute whose IgnoreField is always "TRUE" once constructed.
 */
using System;

namespace TelmeVel.GeneralClasses
{
    public class DataValidate : Attribute
    {
        public DataValidate()
        {
            IgnoreField = "TRUE";
        }
        public readonly string IgnoreField = string.Empty;

    }
}
