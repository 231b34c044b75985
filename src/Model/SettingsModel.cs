/*
 * Settings object serialized to Settings.xml: vibration and sound default to true and the last
 * user name to empty, and these defaults stay in effect when no file exists.
 */
namespace PanoramaApp2.Model
{
     public class SettingsModel
    {
         private bool _Vibration = true;
        public bool Vibration
        {
            get
            {
                return _Vibration;
            }
            set
            {
                _Vibration = value;
            }
        }
         private bool _Sound = true;
        public bool Sound
        {
            get
            {
                return _Sound;
            }
            set
            {
                _Sound = value;
            }
        }
        private string _LastUserName = "";
        public string LastUserName
        {
            get
            {
                return _LastUserName;
            }
            set
            {
                _LastUserName = value;
            }
        }
    }
}
