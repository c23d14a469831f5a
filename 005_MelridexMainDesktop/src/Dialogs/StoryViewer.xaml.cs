/*
 * Shows one feed item as a FlowDocument in a WPF window, with title and header text, buttons that
 * open the item or its feed in a browser, and a rectangle the user drags to move the window. The
 * constructor restores the icon, size, position and maximized state from application settings. The
 * Closed handler writes those back, together with the reader's viewing mode and zoom. Callers set
 * FeedItemTitle and FeedTitleAndDate before calling SetFlowContent or SetTextContent, because
 * setTexts copies them into the visible text at that moment. The first unhandled dispatcher error
 * offers to open the item in the browser instead.
 */
namespace Melridex.Main.Desktop.Dialogs
{
  using System;
  using System.Windows;
  using System.Windows.Documents;
  using System.Windows.Markup;
  using System.Xml;
  using System.IO;
  using System.Windows.Threading;
  using Melridex.Main.Desktop.Utility;
  using DalreLia.HtmlConverter;
  using System.Windows.Media.Imaging;
  using Melridex.ClientLib;

  public partial class StoryViewer
  {
    private string feedItemTitle = string.Empty;
    public string FeedItemTitle
    {
      get { return this.feedItemTitle; }
      set { feedItemTitle = value; }
    }

    private string feedTitleAndDate = string.Empty;
    public string FeedTitleAndDate
    {
      get { return this.feedTitleAndDate; }
      set { feedTitleAndDate = value; }
    }

    private string uri = string.Empty;
    public string Uri
    {
      get { return this.uri; }
      set { uri = value; }
    }

    private string feedUri = string.Empty;
    public string FeedUri
    {
      get { return this.feedUri; }
      set { feedUri = value; }
    }

    /// <summary>
    /// Set on the first dispatcher exception, so later exceptions are swallowed without asking the
    /// user again.
    /// </summary>
    private bool errorHandled = false;
    /// <summary>
    /// Cursor position relative to the window at the last mouse-down on the drag rectangle.
    /// MouseMove shifts the window by the distance from this point.
    /// </summary>
    private Point posFirst = new Point();

    public StoryViewer()
    {
      this.InitializeComponent();
      // Marks errors raised on this dispatcher, such as rendering failures in the reader, as
      // handled so they do not end the application.
      this.Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(this.Dispatcher_UnhandledException);

      // set icon
      System.IO.Stream s = new System.IO.MemoryStream();
      // The logo is written into a memory stream and rewound to position 0 so the decoder reads
      // from the start. The first decoded frame becomes the window icon.
      Melridex.Main.Desktop.Properties.Resources.mylogo.Save(s);
      s.Position = 0;
      IconBitmapDecoder dec = new IconBitmapDecoder(s, BitmapCreateOptions.None, BitmapCacheOption.Default);
      this.Icon = dec.Frames[0];

      // set size and position
      if (Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerMaximized)
      {
        this.WindowState = WindowState.Maximized;
        // Maximized mode also removes the window chrome, and the saved size and location are not
        // applied.
        this.WindowStyle = WindowStyle.None;
      }
      else
      {
        // The indexer checks skip restoring when no value is stored, so the XAML defaults stay in
        // effect.
        if (Melridex.Main.Desktop.Properties.Settings.Default["StoryViewerSize"] != null)
        {
          this.Width = Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerSize.Width;
          this.Height = Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerSize.Height;
        }

        if (Melridex.Main.Desktop.Properties.Settings.Default["StoryViewerLocation"] != null)
        {
          this.Left = Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerLocation.X;
          this.Top = Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerLocation.Y;
        }
      }
    }

    private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      // Every exception is marked handled, even repeated ones, but only the first one shows the
      // question.
      e.Handled = true;
      if (!errorHandled)
      {        
        errorHandled = true;
        if (MelridexMessageBox.ShowQuestion("VIEWER_CANNOT_RENDER_OPEN_IN_BROWSER") == System.Windows.Forms.DialogResult.Yes)
          Starter.OpenUriInBrowser(this.uri);
      }
    }

    private void Rectangle_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
      if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
      {
        System.Windows.Point curPosition = e.GetPosition(this);

        // Example: mouse down at (10,5), cursor now at (40,25): the window moves 30 right and 20
        // down. Because the position is measured relative to the window, which moves along, the
        // cursor stays near posFirst.
        Left = Left + curPosition.X - posFirst.X;
        Top = Top + curPosition.Y - posFirst.Y;
      }
    }

    private void Rectangle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      posFirst = e.GetPosition(this);
    }

    private void StoryViewer_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
    {
      if (e.Key == System.Windows.Input.Key.Escape)
      {
        this.Close();
      }
    }

    private void btnMaximize_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      if (WindowState == System.Windows.WindowState.Maximized)
      {
        WindowState = System.Windows.WindowState.Normal;
      }
      else
      {
        WindowState = System.Windows.WindowState.Maximized;
      }
    }

    private void btnClose_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      this.Close();
    }

    private void btnOpenItem_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      Starter.OpenUriInBrowser(this.uri);
    }

    private void btnOpenFeed_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      Starter.OpenUriInBrowser(this.feedUri);
    }
    private void StoryViewer_Closed(object sender, EventArgs e)
    {
      // Size and location are saved only in normal state, so closing while maximized keeps the
      // earlier restore bounds.
      if (this.WindowState == System.Windows.WindowState.Maximized)
      {
        Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerMaximized = true;
      }
      else 
      {
        Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerMaximized = false;
        var size = new Size(this.Width, this.Height);
        Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerSize = size;
        var point = new Point(this.Left, this.Top);
        Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerLocation = point;
      }
      // Viewing mode and zoom are saved only when the reader element exists.
      if (this.fdr != null)
      {
        Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerViewingMode = this.fdr.ViewingMode;
        Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerZoom = this.fdr.Zoom;
      }
      Melridex.Main.Desktop.Properties.Settings.Default.Save();
    }

    private void StoryViewer_Loaded(object sender, RoutedEventArgs e)
    {
      if (Melridex.Main.Desktop.Properties.Settings.Default.KeepWindowOnTop)
        this.Topmost = true;
      // Both button labels come from the client's translation lookup as single-line text.
      this.tbOpenItem.Text = Client.Instance.Translate("BTN_OPEN_FEEDITEM_IN_BROWSER", ClientLib.Common.ResourceTextType.SingleLine);
      this.tbOpenFeed.Text = Client.Instance.Translate("BTN_OPEN_FEED_IN_BROWSER", ClientLib.Common.ResourceTextType.SingleLine);
    }

    internal void SetFlowContent(string description)
    {
      // view flowdocument
      FlowDocument fdocument = null;
      StringReader stringReader = null;
      XmlTextReader xmlReader = null;
      try
      {
        // try to convert html content into xaml for FlowDocumentReader
        string normalizedHtmlContent = HtmlToXamlConverter.ConvertHtmlToXaml(description, true);
        stringReader = new StringReader(normalizedHtmlContent);
        xmlReader = new XmlTextReader(stringReader);

        fdocument = (FlowDocument)XamlReader.Load(xmlReader);
      }
      catch (Exception)
      { // failed to convert, show the text using plain texts
        var p = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(description));
        fdocument = new FlowDocument(p);
      }
      finally
      {
        // Both readers are closed whether parsing succeeded or not, and the null checks cover a
        // failure before they were created.
        if (stringReader != null) stringReader.Close();
        if (xmlReader != null) xmlReader.Close();
      }
      
      setTexts(fdocument);
    }

    /// <summary>
    /// Skips HTML conversion entirely, so the description always shows as plain text.
    /// </summary>
    internal void SetTextContent(string description)
    {
      var p = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(description));
      var fdocument = new FlowDocument(p);
      setTexts(fdocument);
    }

    private void setTexts(FlowDocument flowDocument)
    {
      // Applies the viewing mode and zoom stored at the last close before assigning the document.
      fdr.ViewingMode = Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerViewingMode;
      fdr.Zoom = Melridex.Main.Desktop.Properties.Settings.Default.StoryViewerZoom;
      fdr.Document = flowDocument;
      tbTitle.Text = feedItemTitle;
      tbHeader.Text = feedTitleAndDate;
      // The window title always starts with "Melridex - ", even when the item title is empty.
      this.Title = "Melridex - " + feedItemTitle;
    }
  }
}
