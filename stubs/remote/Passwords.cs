// Stand-in for the storage library's passphrase strength estimate
// (ch.cyberduck.core.PasswordStrengthValidator) and the upload target of a browser selection
// (ch.cyberduck.ui.browser.UploadTargetFinder).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.cyberduck.core
{
    /// <summary>
    /// Rates a passphrase by its estimated entropy: its length times the bits per character of
    /// the character classes it uses, less for repeated characters and runs.
    /// </summary>
    public class PasswordStrengthValidator
    {
        public PasswordStrengthValidator()
        {
        }

        public Strength getScore(string password)
        {
            var bits = Entropy(password);
            if (bits < 28)
            {
                return Strength.veryweak;
            }
            if (bits < 36)
            {
                return Strength.weak;
            }
            if (bits < 60)
            {
                return Strength.fair;
            }
            return bits < 100 ? Strength.strong : Strength.verystrong;
        }

        /// <summary>
        /// Estimated bits of entropy: each character adds log2 of the pool its classes span, a
        /// character repeating the previous one or continuing a run (abc, 321) adds a quarter.
        /// </summary>
        public static double Entropy(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return 0;
            }
            var pool = 0;
            if (password.Any(char.IsLower))
            {
                pool += 26;
            }
            if (password.Any(char.IsUpper))
            {
                pool += 26;
            }
            if (password.Any(char.IsDigit))
            {
                pool += 10;
            }
            if (password.Any(c => c < 128 && !char.IsLetterOrDigit(c)))
            {
                pool += 33;
            }
            if (password.Any(c => c >= 128))
            {
                pool += 100;
            }
            var perCharacter = Math.Log(Math.Max(pool, 2), 2);
            var bits = 0.0;
            for (var i = 0; i < password.Length; i++)
            {
                var predictable = i > 0 && (password[i] == password[i - 1] || Math.Abs(password[i] - password[i - 1]) == 1);
                bits += predictable ? perCharacter / 4 : perCharacter;
            }
            var distinct = new HashSet<char>(password).Count;
            if (distinct == 1)
            {
                bits = perCharacter;
            }
            return bits;
        }

        public sealed class Strength : global::java.lang.Enum<Strength>
        {
            public static readonly Strength veryweak = new Strength("veryweak", 0);
            public static readonly Strength weak = new Strength("weak", 1);
            public static readonly Strength fair = new Strength("fair", 2);
            public static readonly Strength strong = new Strength("strong", 3);
            public static readonly Strength verystrong = new Strength("verystrong", 4);

            private readonly int score;

            private Strength(string identifier, int score) : base(identifier)
            {
                this.score = score;
            }

            /// <summary>
            /// 0 (very weak) to 4 (very strong).
            /// </summary>
            public int getScore() => score;
        }
    }
}

namespace ch.cyberduck.ui.browser
{
    using ch.cyberduck.core;

    /// <summary>
    /// The folder files dropped on a selection go to: the selected folder, the folder of a
    /// selected file, or the working folder when nothing is selected.
    /// </summary>
    public class UploadTargetFinder
    {
        private readonly Path workdir;

        public UploadTargetFinder(Path workdir)
        {
            this.workdir = workdir;
        }

        public Path find(Path selected)
        {
            if (selected == null)
            {
                return workdir;
            }
            return selected.isDirectory() ? selected : selected.getParent();
        }
    }
}
