/*
 * Exposes three dive-log display options as static string properties. Each get and set passes
 * straight through to PPCRegistry.getDAValue or setDAValue under a fixed value name. Nothing is
 * cached, so every read goes back to that store.
 */
using Microsoft.Win32;
using OpenNETCF.Win32;


namespace Selmerix.DiveAssistant.PocketPC
{
    public class Settings
    {
        public Settings()
            {}

        public static string DiveLogShow
        {
            get
            {
                return PPCRegistry.getDAValue("DiveLogShow");
            }
            set
            {
                PPCRegistry.setDAValue("DiveLogShow", value);
            }
        }


        public static string DiveLogShowMin
        {
            get
            {
                return PPCRegistry.getDAValue("DiveLogShowMin");
            }
            set
            {
                PPCRegistry.setDAValue("DiveLogShowMin", value);
            }
        }


        public static string DiveLogShowMax
        {
            get
            {
                return PPCRegistry.getDAValue("DiveLogShowMax");
            }
            set
            {
                PPCRegistry.setDAValue("DiveLogShowMax", value);
            }
        }





    }
}
