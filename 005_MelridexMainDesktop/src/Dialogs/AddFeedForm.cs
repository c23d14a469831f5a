/*
 * A two-step wizard dialog that subscribes the user to a feed. On the first step the user enters a
 * feed URI, which comes from the constructor argument or the clipboard. The form then loads and
 * caches the Feed through setFeed, and the user can optionally give an own title and description.
 * On the second step the user picks a category in categoryTree, and Finish sends a CreateFeed
 * request through MainService, adds the resulting UserFeed to the client and closes with
 * DialogResult.OK. The cached feed field is shared by every handler, and txtUri_TextChanged clears
 * it. After closing, callers read Category and RemovedCategories.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using System.Windows.Forms;

using log4net;

using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Errors;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Common.Helpers;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Utility;
using Melridex.Main.Desktop.Properties;

using FeedDotNet.Common;
using FeedDotNet.Modules;

namespace Melridex.Main.Desktop.Dialogs
{
	public partial class AddFeedForm : Form
	{
		private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		public enum CurrentPanel { FirstPanel, SecondPanel }

		/// <summary>
		/// Starts as FirstPanel, the enum's default value, so the first Next click runs the URI
		/// step.
		/// </summary>
		private CurrentPanel currentPanel;
		private MainService mainService;
		/// <summary>
		/// Filled by categoryTree_CategoryRemoved as categories are removed in the tree, and
		/// exposed to the caller through RemovedCategories.
		/// </summary>
		private List<MelridexCategory> removedCategories = new List<MelridexCategory>();
		/// <summary>
		/// Set only by the two-argument constructor. While it is empty, Load and Activated fill the
		/// URI box from the clipboard.
		/// </summary>
		private string feedUri = string.Empty;
		private MelridexCategory category;
		/// <summary>
		/// Feed loaded by setFeed for the current URI text. Any edit of txtUri resets it to null,
		/// and null after setFeed means loading failed or discovery was abandoned.
		/// </summary>
		private Feed feed;

		#region props

		public MelridexCategory Category
		{
			// Prefers the category selected in the tree and falls back to the field, such as a
			// value the caller set before showing the dialog.
			get { return categoryTree.Category ?? this.category; }
			set { this.category = value; }
		}

		public List<MelridexCategory> RemovedCategories
		{
			get { return this.removedCategories; }
		}

		public string Uri
		{
			// Returns the raw text, not the form normalized by GetCorrectFeedUri.
			get { return this.txtUri.Text; }
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="AddFeedForm"/> class.
		/// </summary>
		public AddFeedForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AddFeedForm"/> class.
		/// </summary>
		/// <param name="feedUri">The feed URI.</param>
		/// <param name="startDate">The start date.</param>
		public AddFeedForm(string feedUri, DateTime startDate)
		{
			this.InitializeComponent();

			this.mainService = new MainService();
			this.feedUri = feedUri;

			// Runs after InitializeComponent because it rewrites texts of the designer-created
			// controls. The buttons and the title are then set with their own keys.
			Translator.TranslateCommonControls(this.Controls);

			btnBack.Text = Client.Instance.Translate("BTN_BACK", ResourceTextType.At_Default);
			btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.At_Default);
			btnNext.Text = Client.Instance.Translate("BTN_NEXT", ResourceTextType.At_Default);
			
			this.Text = Client.Instance.Translate("FORM_ADDFEED", ResourceTextType.At_Title);
		}

		private void AddFeedForm_Load(object sender, EventArgs e)
		{
			if (Settings.Default.KeepWindowOnTop)
			{
				this.TopMost = true;
			}
			
			// Both step panels share one location and size, so z-order decides which step is
			// visible.
			panelFirstStep.BringToFront();

			if (this.feedUri != string.Empty)
			{
				this.txtUri.Text = this.feedUri;
			}
			else
			{
				this.fillFromClipboard();
			}

			// Preselects the category the caller assigned through the Category setter, if any.
			this.categoryTree.Fill(this.category);
		}

		private void fillFromClipboard()
		{
			if (Clipboard.ContainsText())
			{
				string clipboardText = Clipboard.GetText();
				if (!string.IsNullOrEmpty(clipboardText))
				{
					this.txtUri.Text = StringFunctions.GetCorrectFeedUri(clipboardText);
				}
			}
		}

		private void AddFeedForm_Activated(object sender, EventArgs e)
		{
			// Runs on every activation, so text copied in another window while the box is still
			// empty is picked up on return.
			if (this.txtUri.Text == string.Empty && this.feedUri == string.Empty)
			{
				this.fillFromClipboard();
			}
		}

		private void AddFeedForm_Shown(object sender, EventArgs e)
		{
			this.txtUri.Focus();
		}

		/// <summary>
		/// The same button is Next on the first step and Finish on the second. The first step moves
		/// on only when the URI is not already subscribed and setFeed produced a feed.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			if (this.currentPanel == CurrentPanel.FirstPanel)
			{
				if (!Client.Instance.FeedExists(this.txtUri.Text))
				{
					this.setFeed();
					if (this.feed != null)
					{
						this.currentPanel = CurrentPanel.SecondPanel;

						this.pbShield.Visible = false;
						this.panelSecondStep.BringToFront();
						this.btnBack.Visible = true;
						this.btnNext.Text = Client.Instance.Translate("BTN_FINISH", ResourceTextType.At_Default);
					}
				}
				else
				{
					MelridexMessageBox.ShowError("FEED_ALREADY_EXISTS");
				}
			}
			else if (this.currentPanel == CurrentPanel.SecondPanel)
			{
				// Disables all three buttons before the server call and turns on the wait cursor.
				this.Cursor = Cursors.WaitCursor;

				this.btnBack.Enabled = false;
				this.btnCancel.Enabled = false;
				this.btnNext.Enabled = false;

				// The privacy flag is always sent, while the user title and description are sent
				// only when the own-data box is checked.
				LightweightRequestFeed lightweightFeed = LightweightRequestFeed.CreateFromFeed(this.feed);
				lightweightFeed.CategoryId = this.Category.ID;
				lightweightFeed.KeepPrivate = cbKeepUserFeedPrivate.Checked;
    
				if (cbUseOwnData.Checked)
				{
					lightweightFeed.UserTitle = this.txtUserTitle.Text;
					lightweightFeed.UserDescription = this.txtUserDescription.Text;
				}

				CreateFeedForm form = new CreateFeedForm();
				form.LightweightRequestFeed = lightweightFeed;

				try
				{
					// Execute returns the Response directly, so the UI thread waits here until the
					// server answers.
					Response response = mainService.Execute(MethodNames.FEED_CreateFeed, form);

					// The buttons are re-enabled only after Execute returns or throws. They stay disabled
					// while the server call runs, so the dialog cannot be finished or cancelled
					// twice.
					this.Cursor = Cursors.Default;

					this.btnBack.Enabled = true;
					this.btnCancel.Enabled = true;
					this.btnNext.Enabled = true;

					if (!response.ContainsError)
					{
						CreateFeedDocument document = (CreateFeedDocument) response.Document;
						LightweightResponseFeed lightweightResponseFeed = document.LightweightResponseFeed;

						// The local UserFeed combines the fetched feed with the server-assigned
						// ID, ratings and user ID.
						UserFeed userFeed = new UserFeed(this.feed);
						userFeed.FeedID = lightweightResponseFeed.FeedID;
						userFeed.UserRating = lightweightResponseFeed.UserRating;
						userFeed.GlobalRating = lightweightResponseFeed.GlobalRating;
						userFeed.UserId = document.UserId;
						userFeed.CategoryId = this.Category.ID;
						this.category = this.Category;

						// The feed is added without any of the items that were fetched with it.
						userFeed.Items.Clear();

						if (cbUseOwnData.Checked)
						{
							userFeed.UserTitle = this.txtUserTitle.Text;
							userFeed.UserDescription = this.txtUserDescription.Text;
						}

						Client.Instance.AddUserFeedToMainCategory(userFeed);
						
						// Setting DialogResult closes the modal dialog. When the response holds
						// errors they are shown, and the dialog stays open with the buttons
						// enabled.
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						MelridexMessageBox.ShowErrors(response.Errors);
					}
				}
				catch (Exception ex)
				{
					// The exception is only logged and no message is shown, so the dialog stays on
					// the second step with the buttons usable again.
					Log4.Error("Create feed failed.", ex);

					this.btnBack.Enabled = true;
					this.btnCancel.Enabled = true;
					this.btnNext.Enabled = true;
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// The cached feed is kept, so pressing Next again does not refetch unless the URI text
		/// changed meanwhile.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
		{
			this.currentPanel = CurrentPanel.FirstPanel;

			this.panelFirstStep.BringToFront();
			this.pbShield.Visible = true;
			this.btnBack.Visible = false;
			this.btnNext.Text = Client.Instance.Translate("BTN_NEXT", ResourceTextType.At_Default);
		}

		/// <summary>
		/// When the box is checked and the URI has an accepted scheme, this loads the feed and
		/// overwrites the title and description boxes with the feed's own values.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			this.pnlOwnData.Enabled = this.cbUseOwnData.Checked;
			
			if (this.cbUseOwnData.Checked)
			{
				if (this.txtUri.Text.StartsWith("http://") || this.txtUri.Text.StartsWith("https://") || this.txtUri.Text.StartsWith("feed://"))
				{
					this.setFeed();
					if (this.feed != null)
					{
						this.txtUserTitle.Text = this.feed.Title;
						this.txtUserDescription.Text = this.feed.Description;
					}
				}
			}
		}

		/// <summary>
		/// The properties form is shown only when the server answers without errors and returns a
		/// FeedInfoDocument. Server errors are shown, and exceptions are only logged.
		/// </summary>
		private void btnFeedInfo_Click(object sender, EventArgs e)
		{
			this.setFeed();

			if (this.feed != null)
			{
				FeedPropertiesForm form = new FeedPropertiesForm(this.feed);
				ObjectForm feedUriForm = new ObjectForm(this.feed.XmlUri.Uri);

				try
				{
					this.Cursor = Cursors.WaitCursor;
					Response response = mainService.Execute(MethodNames.FEED_GetFeedInfoFromUri, feedUriForm);
					this.Cursor = Cursors.Default;

					if (!response.ContainsError)
					{
						FeedInfoDocument document = response.Document as FeedInfoDocument;
						if (document != null)
						{
							form.AnonymousFeedInfo = document.FeedInfo;
							form.ShowDialog();
						}
					}
					else
					{
						MelridexMessageBox.ShowErrors(response.Errors);
					}
				}
				catch (Exception ex)
				{
					Log4.Error("Get feed info failed.", ex);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Fetches only when no feed is cached. A WebException inner exception becomes a connection
		/// error. Any other failure that has an inner exception triggers feed discovery on the URI
		/// as a web page. The collected errors are shown once, at the end.
		/// </summary>
		private void setFeed()
		{
			this.Cursor = Cursors.WaitCursor;

			List<Error> errors = new List<Error>();
			string correctUri = StringFunctions.GetCorrectFeedUri(txtUri.Text);

			if (this.feed == null)
			{
				try
				{
					this.feed = FeedExplorer.GetFeed(correctUri);
					if (this.feed == null)
					{
						// The non-null inner exception routes a null result into the discovery
						// branch below, which requires InnerException != null.
						throw new Exception(string.Empty, new Exception());
					}
				}
				catch (Exception ex)
				{
					if (ex.InnerException is System.Net.WebException)
					{
						errors.Add(new Error(ErrorString.FEED_CONNECTION_FAILED, ErrorLevel.Critical));
					}
					else if (ex.InnerException != null)
					{
						List<ExternalFeedLink> externalFeedLinks = FeedDotNet.Explorer.Discover(new Uri(correctUri));
						// Discovery failures are only logged, and the user sees no message.
						if (FeedDotNet.Explorer.HasErrors)
						{
							foreach (Exception error in FeedDotNet.Explorer.GetErrors())
							{
								Log4.Error("Cannot discover ExternalFeedLinks on the page: " + correctUri, error);
							}
						}
						else
						{
							if (externalFeedLinks.Count > 0)
							{
								DiscoverFeedsOnPageForm popupForm = new DiscoverFeedsOnPageForm();
								popupForm.ExternalFeedLinks = externalFeedLinks;
								if (popupForm.ShowDialog() == DialogResult.OK)
								{
									// The feed is still null here, so the recursive call fetches
									// the URI the user picked from the discovered links.
									this.txtUri.Text = popupForm.FeedUri;
									this.setFeed();
								}
							}
							else
							{
								errors.Add(new Error(ErrorString.SYSTEM_UNKNOWN_ERROR, ErrorLevel.Error));
							}
						}
					}
				}
			}

			if (errors.Count > 0)
			{
				MelridexMessageBox.ShowErrors(errors);
			}

			this.Cursor = Cursors.Default;
		}

		private void txtUri_TextChanged(object sender, EventArgs e)
		{
			this.feed = null;
			if (this.txtUri.Text.StartsWith("http://") || this.txtUri.Text.StartsWith("https://") || this.txtUri.Text.StartsWith("feed://"))
			{
				btnShowFeedInfo.Enabled = true;
				cbUseOwnData.Enabled = true;
				btnNext.Enabled = true;
			}
			else
			{
				btnShowFeedInfo.Enabled = false;
				cbUseOwnData.Enabled = false;
				btnNext.Enabled = false;
			}
		}

		private void categoryTree_CategoryRemoved(CategoryEventArgs cea)
		{
			this.removedCategories.Add(cea.Category);
		}

		/// <summary>
		/// Text over 300 characters sets the error icon and cancels validation, which keeps focus
		/// in the box. Setting an empty string removes the icon.
		/// </summary>
		private void txtUserTitle_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.txtUserTitle.Text.Length > 300)
			{
				this.ep.SetError(this.txtUserTitle, string.Format(Client.Instance.Translate("FIELD_MAXLENGTH", ResourceTextType.At_Message), 300));
				e.Cancel = true;
			}
			else
			{
				this.ep.SetError(this.txtUserTitle, string.Empty);
			}
		}

		private void txtUserDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.txtUserDescription.Text.Length > 300)
			{
				this.ep.SetError(this.txtUserDescription, string.Format(Client.Instance.Translate("FIELD_MAXLENGTH", ResourceTextType.At_Message), 300));
				e.Cancel = true;
			}
			else
			{
				this.ep.SetError(this.txtUserDescription, string.Empty);
			}
		}

		/// <summary>
		/// Uses the same pattern as the title check, with a 500-character limit for the URI.
		/// </summary>
		private void txtUri_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.txtUri.Text.Length > 500)
			{
				this.ep.SetError(this.txtUri, string.Format(Client.Instance.Translate("FIELD_MAXLENGTH", ResourceTextType.At_Message), 500));
				e.Cancel = true;
			}
			else
			{
				this.ep.SetError(this.txtUri, string.Empty);
			}
		}
	}
}
