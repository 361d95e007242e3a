/*
 * Stores per-database device defaults as a JSON file in the local application data folder, named
 * from the database name. SaveAppDefaults serialises the defaults with Newtonsoft.Json and
 * overwrites the file. CheckDeviceDefaultsConfigured only tests whether the file exists, and
 * GetAppDefaults reads it back. Save and load errors go to HUtil.ErrLogger with a message shown
 * instead of being thrown, so callers get false or a default object.
 */
using CyveZo;
using Newtonsoft.Json;
using System;
using System.IO;

namespace TelmeVel.GeneralClasses
{
    public class DeviceAppDefaultsManager
    {
        readonly HUtil Util = new HUtil();

        readonly string DeviceAppDefaultsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        readonly MobileDeviceDefaults Dat = new MobileDeviceDefaults();

        public bool SaveAppDefaults(MobileDeviceDefaults _Dat, string DbName)
        {
            // For DbName Shop the file is Shop_AppDeviceDefaults.Config in the local application
            // data folder. All three methods build this name separately, so they must change
            // together.
            string FullFilePath = Path.Combine(DeviceAppDefaultsPath, DbName + "_AppDeviceDefaults.Config");
            bool Res = false;
            try
            {
                string jsonData = JsonConvert.SerializeObject(_Dat);
                File.WriteAllText(FullFilePath, jsonData);
                Res = true;
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), "Error Msg", ShowMsg: true);
            }
            return Res;
        }
        public bool CheckDeviceDefaultsConfigured(string DbName)
        {
            string FullFilePath = Path.Combine(DeviceAppDefaultsPath, DbName + "_AppDeviceDefaults.Config");
            bool Res = false;
            if (File.Exists(FullFilePath))
            {
                Res = true;
            }
            return Res;
        }
        public MobileDeviceDefaults GetAppDefaults(string DbName)
        {
            MobileDeviceDefaults DeviceDefaultsConfig = new MobileDeviceDefaults();
            //Checking in App Config
            string FullFilePath = Path.Combine(DeviceAppDefaultsPath, DbName + "_AppDeviceDefaults.Config");
            try
            {
                if (File.Exists(FullFilePath))
                {
                    // A file holding just the JSON null deserialises to null, so the returned
                    // value can be null despite the default set above.
                    DeviceDefaultsConfig = (MobileDeviceDefaults)JsonConvert.DeserializeObject(File.ReadAllText(FullFilePath), typeof(MobileDeviceDefaults));
                }
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), "Error Msg", ShowMsg: true);
            }
            return DeviceDefaultsConfig;
        }
    }
}
