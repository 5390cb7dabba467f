// Written in the form that Silverlight's build generates from Page.xaml.
namespace PPTViewer {
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public partial class Page : UserControl {
        internal UserControl ucPPTViewer;
        internal Storyboard storyboardGartadex;
        internal Storyboard SBImageBox;
        internal Header pageHeader;
        internal Image imgGARTADEXLogo;
        internal Image imgGartadexLogoText;
        internal StackPanel StkLeft;
        internal ScrollViewer Scroller;
        internal StackPanel StkImages;
        internal Border CenterImageBorder;
        internal Image ImageBox;
        internal StackPanel SPButton;
        internal Button btnPrevious;
        internal Button btnPlay;
        internal Button btnFullScreen;
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PPTViewer;component/Page.xaml", System.UriKind.Relative));
            this.ucPPTViewer = ((UserControl)(this.FindName("ucPPTViewer")));
            this.storyboardGartadex = ((Storyboard)(this.FindName("storyboardGartadex")));
            this.SBImageBox = ((Storyboard)(this.FindName("SBImageBox")));
            this.pageHeader = ((Header)(this.FindName("pageHeader")));
            this.imgGARTADEXLogo = ((Image)(this.FindName("imgGARTADEXLogo")));
            this.imgGartadexLogoText = ((Image)(this.FindName("imgGartadexLogoText")));
            this.StkLeft = ((StackPanel)(this.FindName("StkLeft")));
            this.Scroller = ((ScrollViewer)(this.FindName("Scroller")));
            this.StkImages = ((StackPanel)(this.FindName("StkImages")));
            this.CenterImageBorder = ((Border)(this.FindName("CenterImageBorder")));
            this.ImageBox = ((Image)(this.FindName("ImageBox")));
            this.SPButton = ((StackPanel)(this.FindName("SPButton")));
            this.btnPrevious = ((Button)(this.FindName("btnPrevious")));
            this.btnPlay = ((Button)(this.FindName("btnPlay")));
            this.btnFullScreen = ((Button)(this.FindName("btnFullScreen")));
        }
    }
}
