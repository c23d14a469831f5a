/*
 * Loads and saves one PersistState object for the current user profile with
 * DataContractSerializer. The file is PersistState.bin in the same per-profile application data
 * folder that MarkingManager uses. Both methods log failures instead of throwing, so LoadState
 * returns null when the file is missing or unreadable, and a failed SaveState leaves no sign to
 * the caller beyond the log.
 */
using System;
using System.IO;

using System.Reflection;
using log4net;

using System.Runtime.Serialization;

using Melridex.ClientLib.Common;

namespace Melridex.ClientLib
{
    public sealed class StateMaintainer
    {
        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static readonly StateMaintainer Instance = new StateMaintainer();

        private StateMaintainer() { }

        /// <summary>
        /// Load the persisted state from the data file.
        /// </summary>
        public PersistState LoadState()
        {
            PersistState state = null;

            try
            {
                // FileMode.Open throws when the file does not exist yet. The outer catch logs
                // that, and null is returned, so callers must handle a null state.
                Stream stream = new FileStream(getPersistFile(), FileMode.Open);
                try
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(PersistState));

                    state = (PersistState)serializer.ReadObject(stream);
                }
                catch (Exception ex) { throw ex; }
                finally
                {
                    // The stream is closed whether deserializing succeeded or threw.
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Log4.Error("Failed to load state.", ex);
            }

            return state;
        }

        public void SaveState(PersistState state)
        {
            try
            {
                // FileMode.Create truncates any existing file before the new state is written.
                Stream stream = new FileStream(getPersistFile(), FileMode.Create);
                try
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(PersistState));

                    serializer.WriteObject(stream, state);
                }
                catch (Exception ex) { throw ex; }
                finally 
                {
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Log4.Error("Failed to save state.", ex);
            }
        }

        /// <summary>
        /// An empty string is returned if the folder cannot be created. The FileStream constructor
        /// then throws, and the caller's catch logs it.
        /// </summary>
        private string getPersistFile()
        {
            string persistFile = string.Empty;

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melridex");
            path = Path.Combine(path, Client.Instance.GetValidPathNameForUserProfile());

            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                persistFile = Path.Combine(path, "PersistState.bin");
            }
            catch (IOException ex)
            {
                Log4.Error("initPersistFile IOException.", ex);
            }
            catch (Exception ex)
            {
                Log4.Error("initPersistFile Exception.", ex);
            }

            return persistFile;
        }
    }
}
