#pragma warning disable 1591

namespace PanoramaApp2.View {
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
    
    
    public partial class LeaderBoard : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.ListBox LeaderEasy;
        
        internal System.Windows.Controls.ListBox LeaderMedium;
        
        internal System.Windows.Controls.ListBox LeaderHard;
        
        private bool _contentLoaded;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PanoramaApp2;component/View/LeaderBoard.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.LeaderEasy = ((System.Windows.Controls.ListBox)(this.FindName("LeaderEasy")));
            this.LeaderMedium = ((System.Windows.Controls.ListBox)(this.FindName("LeaderMedium")));
            this.LeaderHard = ((System.Windows.Controls.ListBox)(this.FindName("LeaderHard")));
        }
    }
}

#pragma warning restore 1591
