/*
 * Marker attribute whose IgnoreField is always "TRUE" once constructed.
 */
using System;

namespace TelmeVel.GeneralClasses
{
    public class CsvIgnore : Attribute
    {
        public CsvIgnore()
        {
            IgnoreField = "TRUE";
        }
        public readonly string IgnoreField = string.Empty;

    }
}
