/*
 * Runs a three-step wizard that imports feeds from an OPML file into a category the user picks.
 * Next on step one parses the file into a checkable tree where feeds that already exist are greyed
 * out and cannot be checked; Start turns the checked nodes into two matching category trees, lists
 * the feeds and hands them to a BackgroundWorker that reads each feed from the web and reports a
 * status per row. When the worker finishes, the categories are created on the service first and
 * the returned IDs are written back into the local tree and the request feeds. The feed import
 * call then runs asynchronously, and its callback is moved back to the UI thread to update local
 * feeds and show the result. currentPanel decides what Next, Back and Cancel do.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Form;
using Melridex.Common.Feeds;
using Melridex.Common.Helpers;
using Melridex.Common.Document;
using Melridex.Main.Desktop;
using Melridex.Main.Desktop.Utility;
using Melridex.Main.Desktop.Common;
using System.IO;

namespace Melridex.Main.Desktop.Dialogs
{
    public partial class ImportOpmlForm : Form
    {
        private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Wizard step; Next, Back and Cancel branch on this value.
        /// </summary>
        public enum CurrentPanel
        {
            FirstPanel,
            SecondPanel,
            ThirdPanel
        }

        /// <summary>
        /// Local tree of the checked categories and feeds built at Start, named after the target
        /// category; it later receives the categories with their server IDs.
        /// </summary>
        MelridexCategory rootCategory;
        /// <summary>
        /// Category-only mirror of rootCategory that is sent to the service; its Id is the target
        /// category's ID, so the service knows where to attach the new categories.
        /// </summary>
        LightweightCategory rootLightweightCategory;

        /// <summary>
        /// Stays zero unless the import call succeeds; showImportResultAndClose picks its message
        /// from this count.
        /// </summary>
        int successfullyImportedFeeds = 0;

        /// <summary>
        /// Category handed to the category tree on load; it is read from Client.Instance when the
        /// form is constructed and can be replaced through the property before the form is shown.
        /// </summary>
        MelridexCategory selectedCategory = Client.Instance.MainUserCategory;
        public MelridexCategory SelectedCategory
        {
            get { return selectedCategory; }
            set { selectedCategory = value; }
        }

        MainService mainService;

        /// <summary>
        /// Filled by the worker with one request per feed that was read without errors; CategoryId
        /// is set later, and the list is then sent in an OpmlForm.
        /// </summary>
        List<LightweightRequestFeed> lightweightRequestFeeds = new List<LightweightRequestFeed>();

        /// <summary>
        /// Set by Cancel during step three and checked together with e.Cancelled, so no service
        /// calls run after an abort, even if the worker had already finished its loop.
        /// </summary>
        bool cancelled = false;

        CurrentPanel currentPanel = CurrentPanel.FirstPanel;

        public ImportOpmlForm()
        {
            InitializeComponent();
            // Used for both the synchronous category creation and the asynchronous import call.
            mainService = new MainService();
        }

        private void ImportOpmlForm_Load(object sender, EventArgs e)
        {
            if (Main.Desktop.Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            // translate
            Melridex.Main.Desktop.Utility.Translator.TranslateCommonControls(this.Controls);
            // Set again after the shared translation pass so the browse button keeps its ellipsis.
            this.btpOpenFile.Text = "...";
            this.btnBack.Text = Client.Instance.Translate("BTN_BACK", ResourceTextType.Button);
            this.btnNext.Text = Client.Instance.Translate("BTN_NEXT", ResourceTextType.Button);
            this.btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.ofdOpml.Title = Client.Instance.Translate("DIALOG_SELECT_OPML", ResourceTextType.Dialog);
            this.Text = Client.Instance.Translate("FORM_IMPORT_OPML", ResourceTextType.Form);
            // end translation

            this.panelFirstStep.BringToFront();
            // The category chosen in this tree becomes the import target that startOpmlImport
            // reads.
            this.categoryTree1.Fill(this.selectedCategory);
        }

        private void btpOpenFile_Click(object sender, EventArgs e)
        {
            // Only a confirmed choice replaces the path; cancelling the dialog keeps whatever was
            // typed.
            if (this.ofdOpml.ShowDialog() == DialogResult.OK)
            {
                this.txtOpmlPath.Text = this.ofdOpml.FileName;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // the first panel
            if (this.currentPanel == CurrentPanel.FirstPanel)
            {
                // The path must be non-empty and name an existing file; otherwise an error is
                // shown and the wizard stays on step one.
                if (this.txtOpmlPath.Text.Length > 0 && File.Exists(this.txtOpmlPath.Text))
                {
                    this.currentPanel = CurrentPanel.SecondPanel;
                    this.panelSecondStep.BringToFront();
                    this.btnBack.Visible = true;
                    // The next click starts the import, so the button is relabelled.
                    this.btnNext.Text = Client.Instance.Translate("BTN_START", ResourceTextType.Button);

                    // Cleared so that going Back and Next again rebuilds the tree instead of
                    // appending a second copy.
                    this.tvOpml.Nodes.Clear();

                    try
                    {
                        // The whole file is read into a string and parsed; errors from both
                        // reading and parsing end up in the catch below.
                        MelridexCategory cat = Client.Instance.GetCategoryFromOpmlFile(File.ReadAllText(this.txtOpmlPath.Text));
                        fillTreeView(cat, null);
                        this.tvOpml.ExpandAll();
                    }
                    catch (Exception ex)
                    {
                        // On a parse error the wizard returns to the first panel.
                        MelridexMessageBox.ShowError(ex.Message);
                        // currentPanel is SecondPanel at this point, so btnBack_Click restores
                        // step one and the Next label.
                        btnBack_Click(this, EventArgs.Empty);
                    }
                }
                else
                {
                    MelridexMessageBox.ShowError("OPML_IMPORT_NO_FILE_SELECTED");
                }
            }
            else if (this.currentPanel == CurrentPanel.SecondPanel)
            {
                // Back and Next stay disabled for the rest of the run; from here on the dialog
                // closes through showImportResultAndClose.
                this.Cursor = Cursors.AppStarting;
                this.btnBack.Enabled = false;
                this.btnNext.Enabled = false;

                this.currentPanel = CurrentPanel.ThirdPanel;
                this.panelThirdStep.BringToFront();

                // start OPML Import
                startOpmlImport();
            }
        }

        /// <summary>
        /// start OPML Import
        /// </summary>
        private void startOpmlImport()
        {
            // Both roots take the target category's title, but only the lightweight root gets its
            // ID here; rootCategory receives ID-carrying children in
            // fillRootCategoryWithCategoryIDs.
            rootCategory = new MelridexCategory(this.categoryTree1.Category.Title);
            rootLightweightCategory = new LightweightCategory(this.categoryTree1.Category.Title);
            rootLightweightCategory.Id = this.categoryTree1.Category.ID;

            // Nodes[0] is the OPML root added by fillTreeView. Only its children are walked, so
            // the OPML root itself is merged into the target category rather than created.
            createCategoryFromTree(this.tvOpml.Nodes[0], rootCategory);
            createLightweightCategoryFromTree(this.tvOpml.Nodes[0], rootLightweightCategory);

            // These UserFeed objects also become the Tags of the list rows, so progress reports
            // can find a row by reference.
            List<UserFeed> allFeeds = rootCategory.GetAllUserFeeds();

            writeFeedsToListView(allFeeds);

            // DoWork runs on a worker thread and receives the list as e.Argument.
            bw.RunWorkerAsync(allFeeds);
        }

        /// <summary>
        /// the background worker to discover feeds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            List<UserFeed> allFeeds = (List<UserFeed>) e.Argument;

            int count = 0;
            foreach (UserFeed userFeed in allFeeds)
            {
                // Computed before count is incremented, so it counts only feeds handled before
                // this one: with 4 feeds the reports are 0, 25, 50 and 75. An empty list skips the
                // loop, so nothing is divided by zero.
                int progressPercentage = Convert.ToInt32(((double)count / (double)allFeeds.Count) * 100);
                count++;

                // progress is a struct, so each ReportProgress call boxes a copy; reusing pro for
                // later states does not change reports already queued.
                progress pro = new progress();
                pro.UserFeed = userFeed;

                pro.ExploreState = progress.State.Discovering;
                bw.ReportProgress(progressPercentage,pro);

                // Cancellation is checked before and after the network read; a read that has
                // already started runs to its end.
                if (bw.CancellationPending == true)
                {
                    break;
                }

                // The URI is passed through GetCorrectFeedUri before reading; the outcome is then
                // checked through the static FeedReader members.
                FeedDotNet.Common.Feed currentFeed = FeedDotNet.FeedReader.Read(StringFunctions.GetCorrectFeedUri(userFeed.XmlUri.Uri));
                if (FeedDotNet.FeedReader.HasErrors)
                {
                    foreach (Exception exception in FeedDotNet.FeedReader.GetErrors())
                    {
                        Log4.Warn("Can't get feed " + userFeed.Title, exception);
                    }

                    // A failed feed is marked and skipped, so no request is queued for it,
                    // although it stays in rootCategory.
                    pro.ExploreState = progress.State.Failed;
                    bw.ReportProgress(progressPercentage, pro);
                    continue;
                }
                if (bw.CancellationPending == true)
                {
                    break;
                }

                // A null result without errors gets no further report, so its row keeps the
                // discovering status.
                if (currentFeed != null)
                {
                    LightweightRequestFeed lwrf = LightweightRequestFeed.CreateFromFeed(currentFeed);

                    // When checked, the title and description from the OPML file replace the ones
                    // read from the feed in the request.
                    if (this.cbImportOPMLUseOwnFeedDescription.Checked)
                    {
                        lwrf.UserTitle = userFeed.UserTitle;
                        lwrf.UserDescription = userFeed.UserDescription;
                    }

                    this.lightweightRequestFeeds.Add(lwrf);

                    // Overwrites the OPML-derived UserFeed, which also sits in rootCategory, with
                    // the data just read from the feed.
                    userFeed.Authors       = currentFeed.Authors;
                    userFeed.Categories    = currentFeed.Categories;
                    userFeed.Cloud         = currentFeed.Cloud;
                    userFeed.Contributors  = currentFeed.Contributors;
                    userFeed.Copyright     = currentFeed.Copyright;
                    userFeed.Description   = currentFeed.Description;
                    userFeed.Generator     = currentFeed.Generator;
                    userFeed.Published     = currentFeed.Published;
                    userFeed.Updated       = currentFeed.Updated;
                    userFeed.Title         = currentFeed.Title;
                    userFeed.Icon          = currentFeed.Icon;
                    userFeed.Id            = currentFeed.Id;
                    userFeed.Image         = currentFeed.Image;
                    userFeed.Language      = currentFeed.Language;
                    userFeed.Modules       = currentFeed.Modules;
                    userFeed.RssDocumentation = currentFeed.RssDocumentation;
                    userFeed.SkipDays      = currentFeed.SkipDays;
                    userFeed.SkipHours     = currentFeed.SkipHours;
                    userFeed.Ttl           = currentFeed.Ttl;
                    userFeed.Version       = currentFeed.Version;
                    userFeed.WebMaster     = currentFeed.WebMaster;
                    userFeed.WebUri        = currentFeed.WebUri;
                    // Aligns the local URI with the request's URI so the string comparison in
                    // fillRootCategoryWithCategoryIDs matches them.
                    userFeed.XmlUri.Uri  = lwrf.XmlUri;


                    pro.ExploreState = progress.State.Ready;
                    bw.ReportProgress(progressPercentage, pro);
                }
            }
        }

        /// <summary>
        /// the background worker to provide the gui update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; unboxes the copy that was passed to ReportProgress.
            progress pro = (progress)e.UserState;

            // Rows are matched by reference against the reported UserFeed, so every report scans
            // all rows.
            foreach (ListViewItem item in this.lvResult.Items)
            {
                if (item.Tag == pro.UserFeed)
                {
                    switch (pro.ExploreState)
                    {

                        case progress.State.Discovering:
                            item.SubItems[1].Text = Client.Instance.Translate("OPML_IMPORT_DISCOVERING");
                            break;
                        case progress.State.Ready:
                            item.SubItems[1].Text = Client.Instance.Translate("READY");
                            break;
                        case progress.State.Failed:
                            item.SubItems[1].Text = Client.Instance.Translate("FAILED");
                            break;
                    }
                }
            }

            this.progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// the completed working background worker to start adding categories and feeds to melridex
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the run was successful,
            // create the categories and 
            // finally import the feeds.
            // if the import should really cancel the background worker wasn't really worked till the end so we don't have to instruct any import
            if (e.Cancelled != true && cancelled != true)
            {
                // A fixed value followed by marquee style, since the remaining service calls
                // report no progress.
                this.progressBar1.Value = 20;
                this.progressBar1.Style = ProgressBarStyle.Marquee;

                foreach (ListViewItem item in this.lvResult.Items)
                {
                    item.SubItems[1].Text = Client.Instance.Translate("OPML_IMPORT_SYNCHRONIZING");
                }

                if (rootLightweightCategory != null)
                {

                    // The categories are sent first because the feeds need the category IDs that
                    // the service assigns.
                    CreateCategoriesForm form = new CreateCategoriesForm();
                    form.ParentLightweightCategory = rootLightweightCategory;

                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // Synchronous call on the UI thread; the wait cursor covers it.
                        Response resp = mainService.Execute(MethodNames.FEED_OPML_CreateCategories, form);
                        this.Cursor = Cursors.Default;

                        if (resp.ContainsError == false)
                        {
                            LightweightCategory responseLightweightCategory = ((LightweightCategoryDocument)resp.Document).LightweightCategory;

                            // Walks the target category, the service's reply and the local OPML
                            // tree side by side, attaching new categories under the target and
                            // setting CategoryId on feeds and requests.
                            fillRootCategoryWithCategoryIDs(this.categoryTree1.Category, responseLightweightCategory, rootCategory);

                            OpmlForm of = new OpmlForm(this.lightweightRequestFeeds);
                            // Asynchronous; importOpmlCompleted(IAsyncResult) is called when the
                            // service answers.
                            mainService.Execute(MethodNames.FEED_OPML_Import, of, importOpmlCompleted);
                        }
                        else
                        {
                            Log4.Error("Create categories for OPML failed.");
                            MelridexMessageBox.ShowErrors(resp.Errors);
                            // successfullyImportedFeeds is still zero here, so the no-feeds-added
                            // message is shown before closing.
                            showImportResultAndClose(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4.Error("Create categories for OPML failed.", ex);
                        MelridexMessageBox.ShowError(Melridex.Common.Errors.ErrorString.SYSTEM_UNKNOWN_ERROR);
                        showImportResultAndClose(false);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
                else
                {
                    Log4.Error("Root Category is null.");
                }
            }
        }

        /// <summary>
        /// Pairs the reply tree with the local tree by child index, relying on both trees having
        /// been built from the same checked nodes in the same order. At the top level the reply's
        /// Id equals the target's ID, so the feeds join the existing category; below that, each
        /// reply node becomes a new MelridexCategory with the server ID, attached to its parent.
        /// Example: target 5 with OPML child "News" returned as ID 9 gives feeds under the root
        /// CategoryId 5 and feeds under "News" CategoryId 9.
        /// </summary>
        private void fillRootCategoryWithCategoryIDs(MelridexCategory parentCategory, LightweightCategory filledLightweightCategory, MelridexCategory categoryFromOpmlFile)
        {
            MelridexCategory currentCategory = null;

            if (filledLightweightCategory.Id != parentCategory.ID)
            {
                currentCategory = new MelridexCategory();
                currentCategory.ID = filledLightweightCategory.Id;
                currentCategory.Title = filledLightweightCategory.Title;
                currentCategory.ParentID = parentCategory.ID;
                // The new category shares the local feed list rather than copying it.
                currentCategory.UserFeeds = categoryFromOpmlFile.UserFeeds;
            }
            else
            {
                currentCategory = parentCategory;
                currentCategory.UserFeeds.AddRange(categoryFromOpmlFile.UserFeeds);
            }

            foreach (UserFeed uf in currentCategory.UserFeeds)
            {
                uf.CategoryId = currentCategory.ID;

                // Every request whose URI equals this feed's URI gets the category ID, duplicates
                // included.
                foreach (LightweightRequestFeed lwrf in this.lightweightRequestFeeds)
                {
                    if (lwrf.XmlUri == uf.XmlUri.Uri)
                    {
                        lwrf.CategoryId = currentCategory.ID;
                    }
                }
            }


            if (filledLightweightCategory.Id != parentCategory.ID)
            {
                parentCategory.Categories.Add(currentCategory);
            }

            // Child i of the reply is paired with child i of the local tree.
            for (int i = 0; i < filledLightweightCategory.Categories.Count; i++)
            {
                LightweightCategory lwcat = filledLightweightCategory.Categories[i];
                fillRootCategoryWithCategoryIDs(currentCategory, lwcat, categoryFromOpmlFile.Categories[i]);
            }
        }

        /// <summary>
        /// Called when ImportOpml wcf service is finished.
        /// </summary>
        /// <param name="ar"></param>
        private void importOpmlCompleted(IAsyncResult ar)
        {
            try
            {
                // AsyncState is expected to be the MainServiceClient that Execute used for the
                // call; the cast fails otherwise and lands in the catch.
                MainServiceClient mainServiceClient = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(mainServiceClient.State);
                Response resp = mainServiceClient.EndExecute(ar);

                // This callback is not on the UI thread, so the Response overload is queued onto
                // it; the delegate type selects that overload.
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(importOpmlCompleted), resp);
            }
            catch (Exception ex)
            {
                // Failures here are logged, shown to the user and the dialog is closed.
                Log4.Error("Import OPML failed.", ex);
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    MelridexMessageBox.ShowError(Melridex.Common.Errors.ErrorString.SYSTEM_UNKNOWN_ERROR);
                    showImportResultAndClose(false);
                }));
            }
        }

        /// <summary>
        /// Runs on the UI thread with the service's reply to the feed import.
        /// </summary>
        private void importOpmlCompleted(Response resp)
        {
            if (resp.ContainsError == false)
            {
                // set the new ID and tags and the userRating we got from server
                ImportOpmlDocument opmlDocument = (ImportOpmlDocument)resp.Document;
                
                // Reply feeds are matched to local feeds by HashUri; only the first local match is
                // updated.
                List<UserFeed> allUserFeeds = Client.Instance.GetAllUserFeeds();
                    
                foreach(LightweightResponseFeed lwrf in opmlDocument.LightweightResponseFeeds)
                {
                    foreach (UserFeed muf in allUserFeeds)
                    {
                        if (lwrf.HashUri == muf.HashUri)
                        {
                            muf.FeedID = lwrf.FeedID;
                            muf.FeedTags = lwrf.FeedTags;
                            muf.GlobalRating = lwrf.GlobalRating;
                            muf.UserRating = lwrf.UserRating;
                            break;
                        }
                    }
                }

                foreach (ListViewItem item in this.lvResult.Items)
                {
                    item.SubItems[1].Text = item.SubItems[1].Text = Client.Instance.Translate("READY");
                }

                this.progressBar1.Visible = false;
                // The success count is the number of feeds in the reply, not the number of feeds
                // that were selected.
                successfullyImportedFeeds = opmlDocument.LightweightResponseFeeds.Count;
                showImportResultAndClose(false);
            }
            else
            {
                // On errors, each one is logged and all are shown, and the dialog is left open.
                List<Melridex.Common.Errors.Error> errors = new List<Melridex.Common.Errors.Error>(resp.Errors);

                foreach (Melridex.Common.Errors.Error error in errors)
                {
                    Log4.Error(String.Format("Import OPML failed. ErrorCode: {0}, Text: {1}.", error.Code, error.Text));
                }

                MelridexMessageBox.ShowErrors(errors);
            }
        }

        /// <summary>
        /// feeds will be written to the listview
        /// </summary>
        /// <param name="allFeeds"></param>
        private void writeFeedsToListView(List<UserFeed> allFeeds)
        {
            
            // Each row gets the feed's title and an empty status cell, which the progress handler
            // fills in.
            foreach (UserFeed uf in allFeeds)
             {
                 ListViewItem item = new ListViewItem(new string[]{uf.UserTitle, ""});
                 item.Tag = uf;
                 this.lvResult.Items.Add(item);
             }
        }

        /// <summary>
        /// Only checked nodes are kept. A checked node with children becomes a subcategory, and an
        /// unchecked category drops its whole subtree even if some of its children are checked.
        /// </summary>
        private void createCategoryFromTree(TreeNode parentNode, MelridexCategory parentCategory)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                if (childNode.Checked == true)
                {
                    if (childNode.Nodes.Count > 0)
                    {
                        MelridexCategory cat = new MelridexCategory(childNode.Text);
                        parentCategory.Categories.Add(cat);
                        createCategoryFromTree(childNode, cat);
                    }
                    else
                    {
                        // Skips leaves without a UserFeed tag. These are feeds that already exist
                        // (no tag, see 510) and categories without children (tagged with a
                        // MelridexCategory).
                        UserFeed uf = childNode.Tag as UserFeed;
                        if (uf != null)
                        {
                            parentCategory.UserFeeds.Add(uf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as createCategoryFromTree, with the same condition, but it builds categories
        /// only, so both trees end up with the same shape.
        /// </summary>
        private void createLightweightCategoryFromTree(TreeNode parentNode, LightweightCategory parentCategory)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                if (childNode.Checked == true && childNode.Nodes.Count > 0)
                {
                    LightweightCategory cat = new LightweightCategory(childNode.Text);
                    parentCategory.Categories.Add(cat);
                    createLightweightCategoryFromTree(childNode, cat);
                }
            }
        }

        /// <summary>
        /// Subcategory nodes are added before feed nodes. Every category node starts checked and
        /// carries its MelridexCategory as tag, while feeds that already exist are added unchecked
        /// and untagged, which locks them through tvOpml_BeforeCheck.
        /// </summary>
        private void fillTreeView(MelridexCategory category, TreeNode categoryNode)
        {
            TreeNode node = new TreeNode(category.Title);
            node.Tag = category;
            node.Checked = true;
            foreach (MelridexCategory mc in category.Categories)
            {
                 fillTreeView(mc, node);
            }
            foreach (UserFeed uf in category.UserFeeds)
            {
                TreeNode childNode = new TreeNode(uf.UserTitle);
                if (Client.Instance.FeedExists(uf.XmlUri.Uri) == false)
                {
                    childNode.Checked = true;
                    childNode.Tag = uf;
                }
                else
                {
                    // add suffix to treenode and give a warning
                    childNode.Text = childNode.Text + " [" + Client.Instance.Translate("OPML_IMPORT_FEED_EXISTS") + "]";
                    childNode.ForeColor = Color.Gray;
                }
                childNode.ToolTipText = uf.UserDescription;
                node.Nodes.Add(childNode);
            }

            // Only the top-level call passes null, so the OPML root becomes the single root node
            // of the view.
            if (categoryNode == null)
            {
                this.tvOpml.Nodes.Add(node);
            }
            else
            {
                categoryNode.Nodes.Add(node);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back does something only on step two; on step three the button is disabled.
            if (this.currentPanel == CurrentPanel.SecondPanel)
            {
                this.currentPanel = CurrentPanel.FirstPanel;
                this.panelFirstStep.BringToFront();
                this.btnBack.Visible = false;
                this.btnNext.Text = Client.Instance.Translate("BTN_NEXT", ResourceTextType.Button);
            }
        }

        private void tvOpml_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // feeds that already exist should not be selectable
            if (e.Node.Tag == null)
            {
                // Category nodes carry their MelridexCategory as tag, so only existing feeds are
                // blocked here.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Setting Checked on a child raises AfterCheck for that child too, so the change cascades
        /// through the whole subtree; children without a tag refuse through BeforeCheck.
        /// </summary>
        private void tvOpml_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // when a category should be checked, check the containing subcategory too
            recheckSubNodes(e.Node.Nodes, e.Node.Checked);
        }

        /// <summary>
        /// method to recursively check categorys and feeds
        /// </summary>
        /// <param name="treeNodeCollection"></param>
        /// <param name="check"></param>
        private void recheckSubNodes(TreeNodeCollection treeNodeCollection, bool check)
        {
            foreach (TreeNode node in treeNodeCollection)
            {
                node.Checked = check;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On steps one and two, setting DialogResult closes the modal form without asking.
            if (this.currentPanel == CurrentPanel.ThirdPanel)
            {
                if (Main.Desktop.Properties.Settings.Default.ShowConfirmations)
                {
                    if (MelridexMessageBox.ShowQuestion("OPML_IMPORT_REALLY_ABORT") == DialogResult.Yes)
                    {
                        cancelled = true;
                        // CancelAsync only requests a stop, and the worker notices it at its next
                        // check; the cancelled flag keeps the completion handler from calling the
                        // service.
                        bw.CancelAsync();
                        showImportResultAndClose(true);
                    }
                }
                else
                {
                    cancelled = true;
                    bw.CancelAsync();
                    showImportResultAndClose(true);
                }
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// show message with count of added feeds
        /// </summary>
        /// <param name="aborted"></param>
        private void showImportResultAndClose(bool aborted)
        {
            this.Cursor = Cursors.Default;

            string resultMessage = string.Empty;
            string[] parameters = new string[1];
            // Nothing has been imported yet on an abort, so the no-feeds message is shown in that
            // case.
            if (successfullyImportedFeeds > 0)
            {
                resultMessage = "OPML_IMPORT_FEEDS_ADDED";
                parameters[0] = successfullyImportedFeeds.ToString();
            }
            else
            {
                resultMessage = "OPML_IMPORT_NO_FEEDS_ADDED";
            }

            // The form closes only when the info box returns OK; the abort notice follows that
            // box.
            if (MelridexMessageBox.ShowInfo(
                        resultMessage, parameters) == DialogResult.OK)
            {
                if (aborted)
                {
                    MelridexMessageBox.ShowInfo("OPML_IMPORT_ABORTED");
                }
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Payload of each progress report: the feed and its current state.
        /// </summary>
        struct progress
        {
            public UserFeed UserFeed;
            public State ExploreState;
            public enum State
            {
                Discovering,
                Ready,
                Failed
            }
        }
    }
}
