/*
 * Represents one editable metadata header row owned by a MetadataViewModel. Changing Name or Value
 * updates the owner's JavaMetadata map and writes it back at once, while the constructor sets the
 * fields directly so creating an entry writes nothing.
 */
using System.Collections.Generic;
using System.Windows;
using ch.iterate.mountainduck.windows.Interop;

namespace ch.iterate.mountainduck.windows.ViewModels.Info
{
    public class MetadataEntry : NotifyBase<MetadataEntry>
    {
        private string name;
        private string value;

        public string Name
        {
            get => name;
            set
            {
                // The old key is saved before RaiseSetIfChanged overwrites the field, so the old
                // entry can be removed and the current value re-added under the new name.
                var key = name;

                if (this.RaiseSetIfChanged(ref name, value))
                {
                    this.Metadata.JavaMetadata.Remove(key);
                    this.Metadata.JavaMetadata.Add(value, this.Value);
                    this.Metadata.Write();
                }
            }
        }

        protected MetadataViewModel Metadata { get; }

        public string Value
        {
            get => value;
            set
            {
                if (this.RaiseSetIfChanged(ref this.value, value))
                {
                    this.Metadata.JavaMetadata.Add(this.Name, value);
                    this.Metadata.Write();
                }
            }
        }

        public MetadataEntry(MetadataViewModel metadata, string name, string value)
        {
            this.Metadata = metadata;
            this.name = name;
            this.value = value;
        }
    }
}
