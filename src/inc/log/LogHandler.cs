/*
 * Keeps log entries in memory and mirrors them to a semicolon-separated CSV file named after the
 * time the handler was created. addLog stores each entry, raises the static LogEntityAddEvent and
 * marks the log as changed. A timer calls save every second, and save rewrites the file only after
 * such a change. deleteOldLogFiles removes expired CSV files in the same directory on its own
 * thread.
 */
using CsvHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Timers;
using System.Globalization;

namespace ZalvoBex.inc.log
{
    public class LogHandler
    {      
        /// <summary>
        /// Static, so it is shared by all handlers; creating a second handler replaces the timer
        /// reference held for the first.
        /// </summary>
        private static System.Timers.Timer saveTimer;
        private List<LogEntity> logs;
        private readonly string file;
        private string path;
        private bool newLog = false;

        public static event System.EventHandler LogEntityAddEvent;

        public LogHandler(string directory)
        {
            logs = new List<LogEntity>();
            path = directory;
            // Slashes, dots, colons and spaces in the current local time string become dashes,
            // which gives a file-safe name. deleteOldLogFiles can read this name back only when it
            // matches dd-MM-yyyy-HH-mm-ss.
            this.file = DateTime.Now.ToString().Replace("/", "-").Replace(".", "-").Replace(":", "-").Replace(" ","-") + ".csv";
            

            saveTimer = new System.Timers.Timer(1000); // save every second
            saveTimer.Elapsed += new ElapsedEventHandler(onTime2SaveEvent);
            saveTimer.Enabled = true;
        }

        ~LogHandler()
        {
            
            saveTimer.Enabled = false;
            _addLog(Log.LogType.INFO, "Disable Plugin");
            this.save();
        }

        private void onTime2SaveEvent(object sender, ElapsedEventArgs eargs)
        {
            this.save();
        }

        public void save()
        {
            // Skips the write when nothing was added since the last save, so the per-second timer
            // does no file work while idle.
            if(newLog)
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                try
                {
                    // The StreamWriter overwrites the file, so each save writes the header and the
                    // complete in-memory list again instead of appending.
                    using (var writer = new StreamWriter(Path.Combine(path, file)))
                    {
                        var csv = new CsvWriter(writer);
                        csv.Configuration.Delimiter = ";";
                        csv.WriteHeader<LogEntity>();
                        // addLog takes the same lock, so no entry is added while the rows are
                        // written, and one added afterwards sets newLog again.
                        lock (logs)
                        {
                            foreach (var le in getLogs())
                            {
                                if (le != null)
                                {
                                    csv.NextRecord();
                                    csv.WriteField(le.TimeStamp);
                                    csv.WriteField(le.Level);
                                    csv.WriteField(le.Object);
                                    csv.WriteField(le.Message);
                                }
                            }
                            // The last row stays in the writer's buffer until it is flushed.
                            csv.Flush();
                            // Reset only after all rows were written; an exception leaves it set, so
                            // the next timer tick retries the write.
                            this.newLog = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The failure goes straight into the list and the event instead of through
                    // addLog, so it is shown but does not by itself mark the log as changed.
                    LogEntity le = new LogEntity();
                    le.Level = Log.LogType.ERROR.ToString();
                    le.Object = "Log";
                    le.TimeStamp = DateTime.Now.ToString();
                    le.Message = e.Message + "\n" + Path.Combine(path, file);

                    lock (logs)
                        logs.Add(le);
                    triggerLogEntityAddEvent(le);
                }
            }
        }

        public List<LogEntity> getLogs()
        {
            return this.logs;
        }

        internal void addLog(LogEntity le)
        {
            lock (logs)
            {
                this.logs.Add(le);
                triggerLogEntityAddEvent(le);
                this.newLog = true;
            }
        }

        private void _addLog(Log.LogType type, string message)
        {
            LogEntity le = new LogEntity();
            le.Level = type.ToString();
            le.Message = message;
            le.Object = "LogHandler";
            le.TimeStamp = DateTime.Now.ToString();

            this.addLog(le);
        }

        private void triggerLogEntityAddEvent(LogEntity le)
        {
            LogEntityAddEvent?.Invoke(le, new System.EventArgs());
        }

        public void deleteOldLogFiles()
        {
            // Runs on a separate thread so the directory scan and deletions do not block the
            // caller; each finding is reported through _addLog, which also triggers the next save.
            Thread th = new Thread(() =>
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (!di.Exists)
                {
                    this._addLog(Log.LogType.INFO, "Create Log directory");
                    di.Create();
                }

                FileInfo[] files = di.GetFiles("*.csv");

                foreach (FileInfo fi in files)
                {
                    try
                    {

                        // Names that do not match the pattern throw here and end in the warning
                        // below, so such files are kept.
                        DateTime date = DateTime.ParseExact(fi.Name.Replace(".csv", ""), "dd-MM-yyyy-HH-mm-ss", CultureInfo.InvariantCulture);

                        // A file expires when its time plus log_remove_after_days*24 hours lies
                        // before now. With 7 days, a file named 169 hours ago compares as -1 and
                        // is deleted, while one named 100 hours ago is kept.
                        int diff = DateTime.Compare(date.AddHours(ZalvoBex.Settings.log_remove_after_days * 24), DateTime.Now);
                        if (diff == -1)
                        {
                            this._addLog(Log.LogType.INFO, "Delete expired log file: " + fi.Name);
                            fi.Delete();
                        }


                    }
                    catch (Exception e)
                    {
                        this._addLog(Log.LogType.WARNING, "Cannot delete log \nfile: " + fi.Name + "\nerror: " + e.Message);
                    }
                }
            });
            th.Start();
        }
    }
}
