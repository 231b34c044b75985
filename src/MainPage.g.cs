#pragma warning disable 1591

namespace PanoramaApp2 {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;
    using System.Windows.Threading;
    using Microsoft.Phone.Controls;
    
    
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal Microsoft.Phone.Controls.Panorama PanControl;
        
        internal Microsoft.Phone.Controls.HubTile htEasy;
        
        internal Microsoft.Phone.Controls.HubTile htMedium;
        
        internal Microsoft.Phone.Controls.HubTile htHard;
        
        internal System.Windows.Controls.ListBox lbEasy;
        
        internal System.Windows.Controls.ListBox lbMedium;
        
        internal System.Windows.Controls.ListBox lbHard;
        
        internal Microsoft.Phone.Controls.ToggleSwitch SoundSwitch;
        
        internal Microsoft.Phone.Controls.ToggleSwitch VibrationSwitch;
        
        private bool _contentLoaded;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PanoramaApp2;component/MainPage.xaml", System.UriKind.Relative));
            this.PanControl = ((Microsoft.Phone.Controls.Panorama)(this.FindName("PanControl")));
            this.htEasy = ((Microsoft.Phone.Controls.HubTile)(this.FindName("htEasy")));
            this.htMedium = ((Microsoft.Phone.Controls.HubTile)(this.FindName("htMedium")));
            this.htHard = ((Microsoft.Phone.Controls.HubTile)(this.FindName("htHard")));
            this.lbEasy = ((System.Windows.Controls.ListBox)(this.FindName("lbEasy")));
            this.lbMedium = ((System.Windows.Controls.ListBox)(this.FindName("lbMedium")));
            this.lbHard = ((System.Windows.Controls.ListBox)(this.FindName("lbHard")));
            this.SoundSwitch = ((Microsoft.Phone.Controls.ToggleSwitch)(this.FindName("SoundSwitch")));
            this.VibrationSwitch = ((Microsoft.Phone.Controls.ToggleSwitch)(this.FindName("VibrationSwitch")));
        }
    }
}

#pragma warning restore 1591
