/*
 * Shows a slide viewer built from a slide list and a zip package of images. On load, it downloads
 * SlideShowXML.xml and reads the package path and an Id-to-path map of images. It then opens the
 * package to build a column of clickable thumbnails and to show the first slide in the main image.
 * Every later display, whether from a thumbnail click or from Play or Previous, starts a new
 * asynchronous download of the same package and pulls one entry out by its path. The static
 * imgPosition is the current 1-based slide index that the click handlers read and change.
 * Full-screen changes rearrange the layout and dim the buttons.
 */
namespace PPTViewer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Resources;
    using System.Xml;
    using System.Windows.Browser;
    using System.Windows.Media.Animation;

    public partial class Page : UserControl
    {
        /// <summary>
        /// Current 1-based slide index. It is static, so all Page instances share it.
        /// </summary>
        private static int imgPosition = 1;
        private static string ImgValue = string.Empty;

        /// <summary>
        /// Maps slide Id to the image's path inside the zip package, filled from the XML.
        /// </summary>
        private Dictionary<int, string> dictImages;
        private WebClient client;
        private string strZipName;
        private WebClient clientDownLoadImage;
        private WebClient wcPlayImage;
        private string strImagepath;
        private string strImageName;
        private Border imgBorder;
        private Image pptImage;
        private StackPanel stk;

        public Page()
        {
            this.InitializeComponent();

            // The control ucPPTViewer is registered as the mouse-wheel root in hover mode. The
            // Scroller view then scrolls 30 units per wheel step.
            ScrollViewerMouseWheelSupport.Initialize(this.ucPPTViewer);

            ScrollViewerMouseWheelSupport.AddMouseWheelSupport(Scroller);

            // Layout changes happen only in this handler, so switching to full screen in any way
            // produces the same layout.
            Application.Current.Host.Content.FullScreenChanged += new EventHandler(Content_FullScreenChanged);

            // Mouse enter/leave Events added for Button Play
            this.btnPlay.MouseEnter += new System.Windows.Input.MouseEventHandler(btnPlay_MouseEnter);
            this.btnPlay.MouseLeave += new System.Windows.Input.MouseEventHandler(btnPlay_MouseLeave);
            this.btnPrevious.MouseEnter += new System.Windows.Input.MouseEventHandler(btnPrevious_MouseEnter);
            this.btnPrevious.MouseLeave += new System.Windows.Input.MouseEventHandler(btnPrevious_MouseLeave);
            this.btnFullScreen.MouseEnter += new System.Windows.Input.MouseEventHandler(btnFullScreen_MouseEnter);
            this.btnFullScreen.MouseLeave += new System.Windows.Input.MouseEventHandler(btnFullScreen_MouseLeave);

            this.Loaded += new RoutedEventHandler(Page_Loaded);

            this.storyboardGartadex.Begin();
            
        }
        
        /// <summary>
        /// In full screen, the side panel and logos are hidden, the image and buttons are moved,
        /// and the buttons are dimmed to 0.2 opacity. Leaving full screen restores the panel, the
        /// logos, the windowed margins and full opacity.
        /// </summary>
        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            if (Application.Current.Host.Content.IsFullScreen)
            {
                StkLeft.Visibility = Visibility.Collapsed;                
                CenterImageBorder.Margin = new Thickness(0, 0, 0, 0);
                SPButton.Margin = new Thickness(426, 0, 290.014007568359, 12.8800001144409);                
                btnFullScreen.Content = "2";
                imgGartadexLogoText.Visibility = Visibility.Collapsed;
                imgGARTADEXLogo.Visibility = Visibility.Collapsed;
                btnFullScreen.SetValue(UIElement.OpacityProperty, 0.2);
                btnPlay.SetValue(UIElement.OpacityProperty, 0.2);
                btnPrevious.SetValue(UIElement.OpacityProperty, 0.2);
            }
            else
            {
                StkLeft.Visibility = Visibility.Visible;
                CenterImageBorder.Margin = new Thickness(233.5, 63, 122.5, 240.75);               
                SPButton.Margin = new Thickness(403.411987304688, 0, 343.450012207031, 153);
                btnFullScreen.Content = "2";
                imgGartadexLogoText.Visibility = Visibility.Visible;
                imgGARTADEXLogo.Visibility = Visibility.Visible;
                btnFullScreen.SetValue(UIElement.OpacityProperty, 1.0);
                btnPlay.SetValue(UIElement.OpacityProperty, 1.0);
                btnPrevious.SetValue(UIElement.OpacityProperty, 1.0);
            }
        }

        /// <summary>
        /// Returns the button to the opacity that fits the current mode after the hover ends: 0.2
        /// in full screen, or 1.0 otherwise. The Previous and Play handlers below follow the same
        /// pattern.
        /// </summary>
        void btnFullScreen_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (Application.Current.Host.Content.IsFullScreen)
            {
                btnFullScreen.SetValue(UIElement.OpacityProperty, 0.2);
            }
            else
            {
                btnFullScreen.SetValue(UIElement.OpacityProperty, 1.0);
            }
        }

        /// <summary>
        /// Hovering always shows the button fully opaque, even while dimmed in full screen.
        /// </summary>
        void btnFullScreen_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnFullScreen.SetValue(UIElement.OpacityProperty, 1.0);
        }

        void btnPrevious_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (Application.Current.Host.Content.IsFullScreen)
            {
                btnPrevious.SetValue(UIElement.OpacityProperty, 0.2);
            }
            else
            {
                btnPrevious.SetValue(UIElement.OpacityProperty, 1.0);
            }
        }

        void btnPrevious_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnPrevious.SetValue(UIElement.OpacityProperty, 1.0);
        }

        void btnPlay_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (Application.Current.Host.Content.IsFullScreen)
            {
                btnPlay.SetValue(UIElement.OpacityProperty, 0.2);
            }
            else
            {
                btnPlay.SetValue(UIElement.OpacityProperty, 1.0);
            }
        }

        void btnPlay_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnPlay.SetValue(UIElement.OpacityProperty, 1.0);
        }

        // Event Ends

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The relative URI is resolved against the application's location. The rest of startup
            // continues in the completion handler.
            client = new WebClient();
            client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(client_DownloadStringCompleted);
            Uri uri = new Uri("SlideShowXML.xml", UriKind.Relative);
            client.DownloadStringAsync(uri);
        }

        void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // The map is recreated even when the download fails, so it is never null afterward. It
            // stays empty on error, and no package is opened.
            dictImages = new Dictionary<int, string>();

            if (e.Error == null)
            {
                XmlReader reader = XmlReader.Create(new System.IO.StringReader(e.Result));
                // The first SlideShowName element holds the package path. Reading its content
                // leaves the reader on its end tag.
                reader.ReadToFollowing("SlideShowName");
                reader.Read();
                strZipName = reader.ReadContentAsString();

                while (reader.Read())
                {                    
                    // Only Image elements are used. Each Id attribute becomes the key, and its
                    // text content becomes the path. A repeated Id overwrites the earlier path,
                    // and a missing Id attribute converts to 0.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name.Equals("Image"))
                        {
                            int id = Convert.ToInt32(reader.GetAttribute("Id"));
                            reader.Read();
                            string img = reader.ReadContentAsString();
                            dictImages[id] = img;
                        }
                    }
                }

                // Display all the Images in the Stackpanel         
                DownloadImages();
            }
        }

         private void DownloadImages()
       {
            client = new WebClient();
            client.OpenReadCompleted += new OpenReadCompletedEventHandler(client_OpenReadCompleted);
            Uri uri = new Uri(strZipName, UriKind.Relative);
            client.OpenReadAsync(uri);
       }

        /// <summary>
        /// One package stream is shared by every thumbnail extraction in this loop.
        /// </summary>
        void client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {

            if (e.Error != null)
            {
                return;
            }
            Stream originalStream = e.Result;
            
            // The loop looks up keys 1 through Count. The Ids must therefore run from 1 with no
            // gaps; for example, Ids 1, 2 and 4 give Count 3, and looking up key 3 throws.
            for (int i = 1; i <= dictImages.Count; i++)
            {
                BitmapImage bitmap = LoadImageFromZipPackage(dictImages[i], originalStream);
                string thumbnailPath = dictImages[i];
                CreateImages(bitmap, i, thumbnailPath);

                // Thumbnail 1 also becomes the first main image. That starts a separate package
                // download through GetImage.
                if (i.Equals(1))
                {
                    strImagepath = thumbnailPath;
                    GetImage();
                }
            }
        }

        // Create Images in Stackpanel
        private void CreateImages(BitmapImage biImg, int imgCount, string strImageName)
        {
            // Each thumbnail is a white, rounded, black-edged border holding the image. It sits in
            // its own horizontal StackPanel appended to StkImages, so the thumbnails appear in Id
            // order.
            imgBorder = new Border();
            imgBorder.Width = 144;
            imgBorder.Height = 106;
            imgBorder.Background = new SolidColorBrush(Colors.White);
            imgBorder.CornerRadius = new CornerRadius(10, 10, 10, 10);
            imgBorder.BorderThickness = new Thickness(2, 2, 2, 2);
            imgBorder.BorderBrush = new SolidColorBrush(Colors.Black);

            pptImage = new Image();
            pptImage.Height = 98;
            pptImage.Width = 133.333;
            // The Name holds the 1-based index that the click handler parses back into
            // imgPosition. The Tag holds the package path of the image.
            pptImage.SetValue(Image.NameProperty, imgCount.ToString());
            pptImage.SetValue(Image.SourceProperty, biImg);
            pptImage.Tag = strImageName;
            imgBorder.Tag = strImageName;           
            pptImage.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(pptImage_MouseLeftButtonDown);
            imgBorder.Child = pptImage;
            
            stk = new StackPanel();
            stk.Orientation = Orientation.Horizontal;
            stk.Height = 120;
            stk.Width = 288;
            stk.Children.Add(imgBorder);
            StkImages.Children.Add(stk);
        }

        private BitmapImage LoadImageFromZipPackage(string image, Stream zipPackageStream)
        {
            // Wrapping the package stream lets GetResourceStream find the entry whose relative URI
            // matches the image path inside the zip. The content type is passed as null.
            StreamResourceInfo streamResourceInfo = new StreamResourceInfo(zipPackageStream, null);
            StreamResourceInfo resourceStream = System.Windows.Application.GetResourceStream(streamResourceInfo, new Uri(image, UriKind.Relative));
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.SetSource(resourceStream.Stream);
            return bitmapImage;
        }

        // Image Selection from StackPanel
        private void pptImage_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The clicked thumbnail's Name gives its slide index, for example "3" sets imgPosition
            // to 3.
            imgPosition = Convert.ToInt32(((Image)sender).Name);
            GetImage();
            strImagepath = ((Image)sender).Tag.ToString();

            // Previous is enabled only when there is an earlier slide. For slide 1 it is grayed
            // and disabled.
            if (imgPosition > 1)
            {
                this.btnPrevious.Foreground = new SolidColorBrush(Colors.Magenta);
                this.btnPrevious.IsEnabled = true;
            }
            else
            {
                this.btnPrevious.Foreground = new SolidColorBrush(Colors.Gray);
                this.btnPrevious.IsEnabled = false;
                this.btnPlay.Content = "4";
            }
        }

        /// <summary>
        /// Opens the package again with a new WebClient. The completion handler then shows the
        /// entry named by strImagepath.
        /// </summary>
        private void GetImage()
        {
            clientDownLoadImage = new WebClient();
            clientDownLoadImage.OpenReadCompleted += new OpenReadCompletedEventHandler(clientDownLoadImage_OpenReadCompleted);
            Uri uriGetImage = new Uri(strZipName, UriKind.Relative);
            clientDownLoadImage.OpenReadAsync(uriGetImage);
        }

        void clientDownLoadImage_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {            
            if (e.Error != null)
            {
                return;
            }
            Stream originalStream = e.Result;
            BitmapImage img = LoadImageFromZipPackage(strImagepath, originalStream);

            // The main image is made visible here. The same control is reused for every later
            // slide.
            this.ImageBox.Visibility = Visibility.Visible;
            this.ImageBox.SetValue(Image.SourceProperty, img);            
        }

        // End of Image Selection from StackPanel
       
        void btnPlay_Click(object sender, RoutedEventArgs e)
        {   
            // With 5 slides: from position 3 it moves to 4 and loads slide 4. From 5, which equals
            // Count, it wraps to 1 and loads slide 1.
            if (imgPosition < this.dictImages.Count)
            {
                imgPosition = imgPosition + 1;
                if (imgPosition.Equals(1))
                {                    
                    LoadImage(imgPosition);
                    imgPosition++;                   
                    this.btnPlay.Content = "4";                   
                }
                else
                {                    
                    LoadImage(imgPosition);
                    this.btnPlay.Content = "4";                   
                }
            }
            else if (imgPosition == this.dictImages.Count)
            {
                imgPosition = 1;
                LoadImage(imgPosition);               
                this.btnPlay.Content = "4";
            }
            
            // After any Play click there is a slide before the current one, or the show has
            // wrapped, so Previous is always re-enabled.
            this.btnPrevious.IsEnabled = true;
            this.btnPrevious.Foreground = new SolidColorBrush(Colors.Magenta);
        }

        /// <summary>
        /// Records which entry to show, then opens the package again. The entry is read and
        /// displayed in wcPlayImage_OpenReadCompleted.
        /// </summary>
        private void LoadImage(int i)
        {
            strImageName = this.dictImages[i];

            wcPlayImage = new WebClient();           
            wcPlayImage.OpenReadCompleted += new OpenReadCompletedEventHandler(wcPlayImage_OpenReadCompleted);
            Uri uriPlay = new Uri(strZipName, UriKind.Relative);
            wcPlayImage.OpenReadAsync(uriPlay);
        }

        void btnPrevious_Click(object sender, RoutedEventArgs e)
        {            
            // From position 3 it moves to 2 and loads slide 2. From 2 it moves to 1, loads slide 1
            // and disables Previous. At 1 it only keeps Previous disabled and loads nothing.
            if (imgPosition > 1)
            {
                imgPosition = imgPosition - 1;                
                LoadImage(imgPosition);

                if (imgPosition.Equals(1))
                {
                    this.btnPrevious.IsEnabled = false;
                    this.btnPrevious.Foreground = new SolidColorBrush(Colors.Gray);
                    imgPosition = 1;
                    this.btnPlay.Content = "4";
                }               
            }
            else
            {
                this.btnPrevious.IsEnabled = false;
                this.btnPrevious.Foreground = new SolidColorBrush(Colors.Gray); 
                imgPosition = 1;
                this.btnPlay.Content = "4";
            }                       
        }

        void wcPlayImage_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                return;
            }
            Stream originalStream = e.Result;
            BitmapImage img = LoadImageFromZipPackage(strImageName, originalStream);

            // The SBImageBox storyboard starts at the same moment the new slide replaces the old
            // one in ImageBox.
            this.SBImageBox.Begin();
            this.ImageBox.SetValue(Image.SourceProperty, img);
        }

        void btnFullScreen_Click(object sender, RoutedEventArgs e)
        {
            // Silverlight allows full screen only in response to user input, which this click
            // provides. The layout change follows in Content_FullScreenChanged.
            Application.Current.Host.Content.IsFullScreen = !Application.Current.Host.Content.IsFullScreen;            
        }
    }
}
