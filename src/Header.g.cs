// Written in the form that Silverlight's build generates from Header.xaml.
namespace PPTViewer {
    public partial class Header : System.Windows.Controls.UserControl {
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PPTViewer;component/Header.xaml", System.UriKind.Relative));
        }
    }
}
