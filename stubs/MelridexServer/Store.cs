// Stands in for the Melridex web service (the server can't be had): keeps in memory what clients send and answers
// from that. Only user pictures go to disk. Period.End arrives clamped to 2020 (see Period), so periods are read
// from their Start only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using FeedDotNet;
using FeedDotNet.Common;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Errors;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Common.Helpers;
using Melridex.Common.Share;
using Melridex.Common.User;

namespace MelridexServer
{
    public sealed class Store
    {
        internal sealed class Account { public UserPrivateProfile Profile; public string Password; public int Id { get { return Profile.ID; } } }
        private sealed class Category { public int Id, ParentId, UserId; public string Title; }
        private sealed class FeedRecord { public int Id; public Feed Data; public Dictionary<string, MelridexFeedItem> Items = new Dictionary<string, MelridexFeedItem>(); }
        private sealed class Subscription
        {
            public int UserId, FeedId, CategoryId, Rating;
            public bool KeepPrivate;
            public string Title = "", Description = "", Comment = "";
            public DateTime CommentTaken = DateTime.UtcNow, Since = DateTime.UtcNow;
            public List<string> Tags = new List<string>();
            public ReadStoriesMode Mode;
            public long Seq;
        }
        private sealed class Vote { public int UserId, FeedId; public string Hash; public byte Value; public DateTime At; public long Seq; }
        private sealed class ReadMark { public int UserId; public string Hash; public bool Read; }
        private sealed class ItemTag { public int UserId; public int FeedId; public string Hash; public List<string> Tags; }
        private sealed class Link { public int From, To; public string Message; public bool Accepted; public long Seq; }
        private sealed class Share { public int To; public ShareItem Item; public bool Received; public long Seq; }
        private sealed class Invite { public string Code; public int Owner; public bool Taken; }

        internal sealed class Refusal : Exception { public Refusal(string code) : base(code) { } }

        private const int InvitesPerUser = 5;

        public static Store Instance;

        private readonly object padlock = new object();
        private readonly string pictureFolder;
        private readonly VersionInfo latestVersion;
        private long seq;
        private int lastId;

        private readonly List<Account> accounts = new List<Account>();
        private readonly Dictionary<Guid, Account> sessions = new Dictionary<Guid, Account>();
        private readonly Dictionary<int, INotifyServiceCallback> callbacks = new Dictionary<int, INotifyServiceCallback>();
        private readonly Dictionary<string, long> lastAsked = new Dictionary<string, long>();
        private readonly List<Category> categories = new List<Category>();
        private readonly List<FeedRecord> feeds = new List<FeedRecord>();
        private readonly List<Subscription> subscriptions = new List<Subscription>();
        private readonly List<Vote> votes = new List<Vote>();
        private readonly List<ReadMark> marks = new List<ReadMark>();
        private readonly List<ItemTag> itemTags = new List<ItemTag>();
        private readonly List<Link> links = new List<Link>();
        private readonly List<Share> shares = new List<Share>();
        private readonly List<Share> earlyMarks = new List<Share>();
        private readonly List<Invite> invites = new List<Invite>();

        public Store(NameValueCollection settings)
        {
            pictureFolder = Path.GetFullPath(string.IsNullOrEmpty(settings["UserPicturePath"])
                ? Path.Combine(Path.GetTempPath(), "MelridexPictures") : settings["UserPicturePath"]);
            latestVersion = new VersionInfo();
            latestVersion.Version = settings["LatestClientVersion"];
            latestVersion.RequiredUpdate = settings["LatestClientVersionRequired"] == "true";
            latestVersion.FileLocation = settings["LatestClientVersionFile"] ?? "";
            latestVersion.ShortDescription = settings["LatestClientVersionDescription"] ?? "";
        }

        #region Calls

        /// <summary>
        /// Answers one call under the store's lock and prints one line for it. A refusal becomes its error code in
        /// the Response, any other failure SYSTEM_UNKNOWN_ERROR.
        /// </summary>
        internal Response Call(string what, Guid session, bool needsSession, Func<Account, BaseDocument> answer)
        {
            Response response = new Response();
            lock (padlock)
            {
                Account me = Find(session);
                string result = "ok";
                try
                {
                    if (me == null && needsSession)
                        throw new Refusal(ErrorString.USER_NOT_LOGGED_IN);
                    response.Document = answer(me);
                }
                catch (Refusal e)
                {
                    response.AddError(new Error(e.Message, ErrorLevel.User));
                    result = e.Message;
                }
                catch (Exception e)
                {
                    response.AddError(new Error(ErrorString.SYSTEM_UNKNOWN_ERROR, ErrorLevel.System) { Text = e.Message });
                    result = ErrorString.SYSTEM_UNKNOWN_ERROR + " (" + e.GetType().Name + ": " + e.Message + ")";
                }
                Print(what, me, result);
            }
            return response;
        }

        /// <summary>
        /// Sends a notification from the session's user to the signed-in user <paramref name="to"/>.
        /// </summary>
        internal void Notify(Guid session, string what, int to, Action<Account, INotifyServiceCallback> send)
        {
            lock (padlock)
            {
                Account me = Find(session);
                INotifyServiceCallback callback = null;
                string result = "sent to user " + to;
                if (me == null)
                    result = ErrorString.USER_NOT_LOGGED_IN;
                else if (!callbacks.TryGetValue(to, out callback))
                    result = "user " + to + " is not signed in";
                else
                {
                    try { send(me, callback); }
                    catch (Exception e) { callbacks.Remove(to); result = e.Message; }
                }
                Print("NotifyService." + what, me, result);
            }
        }

        internal void BindCallback(Guid session, INotifyServiceCallback callback)
        {
            lock (padlock)
            {
                Account me = Find(session);
                if (me != null)
                {
                    if (callback == null) callbacks.Remove(me.Id);
                    else callbacks[me.Id] = callback;
                }
                Print(callback == null ? "NotifyService.Quit" : "NotifyService.Init", me, me == null ? ErrorString.USER_NOT_LOGGED_IN : "ok");
            }
        }

        private Account Find(Guid session)
        {
            Account me;
            sessions.TryGetValue(session, out me);
            return me;
        }

        private static void Print(string what, Account me, string result)
        {
            Console.WriteLine("{0:HH:mm:ss} {1} [{2}] {3}", DateTime.Now, what, me == null ? "-" : me.Profile.NickName, result);
        }

        #endregion

        #region Accounts

        internal StatusDocument Login(string nickName, byte[] password, Guid installation, out Guid session)
        {
            Account a = accounts.FirstOrDefault(x => Same(x.Profile.NickName, nickName));
            if (a == null)
                throw new Refusal(ErrorString.USER_NOT_FOUND);
            if (password == null || !Encryption.GetSHA1ArrayFromString(a.Password).SequenceEqual(password))
                throw new Refusal(ErrorString.USER_LOGIN_FAILED);
            bool moved = a.Profile.LastInstallationLocation != Guid.Empty && a.Profile.LastInstallationLocation != installation;
            a.Profile.LastInstallationLocation = installation;
            session = Guid.NewGuid();
            sessions[session] = a;
            return new StatusDocument(moved);
        }

        internal BaseDocument Logout(Guid session)
        {
            Account me = Find(session);
            sessions.Remove(session);
            if (!sessions.ContainsValue(me))
                callbacks.Remove(me.Id);
            return null;
        }

        internal BaseDocument NicknameExists(ObjectForm form)
        {
            return new StatusDocument(accounts.Any(a => Same(a.Profile.NickName, (string)form.O)));
        }

        internal BaseDocument RegisterNewUser(UserForm form)
        {
            if (accounts.Any(a => Same(a.Profile.NickName, form.NickName)))
                throw new Refusal(ErrorString.USER_EXISTS);
            Account me = new Account { Profile = new UserPrivateProfile(accounts.Count + 1), Password = form.Password };
            me.Profile.NickName = form.NickName;
            me.Profile.DefaultPicture = form.DefaultPicture;
            me.Profile.LastInstallationLocation = form.InstallationLocation;
            accounts.Add(me);
            SaveOwnProfile(me, form);
            categories.Add(new Category { Id = ++lastId, ParentId = 0, UserId = me.Id, Title = form.MyCategoriesTitle });
            foreach (Invite invite in invites.Where(i => i.Code == form.InviteCode))
                invite.Taken = true;
            return new StatusDocument(true);
        }

        internal BaseDocument RetriveUserData(GetPasswordForm form)
        {
            Account a = accounts.FirstOrDefault(x => (Same(x.Profile.NickName, form.NickName) || Same(x.Profile.EmailPrivate, form.EmailPrivate))
                && x.Profile.SecureQuestion == form.SecureQuestion && Same(x.Profile.SecureAnswer, form.SecureAnswer));
            if (a != null)
                Console.WriteLine("    mail to {0}: your Melridex nickname is {1}, your password is {2}", a.Profile.EmailPrivate, a.Profile.NickName, a.Password);
            return new StatusDocument(a != null);
        }

        internal BaseDocument GetOwnProfile(Account me)
        {
            return new PrivateProfileDocument(me.Profile);
        }

        internal BaseDocument SaveOwnProfile(Account me, UserForm form)
        {
            UserPrivateProfile p = me.Profile;
            p.FirstName = form.FirstName;
            p.LastName = form.LastName;
            p.EmailPublic = form.EmailPublic;
            p.EmailPrivate = form.EmailPrivate;
            p.SecureQuestion = form.SecureQuestion;
            p.SecureAnswer = form.SecureAnswer;
            p.KeepMyFeedsPrivate = form.KeepMyFeedsPrivate;
            p.FriendListVisibility = form.FriendListVisibility;
            p.Languages = form.Languages;
            p.Sex = form.Sex;
            p.Birthday = form.Birthday;
            p.BirthdayVisibility = form.BirthdayVisibility;
            p.Website = form.Website;
            p.AboutMe = form.AboutMe;
            p.Country = form.Country;
            p.City = form.City;
            if (form.Picture != null)
                WritePicture(me, form.Picture);
            else if (form.UpdatePicture)
                p.PicturePath = "";
            return new StatusDocument(true);
        }

        internal BaseDocument ChangePassword(Account me, PasswordForm form)
        {
            if (form.OldPassword == null || !Encryption.GetSHA1ArrayFromString(me.Password).SequenceEqual(form.OldPassword))
                throw new Refusal(ErrorString.USER_WRONG_OLD_PASSWORD);
            me.Password = form.NewPassword;
            return new StatusDocument(true);
        }

        internal BaseDocument NumberOfUsersOnline()
        {
            return new ObjectDocument(sessions.Values.Distinct().Count());
        }

        /// <summary>
        /// The picture as sent and two thumbnails, named as the cards load them: base + path + ("", "_m", "_s") + extension.
        /// </summary>
        private void WritePicture(Account me, byte[] jpeg)
        {
            string name = "user" + me.Id;
            Directory.CreateDirectory(pictureFolder);
            File.WriteAllBytes(Path.Combine(pictureFolder, name + ".jpg"), jpeg);
            using (Bitmap picture = new Bitmap(new MemoryStream(jpeg)))
            {
                ImageFunctions.CreateThumbnail(picture, 60, 74).Save(Path.Combine(pictureFolder, name + "_m.jpg"), ImageFormat.Jpeg);
                ImageFunctions.CreateThumbnail(picture, 23, 28).Save(Path.Combine(pictureFolder, name + "_s.jpg"), ImageFormat.Jpeg);
            }
            me.Profile.PicturePath = name;
            me.Profile.PictureExtension = ".jpg";
        }

        internal BaseDocument InitAccount(Account me, InitForm form)
        {
            InitDocument doc = new InitDocument();
            doc.BaseUserPicturePath = pictureFolder + Path.DirectorySeparatorChar;
            doc.Categories = categories.Where(c => c.UserId == me.Id).Select(c => new MelridexCategory(c.Title) { ID = c.Id, ParentID = c.ParentId }).ToList();
            foreach (Subscription s in subscriptions.Where(x => x.UserId == me.Id))
            {
                FeedRecord f = FeedById(s.FeedId);
                Merge(f, FeedReader.Read(f.Data.XmlUri.Uri));
                UserFeed uf = new UserFeed(f.Data);
                uf.FeedID = f.Id;
                uf.GlobalRating = FeedRating(f.Id);
                uf.FeedTags = FeedTags(f.Id);
                uf.UserId = me.Id;
                uf.CategoryId = s.CategoryId;
                uf.KeepPrivate = s.KeepPrivate;
                uf.UserRating = s.Rating;
                uf.UserTitle = s.Title;
                uf.UserDescription = s.Description;
                uf.Comment = s.Comment;
                uf.CommentTaken = s.CommentTaken;
                uf.UserTags = new List<string>(s.Tags);
                uf.ReadStoriesMode = s.Mode;
                uf.Items.AddRange(f.Items.Values.Where(i => InPeriod(i, form.Period)).Select(i => ItemOut(me, i, true)));
                doc.UserFeeds.Add(uf);
            }
            doc.ReadUserFeedItems = marks.Where(m => m.UserId == me.Id && m.Read).Select(m => m.Hash).ToList();
            doc.VotedUserFeedItems = votes.Where(v => v.UserId == me.Id && v.Value > 0).Select(v => v.Hash).ToList();
            doc.Friends = links.Where(l => l.From == me.Id || l.To == me.Id).Select(l => FriendOf(me, l)).ToList();
            return doc;
        }

        internal BaseDocument Statistics(Account me)
        {
            Statistics statistics = new Statistics();
            statistics.SubscribedFeeds = FeedIds(me.Id).Count;
            statistics.UsersOnline = sessions.Values.Distinct().Count();
            statistics.UsersRegistered = accounts.Count;
            statistics.FeedsIndexed = feeds.Count;
            statistics.FeedsProUserAvg = subscriptions.Count / accounts.Count;
            return new StatisticsDocument(statistics);
        }

        internal BaseDocument LastClientVersionInfo(ClientVersionForm form)
        {
            if (new Version(latestVersion.Version) > new Version(form.ClientVersion))
                return new ClientVersionDocument(latestVersion);
            return new ClientVersionDocument();
        }

        internal BaseDocument UserInvitesInfo(Account me)
        {
            BetaInvitesInfoDocument doc = new BetaInvitesInfoDocument();
            doc.TotalUserInvites = InvitesPerUser;
            foreach (Invite invite in invites.Where(i => i.Owner == me.Id))
                doc.ExistingUserInvites[invite.Code] = invite.Taken;
            return doc;
        }

        internal BaseDocument CreateInviteCode(Account me)
        {
            if (invites.Count(i => i.Owner == me.Id) >= InvitesPerUser)
                throw new Refusal(ErrorString.BETA_INVITES_LIMIT_REACHED);
            Invite invite = new Invite { Code = Encryption.GetRandomCode(10), Owner = me.Id };
            invites.Add(invite);
            return new ObjectDocument(invite.Code);
        }

        #endregion

        #region Categories and feeds

        internal BaseDocument AddCategory(Account me, IntegerStringForm form)
        {
            CategoryOf(me, form.Number, ErrorString.CATEGORY_NOT_ADDED);
            Category c = new Category { Id = ++lastId, ParentId = form.Number, UserId = me.Id, Title = form.Text };
            categories.Add(c);
            return new CategoryDocument(new MelridexCategory(c.Title) { ID = c.Id, ParentID = c.ParentId });
        }

        internal BaseDocument RenameCategory(Account me, IntegerStringForm form)
        {
            CategoryOf(me, form.Number, ErrorString.CATEGORY_NOT_RENAMED).Title = form.Text;
            return new StatusDocument(true);
        }

        internal BaseDocument DeleteCategory(Account me, ObjectForm form)
        {
            DeleteTree(CategoryOf(me, (int)form.O, ErrorString.CATEGORY_NOT_DELETED));
            return new StatusDocument(true);
        }

        private void DeleteTree(Category c)
        {
            foreach (Category child in categories.Where(x => x.ParentId == c.Id && x.UserId == c.UserId).ToList())
                DeleteTree(child);
            subscriptions.RemoveAll(s => s.UserId == c.UserId && s.CategoryId == c.Id);
            categories.Remove(c);
        }

        private Category CategoryOf(Account me, int id, string refusal)
        {
            Category c = categories.FirstOrDefault(x => x.Id == id && x.UserId == me.Id);
            if (c == null)
                throw new Refusal(refusal);
            return c;
        }

        internal BaseDocument CreateCategories(Account me, CreateCategoriesForm form)
        {
            CreateChildren(me, form.ParentLightweightCategory);
            return new LightweightCategoryDocument(form.ParentLightweightCategory);
        }

        private void CreateChildren(Account me, LightweightCategory parent)
        {
            foreach (LightweightCategory child in parent.Categories)
            {
                if (child.Id == -1)
                {
                    child.Id = ++lastId;
                    categories.Add(new Category { Id = child.Id, ParentId = parent.Id, UserId = me.Id, Title = child.Title });
                }
                CreateChildren(me, child);
            }
        }

        internal BaseDocument CreateFeed(Account me, CreateFeedForm form)
        {
            CreateFeedDocument doc = new CreateFeedDocument();
            doc.UserId = me.Id;
            doc.LightweightResponseFeed = Subscribe(me, form.LightweightRequestFeed);
            return doc;
        }

        internal BaseDocument ImportOpml(Account me, OpmlForm form)
        {
            List<LightweightResponseFeed> result = new List<LightweightResponseFeed>();
            foreach (LightweightRequestFeed request in form.LightweightRequestFeeds)
            {
                try { result.Add(Subscribe(me, request)); }
                catch (Refusal e) { Console.WriteLine("    {0}: {1}", request.XmlUri, e.Message); }
            }
            return new ImportOpmlDocument(result);
        }

        private LightweightResponseFeed Subscribe(Account me, LightweightRequestFeed request)
        {
            FeedRecord f = feeds.FirstOrDefault(x => x.Data.XmlUri.Uri == request.XmlUri);
            if (f == null)
            {
                Feed read = FeedReader.Read(request.XmlUri);
                if (read == null)
                    throw new Refusal(ErrorString.FEED_NOT_FOUND);
                f = new FeedRecord { Id = ++lastId };
                Merge(f, read);
                feeds.Add(f);
            }
            if (!subscriptions.Any(s => s.UserId == me.Id && s.FeedId == f.Id))
            {
                subscriptions.Add(new Subscription
                {
                    UserId = me.Id, FeedId = f.Id, CategoryId = request.CategoryId, KeepPrivate = request.KeepPrivate,
                    Title = request.UserTitle ?? "", Description = request.UserDescription ?? "", Seq = ++seq
                });
            }
            LightweightResponseFeed response = new LightweightResponseFeed();
            response.HashUri = Encryption.GetSHA1FromString(request.XmlUri);
            response.FeedID = f.Id;
            response.UserRating = subscriptions.First(s => s.UserId == me.Id && s.FeedId == f.Id).Rating;
            response.GlobalRating = FeedRating(f.Id);
            response.FeedTags = FeedTags(f.Id);
            return response;
        }

        /// <summary>
        /// Takes the feed as just read and adds the items not known yet (by HashUri).
        /// </summary>
        private void Merge(FeedRecord f, Feed read)
        {
            if (read == null)
                return;
            foreach (FeedItem fi in read.Items)
            {
                MelridexFeedItem item = new MelridexFeedItem(fi);
                item.FeedId = f.Id;
                string hash = item.HashUri;
                if (hash != null && !f.Items.ContainsKey(hash))
                    f.Items.Add(hash, item);
            }
            read.Items.Clear();
            f.Data = read;
        }

        internal BaseDocument RemoveUserFeed(Account me, ObjectForm form)
        {
            return new StatusDocument(subscriptions.RemoveAll(s => s.UserId == me.Id && s.FeedId == (int)form.O) > 0);
        }

        internal BaseDocument UpdateUserFeed(Account me, UpdateUserFeedForm form)
        {
            Subscription s = subscriptions.FirstOrDefault(x => x.UserId == me.Id && x.FeedId == form.FeedId);
            if (s == null)
                return new StatusDocument(false);
            if (s.Comment != form.Comment)
                s.CommentTaken = DateTime.UtcNow;
            s.CategoryId = form.CategoryId;
            s.KeepPrivate = form.KeepPrivate;
            s.Rating = (int)form.Rating;
            s.Title = form.UserTitle;
            s.Description = form.UserDescription;
            s.Comment = form.Comment;
            s.Tags = form.UserTags;
            s.Mode = form.ReadStoriesMode;
            s.Seq = ++seq;
            return new StatusDocument(true);
        }

        internal BaseDocument FeedInfo(ObjectForm form)
        {
            FeedRecord f = feeds.FirstOrDefault(x => x.Data.XmlUri.Uri == (string)form.O);
            if (f == null)
                return new FeedInfoDocument(new ExtendedFeedInfo());
            List<Subscription> readers = subscriptions.Where(s => s.FeedId == f.Id).ToList();
            ExtendedFeedInfo info = new ExtendedFeedInfo(readers.Where(s => s.Rating > 0 || s.Comment.Length > 0)
                .Select(s => new RatingCommentUser(s.Rating, s.Comment, s.CommentTaken) { user = Public(UserById(s.UserId)) }).ToList());
            info.FeedID = f.Id;
            info.GlobalRating = FeedRating(f.Id);
            info.NumberOfSubscribers = readers.Count;
            info.FeedTags = FeedTags(f.Id);
            return new FeedInfoDocument(info);
        }

        internal BaseDocument Mark(Account me, MarkForm form)
        {
            foreach (UserFeedItemVote v in form.Votings)
            {
                Vote vote = votes.FirstOrDefault(x => x.UserId == me.Id && x.Hash == v.HashUri);
                if (vote == null)
                    votes.Add(vote = new Vote { UserId = me.Id, Hash = v.HashUri });
                vote.FeedId = v.FeedId;
                vote.Value = v.Vote;
                vote.At = DateTime.UtcNow;
                vote.Seq = ++seq;
            }
            foreach (UserFeedItemMark m in form.MarkAsReads)
            {
                ReadMark mark = marks.FirstOrDefault(x => x.UserId == me.Id && x.Hash == m.HashUri);
                if (mark == null)
                    marks.Add(mark = new ReadMark { UserId = me.Id, Hash = m.HashUri });
                mark.Read = m.Read;
            }
            // A story the client found after the server last read its feed: read the feed again.
            foreach (FeedRecord f in form.Votings.Select(v => feeds.FirstOrDefault(x => x.Id == v.FeedId && !x.Items.ContainsKey(v.HashUri))).Where(x => x != null).Distinct().ToList())
                Merge(f, FeedReader.Read(f.Data.XmlUri.Uri));
            return new MarkStatusDocument(true, true);
        }

        internal BaseDocument SaveUserFeedItemTags(Account me, UserFeedItemTagsForm form)
        {
            ItemTag tags = itemTags.FirstOrDefault(x => x.UserId == me.Id && x.Hash == form.HashUri);
            if (tags == null)
                itemTags.Add(tags = new ItemTag { UserId = me.Id, Hash = form.HashUri });
            tags.FeedId = form.FeedId;
            tags.Tags = form.UserTags;
            return new StatusDocument(true);
        }

        internal BaseDocument UserHistory(Account me, PeriodForm form)
        {
            return new UserFeedListDocument(votes.Where(v => v.UserId == me.Id && v.Value > 0 && v.At >= form.Period.Start)
                .OrderByDescending(v => v.At).Select(v => Item(v.FeedId, v.Hash)).Where(i => i != null).Select(i => ItemOut(me, i, true)).ToList());
        }

        internal BaseDocument SearchFeedItems(Account me, SearchFeedItemsForm form)
        {
            string text = form.SearchText.ToLowerInvariant();
            HashSet<int> mine = FeedIds(me.Id);
            return new UserFeedListDocument(feeds.Where(f => mine.Contains(f.Id)).SelectMany(f => f.Items.Values)
                .Where(i => InPeriod(i, form.Period) && (form.GetReadItemsAsWell || !IsRead(me, i.HashUri))
                    && (i.Title + " " + i.Summary + " " + i.Content).ToLowerInvariant().Contains(text))
                .Select(i => ItemOut(me, i, true)).ToList());
        }

        #endregion

        #region Users, friends and sharing

        internal BaseDocument SearchUsers(Account me, UserSearchForm form)
        {
            string text = (form.BasicSearchString ?? "").ToLowerInvariant();
            return new UserListDocument(accounts.Where(a => a != me && new[] { a.Profile.NickName, a.Profile.FirstName, a.Profile.LastName, a.Profile.EmailPublic, a.Profile.EmailPrivate }
                .Any(s => !string.IsNullOrEmpty(s) && s.ToLowerInvariant().Contains(text))).Select(Public).ToList());
        }

        internal BaseDocument SomebodiesFriends(ObjectForm form)
        {
            int id = (int)form.O;
            return new UserListDocument(links.Where(l => l.Accepted && (l.From == id || l.To == id))
                .Select(l => Public(UserById(l.From == id ? l.To : l.From))).ToList());
        }

        internal BaseDocument UserSubscriptions(Account me, ObjectForm form)
        {
            Account user = UserById((int)form.O);
            if (user != me && user.Profile.KeepMyFeedsPrivate)
                throw new Refusal(ErrorString.USER_FEED_LIST_NOT_PUBLIC);
            return new FeedListDocument(subscriptions.Where(s => s.UserId == user.Id && (user == me || !s.KeepPrivate))
                .Select(s => FeedOut(FeedById(s.FeedId))).ToList());
        }

        internal BaseDocument UsersWhoReadThisFeed(Account me, ObjectForm form)
        {
            FeedRecord f = feeds.FirstOrDefault(x => x.Data.XmlUri.Uri == (string)form.O);
            return new UserListDocument(subscriptions.Where(s => f != null && s.FeedId == f.Id && !s.KeepPrivate && s.UserId != me.Id)
                .Select(s => Public(UserById(s.UserId))).ToList());
        }

        internal BaseDocument AddFriend(Account me, AddFriendForm form)
        {
            Account user = UserById(form.UserId);
            if (!links.Any(l => (l.From == me.Id && l.To == user.Id) || (l.From == user.Id && l.To == me.Id)))
                links.Add(new Link { From = me.Id, To = user.Id, Message = form.PersonalMessage, Seq = ++seq });
            return new StatusDocument(true);
        }

        internal BaseDocument AcceptUserAuthentication(Account me, ObjectForm form)
        {
            Link link = links.FirstOrDefault(l => l.From == (int)form.O && l.To == me.Id);
            if (link != null)
                link.Accepted = true;
            return new StatusDocument(link != null);
        }

        internal BaseDocument DenyUserAuthentication(Account me, ObjectForm form)
        {
            return new StatusDocument(links.RemoveAll(l => l.From == (int)form.O && l.To == me.Id) > 0);
        }

        internal BaseDocument RemoveFriend(Account me, ObjectForm form)
        {
            int id = (int)form.O;
            return new StatusDocument(links.RemoveAll(l => (l.From == me.Id && l.To == id) || (l.From == id && l.To == me.Id)) > 0);
        }

        /// <summary>
        /// The one asking, as the user asked sees him: he approved, the user asked has not yet.
        /// </summary>
        internal Friend Requester(Account me)
        {
            Friend f = new Friend(Public(me));
            f.ApprovedByFriend = true;
            return f;
        }

        private Friend FriendOf(Account me, Link link)
        {
            Friend f = new Friend(Public(UserById(link.From == me.Id ? link.To : link.From)));
            f.ApprovedByMe = link.Accepted || link.From == me.Id;
            f.ApprovedByFriend = link.Accepted || link.To == me.Id;
            return f;
        }

        internal BaseDocument ShareItems(Account me, ShareItemsForm form)
        {
            List<ShareItem> items = SharedBy(me, form.ShareUsers, form.ShareFeeds, form.ShareFeedItems);
            foreach (int to in form.Recipients.Select(recipient => UserById(recipient).Id))
                shares.AddRange(items.Select(i => new Share { To = to, Item = i, Seq = ++seq, Received = TakeEarlyMark(to, i) }));
            return new StatusDocument(true);
        }

        /// <summary>
        /// The recipient's program marks a share received as soon as the notify brings it, which can be before the
        /// sender's ShareItems has stored it; such a mark is kept until then.
        /// </summary>
        private bool TakeEarlyMark(int to, ShareItem item)
        {
            int at = earlyMarks.FindIndex(m => m.To == to && Same(m.Item, item));
            if (at >= 0)
                earlyMarks.RemoveAt(at);
            return at >= 0;
        }

        /// <summary>
        /// Share items carry the shared feed or story itself and the metadata the client fetches it again from;
        /// a story's metadata names the feed it is read from.
        /// </summary>
        internal List<ShareItem> SharedBy(Account me, List<int> users, List<int> feedIds, List<KeyValuePair<int, string>> feedItems)
        {
            List<ShareItem> items = new List<ShareItem>();
            foreach (int id in users)
                items.Add(new ShareUser { User = Public(UserById(id)) });
            foreach (int id in feedIds)
            {
                MelridexFeed feed = FeedOut(FeedById(id));
                items.Add(new ShareFeed { MelridexFeed = feed, FeedMetadata = new FeedMetadata(feed) });
            }
            foreach (KeyValuePair<int, string> pair in feedItems)
            {
                MelridexFeedItem found = Item(pair.Key, pair.Value);
                if (found == null)
                    continue;
                UserFeedItem item = ItemOut(null, found, true);
                FeedItemMetadata metadata = new FeedItemMetadata(item);
                metadata.FeedUri = item.ParentMelridexFeed.XmlUri.Uri;
                items.Add(new ShareFeedItem { MelridexFeedItem = item, FeedItemMetadata = metadata });
            }
            DateTime now = DateTime.UtcNow;
            foreach (ShareItem item in items)
            {
                item.SenderUserId = me.Id;
                item.SentDateTime = now;
            }
            return items;
        }

        internal BaseDocument MarkSharesReceived(Account me, SharesReceivedForm form)
        {
            foreach (ShareItem item in form.ShareItems)
            {
                List<Share> found = shares.Where(s => s.To == me.Id && !s.Received && Same(item, s.Item)).ToList();
                found.ForEach(s => s.Received = true);
                if (found.Count == 0)
                    earlyMarks.Add(new Share { To = me.Id, Item = item });
            }
            return new StatusDocument(true);
        }

        private static bool Same(ShareItem one, ShareItem other)
        {
            return one.SenderUserId == other.SenderUserId && Shared(one) == Shared(other);
        }

        /// <summary>
        /// What a share item hands on. The copies the notify channel sends carry a later SentDateTime than the stored
        /// share, so a received mark is matched by sender and by this.
        /// </summary>
        private static string Shared(ShareItem item)
        {
            if (item is ShareUser)
                return "user " + ((ShareUser)item).User.ID;
            if (item is ShareFeed)
                return "feed " + ((ShareFeed)item).FeedMetadata.FeedID;
            return "story " + ((ShareFeedItem)item).FeedItemMetadata.HashUri;
        }

        internal BaseDocument SharingHistory(Account me, ObjectForm form)
        {
            return new ShareHistoryDocument(shares.Where(s => s.To == me.Id && s.Item.SenderUserId == (int)form.O)
                .OrderByDescending(s => s.Seq).Select(s => s.Item).ToList());
        }

        #endregion

        #region Computed lists

        /// <summary>
        /// Other users sharing subscriptions or voted stories with me.
        /// </summary>
        private IEnumerable<Account> Similar(Account me)
        {
            HashSet<int> myFeeds = FeedIds(me.Id);
            HashSet<string> myVotes = Voted(me.Id);
            return accounts.Where(a => a != me && (FeedIds(a.Id).Overlaps(myFeeds) || Voted(a.Id).Overlaps(myVotes)));
        }

        internal BaseDocument UsersWithSimilarInterests(Account me, SimilarUsersForm form)
        {
            HashSet<int> myFeeds = FeedIds(me.Id);
            HashSet<string> myVotes = Voted(me.Id);
            return new UserSimilarityListDocument(Similar(me).Select(a => new UserSimilarityPair(form.Mode == SimilarUsersViewMode.ByVoting
                    ? Percent(Voted(a.Id).Count(myVotes.Contains), myVotes.Count) : Percent(FeedIds(a.Id).Count(myFeeds.Contains), myFeeds.Count), Public(a)))
                .OrderByDescending(p => p.similarity).ToList());
        }

        private static decimal Percent(int part, int whole)
        {
            return whole == 0 ? 0 : Math.Round(100m * part / whole);
        }

        internal BaseDocument FeedsUserMayBeInterestedIn(Account me, PeriodForm form)
        {
            HashSet<int> myFeeds = FeedIds(me.Id);
            HashSet<int> others = new HashSet<int>(Similar(me).Where(a => !a.Profile.KeepMyFeedsPrivate).Select(a => a.Id));
            return new FeedListDocument(subscriptions.Where(s => others.Contains(s.UserId) && !s.KeepPrivate && !myFeeds.Contains(s.FeedId) && s.Since >= form.Period.Start)
                .GroupBy(s => s.FeedId).OrderByDescending(g => g.Count()).Select(g => FeedOut(FeedById(g.Key))).ToList());
        }

        internal BaseDocument RecommendedFeedItems(Account me, RecommendedFeedItemsForm form)
        {
            HashSet<int> voters = new HashSet<int>(votes.Where(v => v.Hash == form.HashUri && v.Value > 0 && v.UserId != me.Id).Select(v => v.UserId));
            return new FeedItemListDocument(votes.Where(v => voters.Contains(v.UserId) && v.Value > 0 && v.Hash != form.HashUri && v.At >= form.Period.Start)
                .GroupBy(v => v.Hash).OrderByDescending(g => g.Count()).Select(g => Item(g.First().FeedId, g.Key)).Where(i => i != null)
                .Select(i => (MelridexFeedItem)ItemOut(me, i, true)).ToList());
        }

        internal BaseDocument FeedsFromHotFeedTags(TagsLanguagesForm form)
        {
            return new FeedListDocument(FeedTagPairs().Where(p => form.Tags.Any(w => Same(w, p.Value))).Select(p => p.Key)
                .GroupBy(id => id).OrderByDescending(g => g.Count()).Select(g => FeedOut(FeedById(g.Key))).ToList());
        }

        /// <summary>
        /// What is new for the caller since this session last asked the same: votes and ratings others gave on its
        /// feeds, the tags of its feeds when others changed them, friend requests and share items sent to it.
        /// </summary>
        internal BaseDocument Publish(Account me, Guid session, string methodName)
        {
            string key = session + methodName;
            long last;
            lastAsked.TryGetValue(key, out last);
            lastAsked[key] = seq;
            HashSet<int> myFeeds = FeedIds(me.Id);
            PublisherUpdate update = new PublisherUpdate();
            if (methodName == MethodNames.PUBLISHER_CheckUpdates)
            {
                update.Votes = votes.Where(v => v.Seq > last && v.UserId != me.Id && myFeeds.Contains(v.FeedId)).Select(v => v.Hash).Distinct()
                    .Select(h => new KeyValuePair<string, int>(h, ItemRating(h))).ToList();
                update.Ratings = subscriptions.Where(s => s.Seq > last && s.UserId != me.Id && myFeeds.Contains(s.FeedId)).Select(s => s.FeedId).Distinct()
                    .Select(id => new KeyValuePair<int, int>(id, FeedRating(id))).ToList();
            }
            else if (methodName == MethodNames.PUBLISHER_CheckTagsUpdates)
            {
                if (subscriptions.Any(s => s.Seq > last && s.UserId != me.Id && myFeeds.Contains(s.FeedId)))
                    update.FeedTags = myFeeds.SelectMany(id => FeedTags(id).Select(t => new PublisherFeedTag { FeedId = id, Tag = t.Tag, Votes = t.Votes })).ToList();
            }
            else if (methodName == MethodNames.PUBLISHER_CheckAuthRequests)
                update.AuthRequests = links.Where(l => l.To == me.Id && !l.Accepted && l.Seq > last).Select(l => new AuthRequest(FriendOf(me, l), l.Message)).ToList();
            else if (methodName == MethodNames.PUBLISHER_CheckShareItems)
                update.ShareItems = shares.Where(s => s.To == me.Id && !s.Received && s.Seq > last).Select(s => s.Item).ToList();
            else
                throw new Refusal(ErrorString.SYSTEM_METHOD_NOT_FOUND);
            return new PublisherUpdateDocument(update);
        }

        #endregion

        #region Helpers

        private Account UserById(int id)
        {
            Account a = accounts.FirstOrDefault(x => x.Id == id);
            if (a == null)
                throw new Refusal(ErrorString.USER_NOT_FOUND);
            return a;
        }

        private static User Public(Account a)
        {
            return new User(a.Profile);
        }

        private FeedRecord FeedById(int id)
        {
            FeedRecord f = feeds.FirstOrDefault(x => x.Id == id);
            if (f == null)
                throw new Refusal(ErrorString.FEED_NOT_FOUND);
            return f;
        }

        private MelridexFeedItem Item(int feedId, string hash)
        {
            MelridexFeedItem item = null;
            FeedRecord f = feeds.FirstOrDefault(x => x.Id == feedId);
            if (f != null && hash != null)
                f.Items.TryGetValue(hash, out item);
            return item;
        }

        private HashSet<int> FeedIds(int userId)
        {
            return new HashSet<int>(subscriptions.Where(s => s.UserId == userId).Select(s => s.FeedId));
        }

        private HashSet<string> Voted(int userId)
        {
            return new HashSet<string>(votes.Where(v => v.UserId == userId && v.Value > 0).Select(v => v.Hash));
        }

        private bool IsRead(Account me, string hash)
        {
            return marks.Any(m => m.UserId == me.Id && m.Hash == hash && m.Read);
        }

        private int FeedRating(int feedId)
        {
            List<int> ratings = subscriptions.Where(s => s.FeedId == feedId && s.Rating > 0).Select(s => s.Rating).ToList();
            return ratings.Count == 0 ? 0 : (int)Math.Round(ratings.Average());
        }

        private int ItemRating(string hash)
        {
            return votes.Where(v => v.Hash == hash).Sum(v => v.Value);
        }

        private List<TagVote> FeedTags(int feedId)
        {
            return Count(FeedTagPairs().Where(p => p.Key == feedId).Select(p => p.Value));
        }

        /// <summary>
        /// Each feed id with a tag of it: the tags its subscribers gave the feed and those users gave its stories.
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> FeedTagPairs()
        {
            return subscriptions.SelectMany(s => s.Tags.Select(t => new KeyValuePair<int, string>(s.FeedId, t)))
                .Concat(itemTags.SelectMany(x => x.Tags.Select(t => new KeyValuePair<int, string>(x.FeedId, t))));
        }

        private static List<TagVote> Count(IEnumerable<string> tags)
        {
            return tags.GroupBy(t => t.ToLowerInvariant()).OrderByDescending(g => g.Count()).Select(g => new TagVote(g.First(), g.Count())).ToList();
        }

        private MelridexFeed FeedOut(FeedRecord f)
        {
            MelridexFeed feed = new MelridexFeed(f.Data);
            feed.FeedID = f.Id;
            feed.GlobalRating = FeedRating(f.Id);
            feed.FeedTags = FeedTags(f.Id);
            return feed;
        }

        /// <summary>
        /// A story as <paramref name="me"/> sees it (read, vote, own tags; none when me is null).
        /// </summary>
        private UserFeedItem ItemOut(Account me, MelridexFeedItem i, bool withParent)
        {
            string hash = i.HashUri;
            UserFeedItem item = new UserFeedItem(i);
            item.FeedId = i.FeedId;
            item.GlobalRating = ItemRating(hash);
            item.FeedItemTags = Count(itemTags.Where(t => t.Hash == hash).SelectMany(t => t.Tags));
            if (me != null)
            {
                item.Read = IsRead(me, hash);
                item.Vote = votes.Where(v => v.UserId == me.Id && v.Hash == hash).Select(v => v.Value).FirstOrDefault();
                item.UserTags = itemTags.Where(t => t.UserId == me.Id && t.Hash == hash).Select(t => t.Tags).FirstOrDefault() ?? new List<string>();
            }
            if (withParent)
            {
                item.ParentMelridexFeed = FeedOut(FeedById(i.FeedId));
                item.ParentMelridexFeed.Items.Clear();
            }
            return item;
        }

        private static bool InPeriod(MelridexFeedItem item, Period period)
        {
            return (item.Published ?? item.Updated ?? DateTime.MaxValue) >= period.Start;
        }

        private static bool Same(string a, string b)
        {
            return !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
