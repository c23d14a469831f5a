/*
 * Queues the user's votes and read marks for feed items and sends them to the server in batches
 * through MarkService. The queues are static lists guarded by one lock. Each change is written at
 * once to an XML file in the user's profile folder under application data, and the constructor
 * loads those files back, so unsent changes survive a restart. Start creates a timer whose
 * callback empties the lists and their files, sends the copy, and puts back whichever category the
 * server did not accept. Stop saves both lists and disposes the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

using Melridex.Common;
using Melridex.Common.Document;
using Melridex.ClientLib.Services;

using log4net;

namespace Melridex.ClientLib
{
    public sealed class MarkingManager : IDisposable
    {
        /// <summary>
        /// The first send happens 30 * 1000 = 30000 ms after Start.
        /// </summary>
        private const int SEND_FIRST_START_SECONDS = 30;
        /// <summary>
        /// Later sends come every 1 * 60 * 1000 = 60000 ms.
        /// </summary>
        private const int SEND_INTERVAL_MINUTES = 1;

        private static readonly ILog Log4 = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Timer sendTimer;

        /// <summary>
        /// This is static, so the Running property of the single instance reads and writes shared
        /// state.
        /// </summary>
        private static bool running = false;

        public bool Running
        {
            get { return running; }
            set { running = value; }
        }

        /// <summary>
        /// Guards votes and marks; every method here that reads or changes them locks it, except
        /// the load methods, which run only from the constructor.
        /// </summary>
        private static readonly object padlock = new object();

        /// <summary>
        /// These hold changes the server has not yet accepted. AddVote and MarkAsRead keep at most
        /// one entry for each hashUri and feedId pair.
        /// </summary>
        private static List<UserFeedItemVote> votes = new List<UserFeedItemVote>();
        private static List<UserFeedItemMark> marks = new List<UserFeedItemMark>();

        public static List<UserFeedItemVote> Votes { get { return votes; } }
        public static List<UserFeedItemMark> Marks { get { return marks; } }

        private MarkService markService;

        public static readonly MarkingManager Instance = new MarkingManager();

        private MarkingManager()
        {
            markService = new MarkService();
            // Loading in the constructor puts last session's unsent items in the lists before
            // Start. It also means Client.Instance must be usable when Instance is first touched,
            // because the file paths come from it.
            loadStates();
        }

        public void Start()
        {
            Log4.Info("Starting send markings timer.");

            sendTimer = new Timer(sendToServer, null, SEND_FIRST_START_SECONDS * 1000, SEND_INTERVAL_MINUTES * 60 * 1000);

            running = true;

            Log4.Info("Send markings timer started");
        }

        public void Stop()
        {
            // The lists are saved before the timer goes away, so pending items remain on disk for
            // the next load.
            persistStates();
            
            Log4.Info("Stoping send markings timer");

            running = false;

            if (sendTimer != null) { sendTimer.Dispose(); sendTimer = null; }

            Log4.Info("Send markings timer stoped");
        }

        public void AddVote(string hashUri, int feedId, byte vote)
        {
            lock (padlock)
            {
                // Voting 1 and then 2 on the same item leaves one entry with Vote 2. A repeat of
                // the same value changes nothing, and an unseen item is added.
                UserFeedItemVote userVote = getVote(hashUri, feedId);

                if (userVote != null && userVote.Vote != vote)
                {
                    userVote.Vote = vote;
                }
                else if (userVote == null)
                {
                    votes.Add(new UserFeedItemVote(hashUri, feedId, vote));
                }
            }

            // The write happens after the lock is released and rewrites the whole votes file on
            // every call. persistVotesState takes the lock again while it reads the list.
            persistVotesState();
        }

        public void MarkAsRead(string hashUri, int feedId, bool read)
        {
            lock (padlock)
            {
                // Same update-or-add rule as AddVote, applied to the Read flag.
                UserFeedItemMark mark = getMark(hashUri, feedId);

                if (mark != null && mark.Read != read)
                {
                    mark.Read = read;
                }
                else if (mark == null)
                {
                    marks.Add(new UserFeedItemMark(hashUri, feedId, read));
                }
            }

            persistMarkAsState();
        }

        /// <summary>
        /// Linear search; callers hold padlock while it runs.
        /// </summary>
        private UserFeedItemMark getMark(string hashUri, int feedId)
        {
            foreach (UserFeedItemMark mark in marks)
            {
                if (mark.HashUri == hashUri && mark.FeedId == feedId)
                    return mark;
            }

            return null;
        }

        private UserFeedItemVote getVote(string hashUri, int feedId) 
        {
            foreach (UserFeedItemVote vote in votes)
            {
                if (vote.HashUri == hashUri && vote.FeedId == feedId)
                    return vote;
            }

            return null;
        }

        /// <summary>
        /// The whole send runs under padlock, so AddVote and MarkAsRead wait while the server call
        /// is in progress. Nothing is sent when both lists are empty.
        /// </summary>
        private void sendToServer(object state) 
        {
            List<UserFeedItemVote> backupVotes;
            List<UserFeedItemMark> backupMarks;
            List<UserFeedItemVote> votesToSend;
            List<UserFeedItemMark> marksToSend;

            lock (padlock)
            {
                if (votes.Count > 0 || marks.Count > 0)
                {
                    // These copies are what gets restored if the server rejects a category or the
                    // call throws.
                    backupVotes = new List<UserFeedItemVote>(votes);
                    backupMarks = new List<UserFeedItemMark>(marks);


                    try
                    {
                        votesToSend = new List<UserFeedItemVote>(backupVotes);
                        marksToSend = new List<UserFeedItemMark>(backupMarks);

                        votes.Clear();
                        marks.Clear();
                        // The lists and files are emptied before sending; a failure below writes
                        // the backups back. The nested lock in the persist methods does not
                        // deadlock, because Monitor locks are reentrant on the same thread.
                        persistStates();

                        MarkStatusDocument result = markService.Mark(votesToSend, marksToSend);

                        // Each category is restored on its own. If marks fail and votes succeed,
                        // only the marks return to the list and file.
                        if (!result.MarkAsReadSuccess)
                        {
                            marks = backupMarks;
                            persistMarkAsState();
                        }
                        if (!result.VotingSuccess)
                        {
                            votes = backupVotes;
                            persistVotesState();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including one from Mark, restores both lists and both
                        // files.
                        votes = backupVotes;
                        marks = backupMarks;
                        persistStates();

                        Log4.Error("Couldn't send markings to server.", ex);
                    }
                }
            }
        }

        private void persistStates()
        {
            persistVotesState();
            persistMarkAsState();
        }

        private void persistVotesState()
        {
            string persistFile = getPersistFile(MarkType.Votes);

            try
            {
                // The document is rebuilt from the list each time, and Save overwrites the file.
                // The result is a Votes root with one Vote element per entry, carrying HashUri,
                // FeedId and Vote attributes.
                XmlDocument xmlDocument = new XmlDocument();
                XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDocument.AppendChild(xmlDeclaration);

                XmlElement rootElement = xmlDocument.CreateElement("Votes");
                xmlDocument.AppendChild(rootElement);

                XmlElement votingElement = null;

                // The lock is held only while the list is copied into XML; the file write happens
                // after it is released.
                lock (padlock)
                {
                    foreach (UserFeedItemVote vote in votes)
                    {
                        votingElement = xmlDocument.CreateElement("Vote");
                        votingElement.SetAttribute("HashUri", vote.HashUri);
                        votingElement.SetAttribute("FeedId", vote.FeedId.ToString());
                        // The byte is written as decimal text, which byte.Parse in loadVotesState
                        // reads back.
                        votingElement.SetAttribute("Vote", vote.Vote.ToString());
                        rootElement.AppendChild(votingElement);
                    }
                }

                // If getPersistFile returned an empty string, Save throws and the general catch
                // logs it.
                xmlDocument.Save(persistFile);
            }
            catch (IOException ex)
            {
                Log4.Error("persistState IOException.", ex);
            }
            catch (Exception ex)
            {
                Log4.Error("persistState Exception.", ex);
            }
        }
        private void persistMarkAsState()
        {
            string persistFile = getPersistFile(MarkType.MarkAsReads);

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDocument.AppendChild(xmlDeclaration);

                XmlElement rootElement = xmlDocument.CreateElement("MarkItems");
                xmlDocument.AppendChild(rootElement);

                XmlElement markElement = null;

                lock (padlock)
                {
                    foreach (UserFeedItemMark mark in marks)
                    {
                        markElement = xmlDocument.CreateElement("MarkItem");
                        markElement.SetAttribute("HashUri", mark.HashUri);
                        markElement.SetAttribute("FeedId", mark.FeedId.ToString());
                        // bool.ToString gives "True" or "False", which bool.Parse in
                        // loadMarkAsState accepts.
                        markElement.SetAttribute("Read", mark.Read.ToString());
                        rootElement.AppendChild(markElement);
                    }
                }

                xmlDocument.Save(persistFile);
            }
            catch (IOException ex)
            {
                Log4.Error("persistState IOException.", ex);
            }
            catch (Exception ex)
            {
                Log4.Error("persistState Exception.", ex);
            }
        }

        private void loadStates()
        {
            loadVotesState();
            loadMarkAsState();
        }

        private void loadVotesState()
        {
            XmlDocument doc = new XmlDocument();
            string persistFile = getPersistFile(MarkType.Votes);

            try
            {
                // With no file, for example on first run, the list stays as it is.
                if (File.Exists(persistFile))
                {
                    doc.Load(persistFile);

                    XmlElement rootElement = doc.DocumentElement;
                    string hashUri; byte vote; int feedId;

                    foreach (XmlNode xmlNode in rootElement.ChildNodes)
                    {
                        // Matching is case-insensitive, and child nodes with any other name are
                        // skipped.
                        if (string.Compare(xmlNode.Name, "Vote", true) == 0)
                        {
                            // A missing attribute gives a NullReferenceException and bad text
                            // gives a FormatException. Either one is logged, and the entries read
                            // before it stay in the list while the rest are skipped.
                            hashUri = xmlNode.Attributes["HashUri"].InnerText;
                            vote = byte.Parse(xmlNode.Attributes["Vote"].InnerText);
                            feedId = int.Parse(xmlNode.Attributes["FeedId"].InnerText);

                            votes.Add(new UserFeedItemVote(hashUri, feedId, vote));
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                Log4.Error("loadState IOException.", ex);
            }
            catch (Exception ex)
            {
                Log4.Error("loadState Exception.", ex);
            }
        }
        private void loadMarkAsState()
        {
            XmlDocument doc = new XmlDocument();
            string persistFile = getPersistFile(MarkType.MarkAsReads);

            try
            {
                if (File.Exists(persistFile))
                {
                    doc.Load(persistFile);

                    XmlElement rootElement = doc.DocumentElement;
                    string hashUri; int feedId; bool read;

                    foreach (XmlNode xmlNode in rootElement.ChildNodes)
                    {
                        if (string.Compare(xmlNode.Name, "MarkItem", true) == 0)
                        {
                            hashUri = xmlNode.Attributes["HashUri"].InnerText;
                            feedId = int.Parse(xmlNode.Attributes["FeedId"].InnerText);
                            // Same partial-load behaviour as loadVotesState if an attribute is
                            // missing or malformed.
                            read = bool.Parse(xmlNode.Attributes["Read"].InnerText);

                            marks.Add(new UserFeedItemMark(hashUri, feedId, read));
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                Log4.Error("loadState IOException.", ex);
            }
            catch (Exception ex)
            {
                Log4.Error("loadState Exception.", ex);
            }
        }

        private enum MarkType { Votes, MarkAsReads };
        private string getPersistFile(MarkType markType)
        {
            string persistFile = string.Empty;

            // The path has the form application data folder, then Melridex, then the folder name
            // Client gives for the current user profile.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melridex");
            path = Path.Combine(path, Client.Instance.GetValidPathNameForUserProfile());
            try
            {
                // The folder is created on demand, so the first save for a profile does not fail
                // on a missing directory.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                if (markType == MarkType.Votes)
                {
                    persistFile = Path.Combine(path, "VotingState.xml");
                }
                else if (markType == MarkType.MarkAsReads)
                {
                    persistFile = Path.Combine(path, "MarkAsReadState.xml");
                }
            }
            catch (IOException ex)
            {
                Log4.Error("initPersistFile IOException.", ex);
            }
            catch (Exception ex)
            {
                Log4.Error("initPersistFile Exception.", ex);
            }

            // An empty string is returned when creating the folder fails. The persist methods then
            // fail and log, and the load methods find no file.
            return persistFile;
        }

        public void Dispose()
        {
            // Only the reference is cleared; disposing the timer happens in Stop.
            sendTimer = null;
        }
    }
}
