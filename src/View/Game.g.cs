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
    
    
    public partial class Game : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Controls.Canvas cvOnTop;
        
        internal System.Windows.Controls.TextBox txtName;
        
        internal System.Windows.Media.Animation.Storyboard myStoryboard;
        
        internal System.Windows.Media.Animation.Storyboard SB0;
        
        internal System.Windows.Media.Animation.Storyboard SB1;
        
        internal System.Windows.Media.Animation.Storyboard SB2;
        
        internal System.Windows.Media.Animation.Storyboard SB3;
        
        internal System.Windows.Media.Animation.Storyboard SB4;
        
        internal System.Windows.Media.Animation.Storyboard SB5;
        
        internal System.Windows.Media.Animation.Storyboard SB6;
        
        internal System.Windows.Media.Animation.Storyboard SB7;
        
        internal System.Windows.Media.Animation.Storyboard SB8;
        
        internal System.Windows.Media.Animation.Storyboard SB9;
        
        internal System.Windows.Media.Animation.Storyboard SBBack;
        
        internal System.Windows.Media.Animation.Storyboard SBRemove;
        
        internal System.Windows.Media.Animation.Storyboard SBNegative;
        
        internal System.Windows.Media.Animation.Storyboard SBEqual;
        
        internal System.Windows.Media.Animation.Storyboard CurrentAni;
        
        internal System.Windows.Media.Animation.Storyboard HighScoreAni;
        
        internal System.Windows.Media.Animation.Storyboard CountDownAni;
        
        internal System.Windows.Media.Animation.Storyboard CountDown123Ani;
        
        private bool _contentLoaded;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PanoramaApp2;component/View/Game.xaml", System.UriKind.Relative));
            this.cvOnTop = ((System.Windows.Controls.Canvas)(this.FindName("cvOnTop")));
            this.txtName = ((System.Windows.Controls.TextBox)(this.FindName("txtName")));
            this.myStoryboard = ((System.Windows.Media.Animation.Storyboard)(this.FindName("myStoryboard")));
            this.SB0 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB0")));
            this.SB1 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB1")));
            this.SB2 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB2")));
            this.SB3 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB3")));
            this.SB4 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB4")));
            this.SB5 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB5")));
            this.SB6 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB6")));
            this.SB7 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB7")));
            this.SB8 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB8")));
            this.SB9 = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SB9")));
            this.SBBack = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SBBack")));
            this.SBRemove = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SBRemove")));
            this.SBNegative = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SBNegative")));
            this.SBEqual = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SBEqual")));
            this.CurrentAni = ((System.Windows.Media.Animation.Storyboard)(this.FindName("CurrentAni")));
            this.HighScoreAni = ((System.Windows.Media.Animation.Storyboard)(this.FindName("HighScoreAni")));
            this.CountDownAni = ((System.Windows.Media.Animation.Storyboard)(this.FindName("CountDownAni")));
            this.CountDown123Ani = ((System.Windows.Media.Animation.Storyboard)(this.FindName("CountDown123Ani")));
        }
    }
}

#pragma warning restore 1591
