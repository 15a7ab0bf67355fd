// Stand-in for org.apache.log4j: named loggers over System.Diagnostics.Trace. A logger without its
// own level takes the root logger's, and only messages at or above that level are written.
using System.Collections.Generic;
using System.Diagnostics;

namespace org.apache.log4j
{
    public sealed class Level
    {
        public static readonly Level ALL = new Level("ALL", 0);
        public static readonly Level DEBUG = new Level("DEBUG", 10000);
        public static readonly Level INFO = new Level("INFO", 20000);
        public static readonly Level WARN = new Level("WARN", 30000);
        public static readonly Level ERROR = new Level("ERROR", 40000);
        public static readonly Level FATAL = new Level("FATAL", 50000);
        public static readonly Level OFF = new Level("OFF", int.MaxValue);

        private readonly string name;

        private Level(string name, int value)
        {
            this.name = name;
            Value = value;
        }

        internal int Value { get; }

        public override string ToString() => name;
    }

    public class Logger
    {
        private static readonly Dictionary<string, Logger> Loggers = new Dictionary<string, Logger>();
        /// <summary>
        /// The root starts at WARN in this stub, unlike log4j's root logger, which starts at DEBUG.
        /// </summary>
        private static readonly Logger Root = new Logger("root") {level = Level.WARN};

        private readonly string name;
        private Level level;

        private Logger(string name)
        {
            this.name = name;
        }

        public static Logger getLogger(string name)
        {
            lock (Loggers)
            {
                if (!Loggers.TryGetValue(name, out var logger))
                {
                    Loggers[name] = logger = new Logger(name);
                }
                return logger;
            }
        }

        public static Logger getRootLogger() => Root;

        public Level getLevel() => level;

        public void setLevel(Level level) => this.level = level;

        /// <summary>
        /// A logger without its own level falls back to the root's alone, unlike log4j, which uses
        /// the nearest dotted ancestor's, so a level set on "a.b" here does not reach "a.b.c".
        /// </summary>
        private Level EffectiveLevel => level ?? Root.level ?? Level.DEBUG;

        public bool isEnabledFor(Level l) => l.Value >= EffectiveLevel.Value;

        public bool isDebugEnabled() => isEnabledFor(Level.DEBUG);

        public void debug(object message) => Write(Level.DEBUG, message, null);

        public void debug(object message, System.Exception e) => Write(Level.DEBUG, message, e);

        public void info(object message) => Write(Level.INFO, message, null);

        public void warn(object message) => Write(Level.WARN, message, null);

        public void warn(object message, System.Exception e) => Write(Level.WARN, message, e);

        public void error(object message) => Write(Level.ERROR, message, null);

        public void error(object message, System.Exception e) => Write(Level.ERROR, message, e);

        private void Write(Level l, object message, System.Exception e)
        {
            if (!isEnabledFor(l))
            {
                return;
            }
            Trace.WriteLine(e == null ? $"{l} [{name}] {message}" : $"{l} [{name}] {message} {e}");
        }
    }

    public static class LogManager
    {
        public static Logger getLogger(string name) => Logger.getLogger(name);
    }
}
