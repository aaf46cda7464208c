/*
 * Guards one file on disk for exclusive use and reacts when it changes. A FileSystemWatcher on
 * that file's last-write time restarts a one-shot 500 ms timer on every change, so a burst of
 * writes leads to a single read, and also raises OnFileChangeEvent at once. When the timer fires,
 * the callback tries to open the file with FileShare.None and passes the held stream to
 * OnFileReadEvent, trying again 500 ms later if the file is busy. While the lock is held, watcher
 * events are off, so writes made through the held stream do not start a read; Unlock closes the
 * stream and turns watching back on. The lock state in fs and bIsLocked is shared with the timer's
 * pool thread and guarded by the instance monitor.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MultiLayoutTool
{
	class FileLock
	{
        internal void Dispose()
        {
            // Stops any pending delayed read before releasing the lock, and marks the lock
            // disposed, so a callback already running neither relocks nor reschedules.
            readTimer.Change(Timeout.Infinite, Timeout.Infinite);
            lock (this)
            {
                bIsDisposed = true;
                Unlock();
            }
            // Done after Unlock because Unlock turns watcher events back on.
            if (fsw != null)
            {
                fsw.EnableRaisingEvents = false;
                fsw.Dispose();
            }
        }

        public class fileChangeEventArgs : EventArgs
        {
            private string _text;

            public fileChangeEventArgs(string t)
            {
                _text = t;
            }

            public string Text
            {
                get { return _text; }
            }
        }
        public class fileReadEventArgs : EventArgs
        {
            private System.IO.FileStream _fs;

            public fileReadEventArgs(System.IO.FileStream fs)
            {
                _fs = fs;
            }

            public System.IO.FileStream FS
            {
                get { return _fs; }
            }
        }
        public delegate void fileChangeEvent(object sender, fileChangeEventArgs ev);
        public delegate void fileReadEvent(object sender, fileReadEventArgs ev);

        private string filePath;
        private string fileName;
        private string fullFileName;

        private System.IO.FileAccess fileAccessType = System.IO.FileAccess.ReadWrite;
        public string FilePath
        {
            get { return filePath; }
        }
        public string FileName
        {
            get { return fileName; }
        }
        public System.IO.FileAccess FileAccessType
        {
            get { return fileAccessType; }
            set{ fileAccessType = value;}
        }
        private System.Threading.Timer readTimer;
        private System.IO.FileSystemWatcher fsw;


        public FileLock(string path, string name)
        {
            fileName = name;
            filePath = path;
            // Joins with a backslash, so path must not already end in one.
            fullFileName = filePath + "\\" + fileName;
            readTimer = new Timer(new TimerCallback(ReadTimerCallback));

            // Filtering on the file name limits events to this one file in the directory.
            fsw = new FileSystemWatcher(filePath, fileName);
            fsw.Changed += new FileSystemEventHandler(fsw_Changed);
            fsw.NotifyFilter = NotifyFilters.LastWrite;
            fsw.EnableRaisingEvents = true;
            Logger.Write("new FileLock() for " + filePath + "\\" + fileName);
        }


        void fsw_Changed(object sender, FileSystemEventArgs e)
        {
             Logger.Write("File event: " + e.Name+ " " + e.ChangeType);
             // Resetting the due time on each event pushes the read back until the file has been
             // quiet for readTimeDelay.
             readTimer.Change(readTimeDelay, Timeout.Infinite);
            
             if (OnFileChangeEvent != null)
             {
                 OnFileChangeEvent(this, new fileChangeEventArgs("changed"));
             }
        }

        /// <summary>
        /// Milliseconds from the last change event to the read attempt, and between read retries
        /// while the file is busy.
        /// </summary>
        const int readTimeDelay = 500;
        bool bIsLocked = false;
        bool bIsDisposed = false;
        /// <summary>
        /// The open exclusive stream while bIsLocked is true, otherwise null.
        /// </summary>
        System.IO.FileStream fs;

        /// <summary>
        /// Makes up to 8 attempts with 250 ms between them, so a busy file is given up after about
        /// 1.75 s and null is returned. If this instance already holds the lock, the first attempt
        /// returns the existing stream.
        /// </summary>
        public System.IO.FileStream Lock()
        {
            for (int i = 0; i < 8; i++)
            {
                if (i != 0)
                {
                    Thread.Sleep(250);
                }
                LockNoRetry();
                if (fs != null)
                {
                    break;
                }
            }
            return fs;
        }

        // Synchronized, as are Unlock and the delayed read's check, since the timer callback
        // runs on a pool thread.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public System.IO.FileStream LockNoRetry()
        {
             if (!bIsLocked)
             {
                fs = null;
                try
                {
                    // OpenOrCreate creates an empty file if none exists. FileShare.None makes the
                    // open fail with an exception while any other handle is open on the file, and
                    // that failure is how a busy file is detected.
                    fs = new FileStream(fullFileName, FileMode.OpenOrCreate, fileAccessType, FileShare.None);
                    bIsLocked = true;
                    fsw.EnableRaisingEvents = false;

                    // Lock acquired
                    Logger.Write("LockNoRetry() locked, disable events " + fileName);
                }
                catch (Exception e)
                {
                    // On failure fs stays null and bIsLocked stays false, so callers see null and
                    // can retry.
                    Logger.Write("Lock error: " + e.Message);
                    if (e.InnerException != null)
                    {
                        Logger.Write(e.InnerException.Message);
                    }
                }
            }
             return fs;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Unlock ()
        {
            // Calling this without holding the lock, or calling it twice, does nothing.
            if (bIsLocked && fs != null)
            {
                fs.Close();
                fs.Dispose();
                fs = null;
                bIsLocked = false;
             if (fsw != null)
             {
                 // Watching is resumed only after the stream is closed, so this instance's own
                 // writes are never reported as changes.
                 fsw.EnableRaisingEvents = true;
             }
                //Log event
                Logger.Write("Unlock() unlocked, enable events " + fileName);
            }
        }

        void ReadTimerCallback(object stateInfo)
        {
            // Disarms the timer. It is armed again below only if the lock could not be taken.
            readTimer.Change(Timeout.Infinite, Timeout.Infinite);
            
            if (OnFileReadEvent != null)
            {
                // The stream is passed to the handler still locked; the handler must call Unlock
                // or the file stays held and watching stays off. A lock the owner holds is not
                // handed over: the file counts as busy. Nor is the handler's: the owner's Lock
                // waits until the handler is done.
                System.IO.FileStream held = null;
                lock (this)
                {
                    if (!bIsLocked && !bIsDisposed)
                    {
                        held = LockNoRetry();
                    }
                    if (held != null)
                    {
                        OnFileReadEvent(this, new fileReadEventArgs(held));
                    }
                }
                // A busy file is retried every readTimeDelay until the lock is taken or the object
                // is disposed. With no read handler, nothing is retried.
                if (held == null && !bIsDisposed)
                {
                    readTimer.Change(readTimeDelay, Timeout.Infinite);
                }
            }
        }

        public event fileChangeEvent OnFileChangeEvent;
        public event fileReadEvent OnFileReadEvent;
	}
}
