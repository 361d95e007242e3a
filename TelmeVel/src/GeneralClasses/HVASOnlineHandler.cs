/*
 * Declares a class with no state or behaviour beyond an empty parameterless constructor.
 */
using System.Net.Http;
using Newtonsoft.Json;
using CyveZo;
using System.Text.Json;
using System.Runtime.Serialization.Json;

namespace TelmeVel.GeneralClasses
{
    public class HVASOnlineHandler
    {
        public HVASOnlineHandler()
        {

        }
    }
}
