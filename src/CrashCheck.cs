/*
 * Detects whether the previous session ended without a clean shutdown by using a marker file for
 * each user account. Creating the singleton queues background work that reports and deletes any
 * leftover marker, then writes a fresh timestamp. ShutDown deletes the marker, so only a session
 * that never reached ShutDown leaves one for the next launch to find. File errors are logged and
 * swallowed.
 */
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.RemoteConfigSystem;
using L2.Messaging.RemoteLogging;
using System;
using System.IO;
using System.Threading;

namespace L2.CommonControls
{
    public class CrashCheck
    {
        /// <summary>
        /// Static, but set only by the constructor, which runs once through Instance;
        /// CanOpenCrashCheckFile reads it directly.
        /// </summary>
        private static string _crashCheckFileName;

        public static CrashCheck Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only while no instance exists, and the
                // second check stops two racing threads from each constructing one.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new CrashCheck();
                        }
                    }
                }
                return _instance;
            }
        }

        private CrashCheck()
        {
            _crashCheckFileName = ".\\Config\\" + RemoteConfigService.Instance.GetUserAccount() + "\\CrashCheck.txt";
            // The file checks run on the thread pool, so Instance returns before the marker is
            // read or rewritten.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                bool opened = CanOpenCrashCheckFile(out string crashContents); //did this session crash the last one?
                if (opened)
                {
                    RemoteLogger.Instance.LogPerformance(RemoteConfigService.Instance.GetUserAccount(), crashContents, "L2CrashCheck"); //wasn't deleted from last launch, Post the crash event
                    DeleteCrashCheckFile(_crashCheckFileName);
                }
                CreateCrashFile(_crashCheckFileName);            
            });
        }

        private static void CreateCrashFile(string crashCheckFileName)
        {
            try
            {
                File.WriteAllText(crashCheckFileName, DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
            }
            catch (Exception ex)
            {
                Logger.LogError("Error creating crash check file " + ex.Message);
            }
        }

        public static void DeleteCrashCheckFile(string crashCheckFileName)
        {
            try
            {
                if (File.Exists(crashCheckFileName))
                    File.Delete(crashCheckFileName);
            }
            catch (Exception ex)
            {
                Logger.LogError("Error deleting crash check file " + ex.Message);
            }
        }

        private static bool CanOpenCrashCheckFile(out string crashContents)
        {
            try
            {
                if (File.Exists(_crashCheckFileName))
                {
                    crashContents = File.ReadAllText(_crashCheckFileName);                   
                    // An empty or whitespace-only file counts as no crash, so nothing is reported.
                    return !string.IsNullOrWhiteSpace(crashContents);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Error opening crash check file " + ex.Message);
            }
            crashContents = null;
            return false;
        }

        public void ShutDown()
        {
            DeleteCrashCheckFile(_crashCheckFileName);
        }

        private static CrashCheck _instance;
        private static object _instanceLock = new object();
    }
}
