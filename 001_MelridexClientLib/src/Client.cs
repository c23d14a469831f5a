/*
 * Keeps one process-wide client state: session and credentials, the user's category tree with its
 * feeds and items, read and voted item hashes, and cached translations. Init sets the resource
 * culture and empties the translation caches, after which Translate and the country lookups read
 * localized resources. BuildInitTree links flat category and feed lists into a tree under the main
 * category, and later calls (feed lookups, moves, removals, rating, vote and tag updates) walk
 * that tree recursively from its root. Login drops the tree, so BuildInitTree must run again
 * before any tree walk; Logout clears the session and credentials. OPML text can be parsed into a
 * separate category tree, and shared feed metadata is turned into live feed objects by reading the
 * feed from its URI.
 */
namespace Melridex.ClientLib {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using System.Collections;
    using System.Reflection;
    using System.Globalization;
    using System.Xml;

    using Melridex.Common;
    using Melridex.Common.Errors;
    using Melridex.Common.Feeds;

    using Melridex.ClientLib.Common;

    using log4net;
    using log4net.Config;

    using FeedDotNet;
    using FeedDotNet.Common;
    using FeedDotNet.Common.Sorting;
    using FeedDotNet.Common.Readers;

    using Melridex.ClientLib.Properties;
    using Melridex.Common.Share;

    /// <summary>
    /// Represents Melridex client.
    /// </summary>
    public sealed class Client {
        public const int MIN_ADVISED_FILTER_QUERYSTRING_LENGTH = 4;

        public const int MIN_PASSWORD_LENGTH = 4;

        public const int MIN_USERNAME_LENGTH = 5;

        public const int MIN_FIRSTNAME_LENGTH = 2;

        public const int MIN_LASTNAME_LENGTH = 2;

        public const int MAX_REVIEW_LENGTH = 700;

        public const int MAX_FEED_URI_LENGTH = 500;

        public const int MAX_FEED_TITLE_LENGTH = 300;

        public const int MAX_FEED_DESCRIPTION_LENGTH = 300;

        public const int MIN_SECURE_ANSWER_LENGTH = 3;

        public const int MAX_USER_PICTURE_WIDTH = 130;

        public const int MAX_USER_PICTURE_HEIGHT = 160;

        /// <summary>
        /// Logger named after the Client type; it records country-list failures, a missing root
        /// category and failed shared feed reads.
        /// </summary>
        private static readonly ILog Log4 = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string baseUserPicturePath = string.Empty;

        /// <summary>
        /// Guid.Empty stands for no session; Logout resets the value to it.
        /// </summary>
        private Guid sessionGuid = Guid.Empty;

        /// <summary>
        /// High level session GUID.
        /// This not exactly session guid, but it is analog of it.
        /// </summary>
        public Guid SessionGuid {
            get { return sessionGuid; }
            set { sessionGuid = value; }
        }

        /// <summary>
        /// Gets base user picture path.
        /// </summary>
        public string BaseUserPicturePath {
            get { return baseUserPicturePath; }
        }

        /// <summary>
        /// Held in memory as plain strings until Logout resets both to empty.
        /// </summary>
        private string currentUserNickname = string.Empty;

        private string currentUserPassword = string.Empty;

        /// <summary>
        /// Set to Status.Offline by Logout; otherwise changed only through CurrentStatus.
        /// </summary>
        private Status currentStatus;

        /// <summary>
        /// Root of the user's category tree, assigned by BuildInitTree and set to null by Login;
        /// every tree-walking method starts here and needs it to be set.
        /// </summary>
        private MelridexCategory mainUserCategory;

        /// <summary>
        /// BuildInitTree replaces this with the caller's list object, so the caller and this class
        /// then share and modify the same list.
        /// </summary>
        private List<string> readUserFeedItemsHashUris = new List<string>();

        private List<string> votedUserFeedItemsHashUris = new List<string>();

        /// <summary>
        /// One lookup cache per ResourceTextType, keyed by resource code; Init empties all five
        /// when the culture changes.
        /// </summary>
        private Dictionary<string, string> translationsCommon = new Dictionary<string, string>();
        private Dictionary<string, string> translationsError = new Dictionary<string, string>();
        private Dictionary<string, string> translationsSystem = new Dictionary<string, string>();
        private Dictionary<string, string> translationsUI = new Dictionary<string, string>();
        private Dictionary<string, string> translationsUIFormTitle = new Dictionary<string, string>();

        /// <summary>
        /// Client object instance.
        /// </summary>
        public static readonly Client Instance = new Client();

        /// <summary>
        /// Private so that Instance is the only Client, and all state in this class is shared by
        /// everything that uses it.
        /// </summary>
        private Client() {
        }

        /// <summary>
        /// Gets a main user category.
        /// </summary>
        public MelridexCategory MainUserCategory {
            get { return mainUserCategory; }
        }

        /// <summary>
        /// Gets list of feed (item) uris list which were read by current melridex user.
        /// </summary>
        public List<string> ReadUserFeedItemsHashUris {
            get { return this.readUserFeedItemsHashUris; }
        }

        /// <summary>
        /// Gets list of feed (item) uris list which were voted by current melridex user.
        /// </summary>
        public List<string> VotedUserFeedItemsHashUris {
            get { return this.votedUserFeedItemsHashUris; }
        }

        /// <summary>
        /// Gets and sets current user nickname.
        /// </summary>
        public string CurrentUserNickname {
            get { return this.currentUserNickname; }
            set { this.currentUserNickname = value; }
        }

        /// <summary>
        /// Gets and sets current user password.
        /// </summary>
        public string CurrentUserPassword {
            get { return this.currentUserPassword; }
            set { this.currentUserPassword = value; }
        }

        /// <summary>
        /// Gets and sets current user connection status.
        /// </summary>
        public Status CurrentStatus {
            get { return this.currentStatus; }
            set { this.currentStatus = value; }
        }

        /// <summary>
        /// Initialize client.
        /// Clears cached translations and sets the resource culture.
        /// </summary>
        /// <param name="cultureString"></param>
        public void Init(string cultureString) {
            // The caches are emptied first so that strings cached for the previous culture are not
            // returned after the switch.
            this.translationsCommon.Clear();
            this.translationsError.Clear();
            this.translationsSystem.Clear();
            this.translationsUI.Clear();
            this.translationsUIFormTitle.Clear();
            // Properties.Resources.Culture is static and every lookup in this class passes it
            // explicitly; an unknown culture name makes the CultureInfo constructor throw after
            // the caches have already been emptied.
            Properties.Resources.Culture = new CultureInfo(cultureString);
        }

        /// <summary>
        /// Translate specified code of common texts to current text.
        /// </summary>
        /// <param name="code">Translation code.</param>
        /// <returns>Translated string.</returns>
        public string Translate(string code) {
            return this.Translate(code, ResourceTextType.Common);
        }

        /// <summary>
        /// Translate specified code to current text.
        /// </summary>
        /// <param name="code">Translation code.</param>
        /// <param name="resourceTextType">type of text to translate.</param>
        /// <returns>Translated string.</returns>
        public string Translate(string code, ResourceTextType resourceTextType) {
            // Returned only when resourceTextType matches none of the cases, since every case
            // either overwrites this value or returns early.
            string res = "< NO TRANSLATION >";

            switch(resourceTextType) {
                case ResourceTextType.Common:
                    // The first lookup of a code reads the resource and caches it, and later
                    // lookups return the cached string without using the ResourceManager.
                    // GetString returns null for a missing resource, and that null is cached and
                    // returned as well.
                    if(this.translationsCommon.ContainsKey(code)) {
                        return this.translationsCommon[code];
                    } else {
                        res = CommonText.ResourceManager.GetString(code, Properties.Resources.Culture);
                        this.translationsCommon.Add(code, res);
                    }
                    break;
                case ResourceTextType.Error:
                    if(this.translationsError.ContainsKey(code)) {
                        return this.translationsError[code];
                    } else {
                        res = ErrorText.ResourceManager.GetString(code, Properties.Resources.Culture);
                        this.translationsError.Add(code, res);
                    }
                    break;
                case ResourceTextType.System:
                    if(this.translationsSystem.ContainsKey(code)) {
                        return this.translationsSystem[code];
                    } else {
                        res = SysText.ResourceManager.GetString(code, Properties.Resources.Culture);
                        this.translationsSystem.Add(code, res);
                    }
                    break;
                case ResourceTextType.UI:
                    if(this.translationsUI.ContainsKey(code)) {
                        return this.translationsUI[code];
                    } else {
                        res = UIText.ResourceManager.GetString(code, Properties.Resources.Culture);
                        this.translationsUI.Add(code, res);
                    }
                    break;
                case ResourceTextType.UIFormTitle:
                    if(this.translationsUIFormTitle.ContainsKey(code)) {
                        return this.translationsUIFormTitle[code];
                    } else {
                        // Form titles share the UI resource set but are cached separately, because
                        // the cached value carries the "Melridex - " prefix.
                        res = "Melridex - " + UIText.ResourceManager.GetString(code, Properties.Resources.Culture);
                        this.translationsUIFormTitle.Add(code, res);
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Translates list of errors to current language.
        /// </summary>
        /// <param name="errors"></param>
        public void TranslateErrors(List<Error> errors) {
            // Overwrites each error's Text in place with the current culture's string for its
            // Code; an empty list changes nothing.
            foreach(Error e in errors) {
                e.Text = this.GetErrorTranslation(e.Code);
            }
        }

        /// <summary>
        /// Gets error translation by error code.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <returns>Translation.</returns>
        public string GetErrorTranslation(string errorCode) {
            // Reads ErrorText directly on every call and, unlike Translate with
            // ResourceTextType.Error, neither reads nor fills the error cache.
            return ErrorText.ResourceManager.GetString(errorCode, Properties.Resources.Culture);
        }

        /// <summary>
        /// Gets sorted dictionary, where key is country name in selected language and value is country ISO code.
        /// </summary>
        public SortedDictionary<string, string> GetCountries() {
            // Sorted by localized name, so callers get an alphabetical list whose values are the
            // codes.
            SortedDictionary<string, string> countries = new SortedDictionary<string, string>();
            try {
                // The resource set maps codes to localized names for the current culture; with
                // tryParents true, a culture without its own set falls back to a parent culture's
                // set.
                System.Resources.ResourceSet set = Properties.Countries.ResourceManager.GetResourceSet(Properties.Resources.Culture, true, true);
                IDictionaryEnumerator en = set.GetEnumerator();
                while(en.MoveNext()) {
                    // Key and value are swapped here; if two codes share the same localized name,
                    // only the one enumerated first is kept.
                    if(!countries.ContainsKey(en.Value.ToString())) {
                        countries.Add(en.Value.ToString(), en.Key.ToString());
                    }
                }
            } catch(Exception exc) {
                // Failures are logged, and whatever was collected up to that point, possibly
                // nothing, is returned instead of throwing.
                Log4.Error("Can't get list of countries.", exc);
            }
            return countries;
        }

        /// <summary>
        /// Gets country name from country code. 
        /// </summary>
        /// <param name="countryCode">Country code.</param>
        /// <returns>Country name in selected language by country code.</returns>
        public string GetCountryFromCode(string countryCode) {
            // Builds the whole country dictionary again on each call and scans it linearly by
            // value; the code match is exact and case-sensitive, and an unknown code gives
            // string.Empty.
            SortedDictionary<string, string> countries = this.GetCountries();
            foreach(KeyValuePair<string, string> kvp in countries) {
                if(kvp.Value == countryCode) {
                    return kvp.Key;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Build init tree.
        /// </summary>
        /// <param name="categories">List of all categories.</param>
        /// <param name="userFeeds">List of all user feeds.</param>
        public void BuildInitTree(List<MelridexCategory> categories, List<UserFeed> userFeeds, List<string> readUserFeedItemsHashUris, List<string> votedUserFeedItemsHashUris) {
            // The root becomes the main category before the rest of the tree is built, so it is
            // set even when it has no children.
            MelridexCategory rootCategory = this.getRootCategory(categories);
            this.mainUserCategory = rootCategory;
            // The passed lists are stored as they are, not copied, so the additions below also
            // appear in the caller's lists.
            this.readUserFeedItemsHashUris = readUserFeedItemsHashUris;
            this.votedUserFeedItemsHashUris = votedUserFeedItemsHashUris;

            // Set initial user feed item hashed uris from metadata.
            foreach(UserFeedItemVote ufiv in MarkingManager.Votes) {
                if(ufiv.Vote > 0 && !this.votedUserFeedItemsHashUris.Contains(ufiv.HashUri)) {
                    this.votedUserFeedItemsHashUris.Add(ufiv.HashUri);
                }
            }

            foreach(UserFeedItemMark ufim in MarkingManager.Marks) {
                // Marks with Read false are skipped and do not remove a hash that the passed list
                // already contains.
                if(ufim.Read && !this.readUserFeedItemsHashUris.Contains(ufim.HashUri)) {
                    this.readUserFeedItemsHashUris.Add(ufim.HashUri);
                }
            }

            // Without a root nothing is linked: categories keep their current children and feeds,
            // and mainUserCategory stays null.
            if(rootCategory != null) {
                // Build and form categories structure & feeds map.
                this.fillCategories(rootCategory, categories, userFeeds);

                // Fill all categories by UserFeed objects
                foreach(MelridexCategory cat in categories) {
                    // Feeds are matched to categories by ID across the whole flat list, including
                    // categories the tree walk never reached; a feed whose CategoryId matches no
                    // category is attached nowhere.
                    foreach(UserFeed uf in userFeeds) {
                        if(uf.CategoryId == cat.ID) {
                            cat.UserFeeds.Add(uf);
                        }
                    }
                }
            } else {
                Log4.Fatal("Building Init Tree. No root category found.");
            }
        }

        /// <summary>
        /// Sets base path for user picture.
        /// </summary>
        /// <param name="baseUserPicturePath">Base user picture path.</param>
        public void SetBaseUserPicturePath(string baseUserPicturePath) {
            this.baseUserPicturePath = baseUserPicturePath;
        }

        // Gets root category from categories collection. Root category is category whose parent is not in the collection.
        private MelridexCategory getRootCategory(List<MelridexCategory> categories) {
            // Example: with categories (ID 1, parent 0) and (ID 2, parent 1), no category has ID
            // 0, so category 1 is returned. An empty list, or one where every parent exists, gives
            // null.
            foreach(MelridexCategory cat in categories) {
                if(!this.categoryExists(cat.ParentID, categories)) {
                    return cat;
                }
            }
            return null;
        }

        private bool categoryExists(int categoryId, List<MelridexCategory> allCategories) {
            foreach(MelridexCategory cat in allCategories) {
                if(cat.ID == categoryId) {
                    return true;
                }
            }
            return false;
        }

        // Form categories structure given by categories and parentCategory.
        // That is exactly set collection list what will be at current category.
        private void fillCategories(MelridexCategory parentCategory, List<MelridexCategory> allCategories, List<UserFeed> userFeeds) {
            // Children are appended to the existing Categories list, so each category's list must
            // start empty for the tree to hold each child once.
            foreach(MelridexCategory cat in allCategories) {
                if(cat.ParentID == parentCategory.ID) {
                    parentCategory.Categories.Add(cat);
                }
            }

            // Recursion stops at categories without children; otherwise each child is expanded
            // depth-first.
            if(parentCategory.Categories.Count == 0) {
                return;
            } else {
                foreach(MelridexCategory cat in parentCategory.Categories) {
                    this.fillCategories(cat, allCategories, userFeeds);
                }
            }
        }

        public UserFeed FindUserFeed(int feedId) {
            // Searches the flattened tree by FeedID and returns the first match, or null when no
            // feed matches.
            List<UserFeed> allUserFeeds = this.GetAllUserFeeds();
            for(int i = 0; i < allUserFeeds.Count; i++) {
                if(feedId == allUserFeeds[i].FeedID) {
                    return allUserFeeds[i];
                }
            }
            return null;
        }

        public MelridexCategory GetCategoryFromOpmlFile(string opmlFileText) {
            MelridexCategory cat = new MelridexCategory();

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading the document does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            try {
                xmlDoc.LoadXml(opmlFileText);
                XmlElement opmlRoot = xmlDoc.DocumentElement;
                // Only the first title element in each head element is used; if several head
                // elements carry a title, the last one read wins.
                foreach(XmlNode headNode in opmlRoot.ChildNodes) {
                    if(string.Compare(headNode.Name, "head", true) == 0) {
                        foreach(XmlNode titleNode in headNode.ChildNodes) {
                            if(string.Compare(titleNode.Name, "title", true) == 0) {
                                cat.Title = titleNode.InnerText;
                                break;
                            }
                        }
                    }
                }

                // When the title is missing or empty, the category gets the localized OPML-import
                // name.
                if(string.IsNullOrEmpty(cat.Title)) {
                    cat.Title = CommonText.FEED_OPML_IMPORT;
                }

                // Only the first body element is read, and its outlines become the feeds and
                // subcategories of the returned category.
                foreach(XmlNode bodyNode in opmlRoot.ChildNodes) {
                    if(string.Compare(bodyNode.Name, "body", true) == 0) {
                        createCategoryFromOutlines(bodyNode.ChildNodes, cat);
                        break;
                    }
                }
            } catch(XmlException xe) {
                // XML syntax errors surface as FEED_OPML_READ_FAILED and any other failure as
                // SYSTEM_UNKNOWN_ERROR, each with the original exception as InnerException.
                throw new Exception(ErrorString.FEED_OPML_READ_FAILED, xe);
            } catch(Exception e) {
                throw new Exception(ErrorString.SYSTEM_UNKNOWN_ERROR, e);
            }

            // The returned tree is separate from mainUserCategory; its categories and feeds are
            // new objects whose IDs are not assigned here.
            return cat;
        }

        private void createCategoryFromOutlines(XmlNodeList xmlNodeList, MelridexCategory mainCategory) {
            foreach(XmlNode outlineItem in xmlNodeList) {
                // Non-element nodes such as text or comments have no Attributes collection and are
                // skipped.
                if(outlineItem.Attributes == null) {
                    continue;
                }
                // The type attribute decides what a node becomes: rss becomes a feed, link is
                // ignored, any other value is skipped along with its children, and a missing type
                // makes a category whose children are read recursively. The comparisons are
                // case-sensitive, so a type of RSS counts as another value.
                if(outlineItem.Attributes["type"] != null) {
                    if(outlineItem.Attributes["type"].Value == "rss") {
                        UserFeed uf = new UserFeed();
                        // The feed title comes from the title attribute, then from text, and
                        // otherwise from the localized untitled-feed name.
                        if(outlineItem.Attributes["title"] != null) {
                            uf.UserTitle = outlineItem.Attributes["title"].Value;
                        } else if(outlineItem.Attributes["text"] != null) {
                            uf.UserTitle = outlineItem.Attributes["text"].Value;
                        } else {
                            uf.UserTitle = CommonText.FEED_UNTITLED_FEED;
                        }

                        // A feed outline without xmlUrl is still added, but no XmlUri is assigned
                        // here.
                        if(outlineItem.Attributes["xmlUrl"] != null) {
                            uf.XmlUri = new FeedUri(outlineItem.Attributes["xmlUrl"].Value);
                        }
                        if(outlineItem.Attributes["htmlUrl"] != null) {
                            uf.WebUri = new FeedUri(outlineItem.Attributes["htmlUrl"].Value);
                        }

                        if(outlineItem.Attributes["description"] != null) {
                            uf.UserDescription = outlineItem.Attributes["description"].Value;
                        }

                        if(outlineItem.Attributes["language"] != null) {
                            uf.Language = outlineItem.Attributes["language"].Value;
                        }

                        mainCategory.UserFeeds.Add(uf);
                    } else if(outlineItem.Attributes["type"].Value == "link") {
                    } else {
                        continue;
                    }
                } else {
                    // Category titles come only from the text attribute, and otherwise from the
                    // localized untitled-category name.
                    MelridexCategory cat = new MelridexCategory();

                    if(outlineItem.Attributes["text"] != null) {
                        cat.Title = outlineItem.Attributes["text"].Value;
                    } else {
                        cat.Title = CommonText.FEED_UNTITLED_CATEGORY;
                    }

                    mainCategory.Categories.Add(cat);
                    this.createCategoryFromOutlines(outlineItem.ChildNodes, cat);
                }
            }
        }

        /// <summary>
        /// Add user feed to main category.
        /// </summary>
        /// <param name="userFeed">UserFeed object.</param>
        public void AddUserFeedToMainCategory(UserFeed userFeed) {
            // Requires the tree from BuildInitTree; the feed is added to whichever categories
            // carry its CategoryId, and to none if no category does.
            this.addUserFeedToCategory(userFeed, this.mainUserCategory);
        }

        private void addUserFeedToCategory(UserFeed userFeed, MelridexCategory parentCategory) {
            // The walk covers every category instead of stopping at the first match, so the feed
            // is added once for each category with that ID.
            if(parentCategory.ID == userFeed.CategoryId) {
                parentCategory.UserFeeds.Add(userFeed);
            }
            foreach(MelridexCategory cat in parentCategory.Categories) {
                this.addUserFeedToCategory(userFeed, cat);
            }
        }

        /// <summary>
        /// Move user feed to another category.
        /// </summary>
        /// <param name="userFeed">User feed to move.</param>
        /// <param name="newCategory">New category.</param>
        public void MoveUserFeedToAnotherCategory(UserFeed userFeed, MelridexCategory newCategory) {
            // Removal must run before CategoryId changes, because removeUserFeedFromCategories
            // finds the feed's categories by the old ID; the add then uses the new ID. Nothing
            // happens when the IDs are already equal.
            if(userFeed.CategoryId != newCategory.ID) {
                this.removeUserFeedFromCategories(userFeed, this.mainUserCategory);

                userFeed.CategoryId = newCategory.ID;

                this.addUserFeedToCategory(userFeed, this.mainUserCategory);
            }
        }

        private void removeUserFeedFromCategories(UserFeed userFeed, MelridexCategory parentCategory) {
            if(parentCategory.ID == userFeed.CategoryId) {
                // List.Remove drops the first entry equal to the feed and does nothing if it is
                // absent.
                parentCategory.UserFeeds.Remove(userFeed);
            }
            foreach(MelridexCategory cat in parentCategory.Categories) {
                this.removeUserFeedFromCategories(userFeed, cat);
            }
        }

        /// <summary>
        /// Associates user feed items with user feed.
        /// </summary>
        /// <param name="userFeedItems">List of user feed items.</param>
        public void AssociateWithUserFeeds(List<UserFeedItem> userFeedItems) {
            foreach(UserFeedItem ufi in userFeedItems) {
                // Each item's FeedId must match a FeedID in the tree; otherwise FindUserFeed
                // returns null and the Add throws NullReferenceException.
                this.FindUserFeed(ufi.FeedId).Items.Add(ufi);
            }
        }

        /// <summary>
        /// Returns only new User Feed items (not exists in List in user feed categories).
        /// </summary>
        /// <param name="list">List of user feed items to check.</param>
        /// <returns>List of only new user feed items.</returns>
        public List<UserFeedItem> GetOnlyNewUserFeedItems(List<UserFeedItem> list) {
            // Items are compared by HashUri alone. Example: with tree items A and B, the input A,
            // C, C gives C, C, because duplicates within the input are not checked against each
            // other.
            List<UserFeedItem> allUserFeedItems = this.GetAllUserFeedItems();

            List<UserFeedItem> newItems = new List<UserFeedItem>();
            foreach(UserFeedItem ufi in list) {
                if(!this.isUserFeedItemExists(allUserFeedItems, ufi)) {
                    newItems.Add(ufi);
                }
            }
            return newItems;
        }

        private bool isUserFeedItemExists(List<UserFeedItem> userFeedItems, UserFeedItem userFeedItem) {
            foreach(UserFeedItem item in userFeedItems) {
                if(item.HashUri == userFeedItem.HashUri) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets history of user feed items given by Melridex user.
        /// This method collects all user feed items in all user feeds where items have Vote greater then zero.
        /// </summary>
        /// <returns></returns>
        public List<UserFeedItem> GetHistoryUserFeedItems() {
            List<UserFeedItem> ufis = new List<UserFeedItem>();

            List<UserFeedItem> allUfis = this.GetAllUserFeedItems();
            foreach(UserFeedItem ufi in allUfis) {
                // Only items with Vote above zero are included; zero and negative votes are left
                // out of the history.
                if(ufi.Vote > 0) {
                    ufis.Add(ufi);
                }
            }

            return ufis;
        }

        /// <summary>
        /// Gets all user feed items in all user feeds.
        /// </summary>
        /// <returns></returns>
        public List<UserFeedItem> GetAllUserFeedItems() {
            List<UserFeedItem> res = new List<UserFeedItem>();

            // A feed reached through several categories contributes its items once for each time
            // it is reached.
            List<UserFeed> userFeeds = this.GetAllUserFeeds(this.mainUserCategory);

            foreach(UserFeed uf in userFeeds) {
                foreach(UserFeedItem ufi in uf.Items) {
                    res.Add(ufi);
                }
            }

            return res;
        }

        /// <summary>
        /// Remove user feed from all user feed categories.
        /// </summary>
        /// <param name="userFeed">UserFeed object to remove.</param>
        public void RemoveUserFeed(UserFeed userFeed) {
            // Removes the feed only from categories whose ID equals its current CategoryId; the
            // feed object itself is not changed.
            this.removeUserFeedFromCategories(userFeed, this.mainUserCategory);
        }

        public bool FeedExists(string feedUri) {
            // Compares the given string with each feed's XmlUri.Uri exactly and case-sensitively,
            // so URIs that differ only in case or a trailing slash count as different.
            return this.feedExistsInCategory(feedUri, this.mainUserCategory);
        }

        private bool feedExistsInCategory(string feedUri, MelridexCategory category) {
            // Subcategories are searched before the category's own feeds, and the first hit
            // anywhere ends the search.
            foreach(MelridexCategory cat in category.Categories) {
                bool subCheck = this.feedExistsInCategory(feedUri, cat);
                if(subCheck) {
                    return true;
                }
            }

            foreach(UserFeed uf in category.UserFeeds) {
                if(uf.XmlUri.Uri == feedUri) {
                    return true;
                }
            }

            return false;
        }

        public void Logout() {
            // Clears the session and credentials but keeps the category tree and the read and
            // voted lists.
            this.currentStatus = Status.Offline;
            this.sessionGuid = Guid.Empty;
            this.currentUserNickname = string.Empty;
            this.currentUserPassword = string.Empty;
        }

        public void Login() {
            // Drops only the category tree; BuildInitTree must run before any tree-walking method
            // is used again, or those methods fail on the null root.
            this.mainUserCategory = null;
        }

        public List<UserFeed> GetAllUserFeeds() {
            return this.GetAllUserFeeds(this.mainUserCategory);
        }

        public List<UserFeed> GetAllUserFeeds(MelridexCategory parentCategory) {
            List<UserFeed> res = new List<UserFeed>();

            // Contains filters repeats only within one category's list; a feed held by two
            // categories appears twice in the result.
            foreach(UserFeed uf in parentCategory.UserFeeds) {
                if(!res.Contains(uf)) {
                    res.Add(uf);
                }
            }
            foreach(MelridexCategory cat in parentCategory.Categories) {
                res.AddRange(this.GetAllUserFeeds(cat));
            }

            return res;
        }

        /// <summary>
        /// Keys are feed IDs and values are the new global ratings; only feeds named in the list
        /// change, and for a repeated ID the first pair wins. Example: the pairs (7, 3) and (7, 5)
        /// set feed 7 to 3.
        /// </summary>
        public void UpdateRatings(List<KeyValuePair<int, int>> ratings) {
            List<UserFeed> ufeeds = this.GetAllUserFeeds(this.mainUserCategory);
            Dictionary<int, int> tmps = this.convertToDictionary(ratings);

            foreach(UserFeed uf in ufeeds) {
                // Every feed in the tree is cast to MelridexFeed. A feed of any other runtime type
                // throws InvalidCastException.
                if(tmps.ContainsKey(uf.FeedID)) {
                    ((MelridexFeed)uf).GlobalRating = tmps[uf.FeedID];
                }
            }
        }

        /// <summary>
        /// Works like UpdateRatings but is keyed by item HashUri; items not in the list keep their
        /// current rating.
        /// </summary>
        public void UpdateVotes(List<KeyValuePair<string, int>> votes) {
            List<UserFeed> ufeeds = this.GetAllUserFeeds(this.mainUserCategory);
            Dictionary<string, int> tmps = this.convertToDictionary(votes);

            foreach(UserFeed uf in ufeeds) {
                foreach(UserFeedItem ufi in uf.Items) {
                    // Items are cast to MelridexFeedItem, with the same cast rule as feeds in
                    // UpdateRatings.
                    if(tmps.ContainsKey(ufi.HashUri)) {
                        ((MelridexFeedItem)ufi).GlobalRating = tmps[ufi.HashUri];
                    }
                }
            }
        }

        public void UpdateFeedTags(List<PublisherFeedTag> feedTags) {
            List<UserFeed> ufeeds = this.GetAllUserFeeds(this.mainUserCategory);

            foreach(UserFeed uf in ufeeds) {
                // Tags are cleared for every feed first, so a feed with no entry in feedTags ends
                // up with no tags.
                uf.FeedTags.Clear();

                foreach(PublisherFeedTag feedTag in feedTags) {
                    if(uf.FeedID == feedTag.FeedId) {
                        uf.FeedTags.Add(new TagVote(feedTag.Tag, feedTag.Votes));
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the first value for a repeated key, where a plain Add would throw on the
        /// duplicate.
        /// </summary>
        private Dictionary<string, int> convertToDictionary(List<KeyValuePair<string, int>> values) {
            Dictionary<string, int> tmps = new Dictionary<string, int>();
            foreach(KeyValuePair<string, int> kvp in values) {
                if(!tmps.ContainsKey(kvp.Key)) {
                    tmps.Add(kvp.Key, kvp.Value);
                }
            }

            return tmps;
        }

        private Dictionary<int, int> convertToDictionary(List<KeyValuePair<int, int>> values) {
            Dictionary<int, int> tmps = new Dictionary<int, int>();
            foreach(KeyValuePair<int, int> kvp in values) {
                if(!tmps.ContainsKey(kvp.Key)) {
                    tmps.Add(kvp.Key, kvp.Value);
                }
            }

            return tmps;
        }

        public string GetValidPathNameForUserProfile() {
            char[] invalidPathChars = Path.GetInvalidPathChars();
            // Instance is this same object, since the private constructor allows only one Client.
            string result = Instance.CurrentUserNickname;
            // Each character reported by Path.GetInvalidPathChars is replaced with an underscore;
            // an empty nickname gives an empty string.
            foreach(char ch in invalidPathChars) {
                result = result.Replace(ch, '_');
            }
            return result;
        }

        /// <summary>
        /// This method creates melridex objects (MelridexFeed & MelridexFeedItem) based on shared feed(item) metadata.
        /// </summary>
        /// <param name="shareItems">List of share items.</param>
        public void CreateShareItemsFromMetadata(List<ShareItem> shareItems) {
            // Fills only objects that are still null and have metadata, so objects built earlier
            // are not read again; share items of other types are left alone.
            foreach(ShareItem shareItem in shareItems) {
                if(shareItem is ShareFeed) {
                    ShareFeed sharedFeed = (ShareFeed)shareItem;
                    if(sharedFeed.MelridexFeed == null && sharedFeed.FeedMetadata != null) {
                        // The feed is read from its URI during this call; on failure MelridexFeed
                        // stays null, and a later call tries again.
                        sharedFeed.MelridexFeed = this.createMelridexFeedFromMetadata(sharedFeed.FeedMetadata);
                    }
                } else if(shareItem is ShareFeedItem) {
                    ShareFeedItem sharedFeedItem = (ShareFeedItem)shareItem;
                    if(sharedFeedItem.MelridexFeedItem == null && sharedFeedItem.FeedItemMetadata != null) {
                        sharedFeedItem.MelridexFeedItem = this.createMelridexFeedItemFromMetadata(sharedFeedItem.FeedItemMetadata);
                    }
                }
            }
        }

        private MelridexFeedItem createMelridexFeedItemFromMetadata(FeedItemMetadata feedItemMetadata) {
            // Only absolute, well-formed URIs are read; any other value gives null without a read.
            if (string.IsNullOrEmpty(feedItemMetadata.FeedUri) || !Uri.IsWellFormedUriString(feedItemMetadata.FeedUri, UriKind.Absolute)) {
                return null;
            }

            FeedDotNet.Common.Feed feed = FeedReader.Read(feedItemMetadata.FeedUri);
            // Reader errors are logged one by one and end the method with null before the feed
            // result is examined.
            if(FeedReader.HasErrors) {
                foreach(Exception exc in FeedReader.GetErrors()) {
                    Log4.Warn("Can't get shared feed (item) " + feedItemMetadata.FeedUri + ", feedId: " + feedItemMetadata.FeedID, exc);
                }
                return null;
            }
            
            if(feed == null) {
                return null;
            }

            // Every item of the read feed is wrapped so its HashUri can be compared with the
            // stored hash. The first match gets the metadata's feed ID, tags and rating, plus a
            // parent feed built from the same read. If the item is no longer in the feed, null is
            // returned.
            foreach(FeedDotNet.Common.FeedItem fi in feed.Items) {
                MelridexFeedItem userFeedItem = new MelridexFeedItem(fi);
                if(userFeedItem.HashUri == feedItemMetadata.HashUri) {
                    userFeedItem.FeedId = feedItemMetadata.FeedID;
                    userFeedItem.FeedItemTags = feedItemMetadata.FeedItemTags;
                    userFeedItem.GlobalRating = feedItemMetadata.GlobalRating;

                    MelridexFeed melridexFeed = new MelridexFeed(feed);
                    melridexFeed.FeedID = feedItemMetadata.FeedID;
                    userFeedItem.ParentMelridexFeed = melridexFeed;

                    return userFeedItem;
                }
            }
            return null;
        }

        private MelridexFeed createMelridexFeedFromMetadata(FeedMetadata feedMetadata) {
            if(string.IsNullOrEmpty(feedMetadata.XmlUri) || !Uri.IsWellFormedUriString(feedMetadata.XmlUri, UriKind.Absolute)) {
                return null;
            }

            // Reads the whole feed from XmlUri; the result adds only the metadata's ID, tags and
            // rating to what the read returns.
            FeedDotNet.Common.Feed feed = FeedReader.Read(feedMetadata.XmlUri);

            if(FeedReader.HasErrors) {
                foreach(Exception exc in FeedReader.GetErrors()) {
                    Log4.Warn("Can't get shared feed " + feedMetadata.XmlUri + ", feedId: " + feedMetadata.FeedID, exc);
                }
                return null;
            }
            
            if(feed == null) {
                return null;
            }

            MelridexFeed melridexFeed = new MelridexFeed(feed);
            melridexFeed.FeedID = feedMetadata.FeedID;
            melridexFeed.FeedTags = feedMetadata.FeedTags;
            melridexFeed.GlobalRating = feedMetadata.GlobalRating;
            return melridexFeed;
        }
    }
}
