/*
 * Fills read-only display fields for a distribution: the origin URL, the CDN URL, and the CNAMEs
 * with their URL. Each URL is found by type in the list the CDN feature builds for the current
 * path. A result equal to DescriptiveUrl.EMPTY means none exists, and the matching link is
 * disabled and shows None. The setters raise no notifications; the base Distribution setter
 * notifies all properties after this hook returns.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.cdn;
using System;
using System.Linq;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN {
    public class CDNOriginViewModel : CDNViewModel {
        public string CName { get; private set; }

        public string CNameUrl { get; private set; }

        public bool CNameUrlEnabled { get; private set; }

        public string CNameUrlTooltip { get; private set; }

        public string Origin { get; private set; }

        public string Url { get; private set; }

        public bool UrlEnabled { get; private set; }

        public string UrlTooltip { get; private set; }

        public CDNOriginViewModel(CDNInfoViewModel cdn)
            : base(cdn) {
        }

        protected override void OnDistributionChanged(Distribution value) {
            // Updated origin
            var originurl = this.CDN.Feature.toUrl(this.Path).find(DescriptiveUrl.Type.origin);
            // When no origin URL exists, Origin keeps its previous value rather than being
            // cleared.
            if(!Equals(originurl, DescriptiveUrl.EMPTY)) {
                this.Origin = originurl.getUrl();
            }
            // Updated CDN url
            var distributionUrl = this.CDN.Feature.toUrl(this.Path).find(DescriptiveUrl.Type.cdn);
            if(!distributionUrl.Equals(DescriptiveUrl.EMPTY)) {
                this.Url = distributionUrl.getUrl();
                this.UrlEnabled = true;
                this.UrlTooltip = "CDN URL";
            }
            else {
                // The tooltip is null here, while the no-CNAME branch below uses empty strings.
                this.Url = i18n.LocalizableStrings.None;
                this.UrlEnabled = false;
                this.UrlTooltip = null;
            }
            var cnames = value.getCNAMEs();
            // With no CNAMEs, every CNAME field is cleared to empty text, not None, and the method
            // returns before looking up a CNAME URL.
            if(cnames.Length == 0) {
                this.CName = string.Empty;
                this.CNameUrl = string.Empty;
                this.CNameUrlEnabled = false;
                this.CNameUrlTooltip = string.Empty;
                return;
            }
            // Several CNAMEs are shown on one line, separated by single spaces.
            this.CName = string.Join(" ", cnames);
            var cnameurl = this.CDN.Feature.toUrl(this.Path).find(DescriptiveUrl.Type.cname);
            if(!cnameurl.Equals(DescriptiveUrl.EMPTY)) {
                this.CNameUrl = cnameurl.getUrl();
                this.CNameUrlEnabled = true;
                this.CNameUrlTooltip = "CDN URL";
            }
            else {
                this.CNameUrl = i18n.LocalizableStrings.None;
                this.CNameUrlEnabled = false;
                this.CNameUrlTooltip = null;
            }

        }
    }
}
