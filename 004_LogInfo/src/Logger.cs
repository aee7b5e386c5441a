/*
 * Formats timestamped, level-tagged log lines and writes them out. Each public level method passes
 * its fixed tag to one virtual formatter, which appends the line to a file and returns it. A
 * subclass overrides that formatter to collect lines in memory instead.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace LogInfo
{
    public class Logger
    {
        public string filePath { get; set ; }

        public Logger(string filePath)
        {
            this.filePath = filePath;
        }
 
        public string Debug(string val)
        {
            return addLine("[DEBUG]", val);
        }

        public string Log(string val)
        {
            return addLine("[LOG]", val);
        }
    
        public string Warn(string val)
        {
            return addLine("[WARN]", val);
        }
    
        public string Err(string val)
        { 
            return addLine("[ERR]", val);
        }

        protected virtual string addLine(string prefix, string line)
        {
            // Ending each entry with the platform newline keeps consecutive appends one entry per
            // line.
            string value = $"{DateTime.Now.ToString()} {prefix} {line}{Environment.NewLine}";
            // AppendAllText creates the file when missing and otherwise appends.
            File.AppendAllText(filePath, value);
            return value;
        }
    }

    public class StringLogger : Logger
    {
        public string log
        {
            get
            {
                // Returns every line appended so far as one string.
                return sb.ToString();
            }
        }

        System.Text.StringBuilder sb { get; set ; }

        /// <summary>
        /// The empty path is never used, because the override below writes only to the buffer.
        /// </summary>
        public StringLogger() : base("")
        {
            sb = new System.Text.StringBuilder();
        }

        protected override string addLine(string prefix, string line)
        {
            string value = $"{DateTime.Now.ToString()} {prefix} {line}{Environment.NewLine}";
            sb.Append(value);
            return value;
        }
    }
}
