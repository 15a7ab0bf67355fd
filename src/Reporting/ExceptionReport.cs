/*
 * Wraps a StringBuilder holding report text and compares reports by that text, so reports with
 * equal content are equal and hash alike.
 */
using System;
using System.Text;

namespace ch.iterate.mountainduck.windows.Reporting
{
    public class ExceptionReport
    {
        private readonly StringBuilder _reportString;

        public ExceptionReport(StringBuilder stringBuilder)
        {
            // The builder is kept by reference, so later appends by the caller change ToString,
            // Equals and GetHashCode. A report mutated while stored in a hash set can no longer be
            // found.
            _reportString = stringBuilder;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ExceptionReport);
        }

        public override int GetHashCode()
        {
            return _reportString.ToString().GetHashCode();
        }

        public override string ToString()
        {
            return _reportString.ToString();
        }

        private bool Equals(ExceptionReport obj)
        {
            if (obj == null)
            {
                return false;
            }
            return Object.Equals(obj._reportString.ToString(), _reportString.ToString());
        }
    }

    internal class ExceptionReportGeneratorException : Exception
    {
        public ExceptionReportGeneratorException(string message) :
            base(message)
        { }
    }
}
