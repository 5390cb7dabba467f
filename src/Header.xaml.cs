/*
 * Code-behind for a user control that only loads its markup and adds no behavior.
 */
namespace PPTViewer
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public partial class Header : UserControl
    {
        public Header()
        {
            this.InitializeComponent();
        }
    }
}
