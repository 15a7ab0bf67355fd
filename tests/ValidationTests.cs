/*
 * Checks that a FluentValidator subclass keeps errors for each property, returns them singly or
 * all together, and raises ErrorsChanged when they clear. An empty share first fails both rules.
 * After both properties are fixed, a second validation must drop every error.
 */
using System.Collections.Generic;
using System.Linq;
using ch.iterate.mountainduck.windows.Validation;
using FluentValidation;
using Xunit;

namespace Tests
{
    public class ValidationTests
    {
        private class Share
        {
            public string Name { get; set; }

            public int Limit { get; set; }
        }

        private class ShareValidator : FluentValidator<Share>
        {
            public ShareValidator()
            {
                RuleFor(x => x.Name).NotEmpty().WithMessage("name");
                RuleFor(x => x.Limit).GreaterThan(0).WithMessage("limit");
            }
        }

        [Fact]
        public void ValidatorTracksErrorsPerPropertyAndTellsWhenTheyClear()
        {
            var validator = new ShareValidator();
            var changed = new List<string>();
            validator.ErrorsChanged += (s, e) => changed.Add(e.PropertyName);
            var share = new Share();

            validator.Validate(share);

            Assert.True(validator.HasErrors);
            Assert.Equal(new[] { "name" }, validator.GetErrors(nameof(Share.Name)).Cast<string>());
            // Passing null gathers errors across properties: the empty Name and the zero Limit
            // each fail one rule, giving 2.
            Assert.Equal(2, validator.GetErrors(null).Cast<string>().Count());

            changed.Clear();
            share.Name = "report";
            share.Limit = 1;
            validator.Validate(share);

            Assert.False(validator.HasErrors);
            Assert.Empty(validator.GetErrors(nameof(Share.Name)).Cast<string>());
            // Sorting makes the check independent of event order. Descending order puts Name
            // before Limit, and each property must have raised the event exactly once.
            Assert.Equal(new[] { nameof(Share.Name), nameof(Share.Limit) }, changed.OrderByDescending(x => x));
        }
    }
}
