/*
 * Shows a dialog that lists a feed's properties in grouped name and value rows. Load first
 * requires a feed address, then translates the captions and the six group headers, then calls
 * loadFeed. loadFeed fetches and parses the feed through FeedExplorer, turns each failure into an
 * Error shown in a message box, and otherwise adds one row per populated field. Rows go into the
 * General, Authors, Contributors, Categories, SyndicationCommands or Extensions groups, which are
 * found by the Name the designer gave each group. getPerson formats every person row the same way.
 */
namespace Melridex.Main.Desktop.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FeedDotNet.Common;
    using Melridex.ClientLib;
    using Melridex.ClientLib.Common;
    using Melridex.Common.Errors;
    using Melridex.Controls;
    using Melridex.Main.Desktop.Properties;
    using Melridex.Main.Desktop.Utility;

    public partial class DetailedFeedInfoForm : Form
    {
        /// <summary>
        /// Empty means that no feed has been given; Load rejects that state.
        /// </summary>
        string feedUri = string.Empty;

        /// <summary>
        /// Leaves feedUri empty, so Load throws unless another path sets the address.
        /// </summary>
        public DetailedFeedInfoForm()
        {
            InitializeComponent();
        }

        public DetailedFeedInfoForm(string feedUri)
        {
            InitializeComponent();

            this.feedUri = feedUri;
        }

        private void DetailedFeedInfoForm_Load(object sender, EventArgs e)
        {
            // The form cannot load without an address, so it throws before any translation or
            // network access.
            if (feedUri.Length == 0)
            {
                throw new ArgumentException("No feed uri set.", "feedUri");
            }

            if (Settings.Default.KeepWindowOnTop)
            {
                TopMost = true;
            }

            // Translates the standard controls first. The specific captions below are then set on
            // top of that result.
            Translator.TranslateCommonControls(Controls);

            btnClose.Text = Client.Instance.Translate("BTN_CLOSE", ResourceTextType.BUTTON_TEXT);

            // Groups are indexed by their designer Name, not by their header text.
            // SyndicationCommands has no space in its Name, although its default header does.
            lvProperties.Groups["General"].Header = Client.Instance.Translate("lvgGeneral", ResourceTextType.LABEL_TEXT);
            lvProperties.Groups["Authors"].Header = Client.Instance.Translate("lvgAuthors", ResourceTextType.LABEL_TEXT);
            lvProperties.Groups["Contributors"].Header = Client.Instance.Translate("lvgContributors", ResourceTextType.LABEL_TEXT);
            lvProperties.Groups["Categories"].Header = Client.Instance.Translate("lvgCategories", ResourceTextType.LABEL_TEXT);
            lvProperties.Groups["SyndicationCommands"].Header = Client.Instance.Translate("lvgSyndicationCommands", ResourceTextType.LABEL_TEXT);
            lvProperties.Groups["Extensions"].Header = Client.Instance.Translate("lvgExtensions", ResourceTextType.LABEL_TEXT);

            Text = Client.Instance.Translate("FORM_DETAILED_FEED_PROPERTIES", Melridex.ClientLib.Common.ResourceTextType.WINDOW_TEXT);

            // Runs last so that row labels and group headers are already translated when rows are
            // added.
            loadFeed();
        }

        private void loadFeed()
        {
            // Collects every failure so that a single ShowErrors call reports them and the rows
            // are skipped.
            List<Error> clientErrors = new List<Error>();
            // Stays null if GetFeed throws. The early return below keeps f from being read in that
            // case.
            Feed f = null;

            try
            {
                f = FeedExplorer.GetFeed(feedUri);

                // A null result without an exception is reported as a feed without syndication
                // data.
                if (f == null)
                {
                    clientErrors.Add(new Error(ErrorString.FEED_NO_SYNDICATION, ErrorLevel.ERROR));
                }
            }
            catch (Exception ex)
            {
                // A network failure reaches here wrapped, so the inner exception is checked. Every
                // other exception becomes a generic unknown error.
                if (ex.InnerException is System.Net.WebException)
                {
                    clientErrors.Add(new Error(ErrorString.FEED_CONNECTION_FAILED, ErrorLevel.EXCEPTION));
                }
                else
                {
                    clientErrors.Add(new Error(ErrorString.SYSTEM_UNKNOWN_ERROR, ErrorLevel.ERROR));
                }
            }

            // On any error the list is left empty and the dialog stays open with only the Close
            // button.
            if (clientErrors.Count > 0)
            {
                MelridexMessageBox.ShowErrors(clientErrors);
                return;
            }

            // String fields are tested with Length, so FeedExplorer must return non-null strings.
            // An empty value means the field is absent and gets no row.
            if (f.Title.Length > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoTitle", ResourceTextType.LABEL_TEXT),
                                f.Title
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            if (f.Description.Length > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoDescription", ResourceTextType.LABEL_TEXT),
                                f.Description
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            // Published and Updated are nullable values, so presence is a null check and the value
            // is shown with its default ToString format.
            if (f.Published != null)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoPublished", ResourceTextType.LABEL_TEXT),
                                f.Published.Value.ToString()
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            if (f.Updated != null)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoUpdated", ResourceTextType.LABEL_TEXT),
                                f.Updated.Value.ToString()
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            if (f.Language.Length > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoLanguage", ResourceTextType.LABEL_TEXT),
                                f.Language
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            // WebUri and XmlUri are objects, so the row shows their Uri text only when the object
            // itself exists.
            if (f.WebUri != null)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoAddress", ResourceTextType.LABEL_TEXT),
                                f.WebUri.Uri
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            if (f.XmlUri != null)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoXmlAddress", ResourceTextType.LABEL_TEXT),
                                f.XmlUri.Uri
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            // A webmaster is formatted like authors and contributors, through getPerson.
            if (f.WebMaster != null)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoWebMaster", ResourceTextType.LABEL_TEXT),
                                getPerson(f.WebMaster)
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            if (f.Id.Length > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoId", ResourceTextType.LABEL_TEXT),
                                f.Id
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            // Builds the generator text from whichever parts exist. For example, Name "Gen",
            // Version "2.0" and an empty Uri give "Gen [2.0]". With only a Uri the text is just "
            // [uri]" with a leading space.
            if (f.Generator != null)
            {
                string generator = string.Empty;
                if (f.Generator.Name.Length > 0) generator += f.Generator.Name;
                if (f.Generator.Version.Length > 0) generator += " [" + f.Generator.Version + "]";
                if (f.Generator.Uri.Length > 0) generator += " [" + f.Generator.Uri + "]";

                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoGenerator", ResourceTextType.LABEL_TEXT),
                                generator
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            // The protocol row is the only General row that is always added. An unrecognized
            // version shows the translated UNKNOWN text instead of being left out.
            string version = string.Empty;

            if (f.VersionAsText.Length > 0)
            {
                version = f.VersionAsText;
            }
            else
            {
                version = Client.Instance.Translate("UNKNOWN", ResourceTextType.COMMON_TEXT);
            }

            lvProperties.Items.Add
                (
                    new ListViewItem
                    (
                        new string[]
                        {
                            Client.Instance.Translate("lblFeedInfoProtocol", ResourceTextType.LABEL_TEXT),
                            version
                        },
                        lvProperties.Groups["General"]
                    )
                );

            if (f.Copyright.Length > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoCopyright", ResourceTextType.LABEL_TEXT),
                                f.Copyright
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            if (f.RssDocumentation.Length > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoDocumentation", ResourceTextType.LABEL_TEXT),
                                f.RssDocumentation
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            if (f.Icon.Length > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoIcon", ResourceTextType.LABEL_TEXT),
                                f.Icon
                            },
                            lvProperties.Groups["General"]
                        )
                    );
            }

            // Numbers the authors from 1 in the label, so the first author row reads "1. "
            // followed by the translated author label.
            for (int i = 0; i < f.Authors.Count; i++)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                (i + 1).ToString() +  ". " + Client.Instance.Translate("lblFeedInfoAuthor", ResourceTextType.LABEL_TEXT),
                                getPerson(f.Authors[i])
                            },
                            lvProperties.Groups["Authors"]
                        )
                    );
            }

            for (int i = 0; i < f.Contributors.Count; i++)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                (i + 1).ToString() + ". " +  Client.Instance.Translate("lblFeedInfoContributor", ResourceTextType.LABEL_TEXT),
                                getPerson(f.Contributors[i])
                            },
                            lvProperties.Groups["Contributors"]
                        )
                    );
            }

            // Category rows use the bare number as the label and no translated text.
            for (int i = 0; i < f.Categories.Count; i++)
            {
                string category = string.Empty;
                // Label and term are joined with a space. Label "News" and term "tech" give "News
                // tech", only term "tech" gives "tech", and only label "News" gives "News " with a
                // trailing space.
                if (f.Categories[i].Label.Length > 0) category = f.Categories[i].Label + " ";
                if (f.Categories[i].Term.Length > 0) category += f.Categories[i].Term;

                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                (i + 1).ToString(),
                                category
                            },
                            lvProperties.Groups["Categories"]
                        )
                    );
            }

            // A Ttl of 0 or less counts as unset. For example, 60 shows as "60" followed by the
            // translated minutes label.
            if (f.Ttl > 0)
            {
                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoTtl", ResourceTextType.LABEL_TEXT),
                                f.Ttl.ToString() + " " + Client.Instance.Translate("lblFeedInfoMinutes", ResourceTextType.LABEL_TEXT)
                            },
                            lvProperties.Groups["SyndicationCommands"]
                        )
                    );
            }

            if (f.SkipDays.Count > 0)
            {
                string days = string.Empty;
                // Each day name is followed by a space, so the text ends with a trailing space.
                // For example, two days give "Saturday Sunday ".
                foreach (Days day in f.SkipDays)
                {
                    days += day.ToString() + " ";
                }

                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoSkipDays", ResourceTextType.LABEL_TEXT),
                                days
                            },
                            lvProperties.Groups["SyndicationCommands"]
                        )
                    );
            }

            if (f.SkipHours.Count > 0)
            {
                string hours = string.Empty;
                // Hours are written as numbers in the same space-separated way, for example "0 1 2
                // ".
                foreach (short h in f.SkipHours)
                {
                    hours += h.ToString() + " ";
                }

                lvProperties.Items.Add
                    (
                        new ListViewItem
                        (
                            new string[]
                            {
                                Client.Instance.Translate("lblFeedInfoSkipHours", ResourceTextType.LABEL_TEXT),
                                hours
                            },
                            lvProperties.Groups["SyndicationCommands"]
                        )
                    );
            }

            // Modules are enumerated with foreach, which has no index, so a separate counter gives
            // the 1-based numbering used in the other groups.
            int moduleIndex = 0;
            foreach (var module in f.Modules)
            {
                moduleIndex++;

                lvProperties.Items.Add
                (
                    new ListViewItem
                    (
                        new string[]
                        {
                            moduleIndex.ToString() + ". " + Client.Instance.Translate("lblFeedInfoExtension", ResourceTextType.LABEL_TEXT),
                            module.Value.Title
                        },
                        lvProperties.Groups["Extensions"]
                    )
                );
            }
        }

        /// <summary>
        /// Builds a person's text as name, then " [email]", then " [uri]", skipping empty parts.
        /// Name "Ann" with email "a@x" and no Uri gives "Ann [a@x]". A person with only an email
        /// gives " [a@x]" with a leading space, and a person with no parts gives an empty string.
        /// </summary>
        private string getPerson(Person person)
        {
            string p = string.Empty;
            if (person.Name.Length > 0) p += person.Name;
            if (person.Email.Length > 0) p += " [" + person.Email + "]";
            if (person.Uri.Length > 0) p += " [" + person.Uri + "]";

            return p;
        }
    }
}
