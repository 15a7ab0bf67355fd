/*
 * One day-count option for the lifecycle lists. The constructor parses the string into Value, and
 * setting Value fills Name from the S3Strings.AfterP1Days format and ValueString from the number.
 * For example, "30" gives Value 30, a Name formatted with 30, and ValueString "30".
 */
using ch.iterate.mountainduck.windows.i18n;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3OptionViewModel : NotifyBase<S3OptionViewModel>
    {
        private string name;
        private int value;
        private string valueString;

        public string Name
        {
            get { return name; }
            set
            {
                RaiseSetIfChanged(ref name, value);
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                // Name and ValueString are derived only when Value actually changes.
                if (!RaiseSetIfChanged(ref this.value, value)) return;

                Name = string.Format(S3Strings.AfterP1Days, value);
                ValueString = value.ToString();
            }
        }

        public string ValueString
        {
            get { return valueString; }
            set
            {
                RaiseSetIfChanged(ref valueString, value);
            }
        }

        public S3OptionViewModel(string value)
        {
            // int.Parse throws a FormatException for a preference entry that is not an integer.
            Value = int.Parse(value);
        }
    }
}
